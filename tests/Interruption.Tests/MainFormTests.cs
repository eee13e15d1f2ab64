/*
 * Drives the main form through its button, radio options and command-line switches. Each step is
 * checked against the flags that reach SetThreadExecutionState, the button text, the description
 * and the state of the options box. Every flag check reads and clears the last recorded call
 * through LastFlags. Each test therefore calls it first to drop flags from earlier work, then
 * compares only what its own steps sent. Controls are looked up by name across the whole control
 * tree.
 */
using System.Linq;
using System.Windows.Forms;
using Pelronor.GUI.Controls;
using Xunit;

// Windows Forms under Mono is not safe to drive from several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Interruption.Tests
{
    /// <summary>
    /// The main form as Program creates it, with the power-API stand-in of stubs/ preloaded.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Flags of the last SetThreadExecutionState call on this thread; clears them to 0, so the
        /// next check sees only later calls.
        /// </summary>
        private static uint LastFlags()
        {
            return NativeMethods.SetThreadExecutionState(0);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too; an unknown name makes the [0] index throw and fails
            // the test.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void InterruptThenResumeKeepsDisplayThenRestores()
        {
            LastFlags();
            using (var form = new main(new string[0]))
            {
                // Shown before any click so the controls are visible when PerformClick is used.
                form.Show();
                var button = Find<Button>(form, "InterruptButton");
                Assert.True(Find<RadioButton>(form, "DisplayCheck").Checked);
                Assert.Equal("Interrupt", button.Text);
                Assert.Equal(main.INTERRUPT_DESCRIPTION, Find<Label>(form, "DescriptionLabel").Text);
                // Single fails unless exactly one LinkLabelEx sits directly on the form; this
                // search does not descend into containers.
                var link = form.Controls.OfType<LinkLabelEx>().Single();
                Assert.Equal("v1.0 © Pelronor Inc.", link.Text);
                Assert.Equal(LinkBehavior.HoverUnderline, link.LinkBehavior);

                button.PerformClick();
                // With the default display option, the first click sends one flag value. It also
                // switches the form to its resume state, with the options box disabled.
                Assert.Equal(0x80000003u, LastFlags());
                Assert.Equal("Resume", button.Text);
                Assert.False(Find<GroupBox>(form, "OptionsBox").Enabled);
                Assert.Equal(main.RESUME_DESCRIPTION, Find<Label>(form, "DescriptionLabel").Text);

                button.PerformClick();
                // Resuming sends ES_CONTINUOUS alone, which for this API clears the requirements
                // set by the interrupt.
                Assert.Equal(NativeMethods.ES_CONTINUOUS, LastFlags());
                Assert.Equal("Interrupt", button.Text);
                Assert.True(Find<GroupBox>(form, "OptionsBox").Enabled);
                Assert.Equal(main.INTERRUPT_DESCRIPTION, Find<Label>(form, "DescriptionLabel").Text);
            }
        }

        [Fact]
        public void MediaRecordingInterruptsInAwayMode()
        {
            using (var form = new main(new string[0]))
            {
                form.Show();
                Find<RadioButton>(form, "MediaRecordCheck").Checked = true;
                // Cleared after the option change so only the click's flags are read; the expected
                // value differs from the display case.
                LastFlags();
                Find<Button>(form, "InterruptButton").PerformClick();
                Assert.Equal(0x80000041u, LastFlags());
            }
        }

        [Fact]
        public void SwitchesIgnorePrefixAndCaseButNotShortOrUnknownArguments()
        {
            LastFlags();
            // A slash prefix and uppercase are both accepted. Construction alone selects the
            // option and starts interrupting, with no Show or click.
            using (var form = new main(new[] { "/M", "--INTERRUPT" }))
            {
                Assert.True(Find<RadioButton>(form, "MediaRecordCheck").Checked);
                Assert.Equal(0x80000041u, LastFlags());
                Assert.Equal("Resume", Find<Button>(form, "InterruptButton").Text);
            }
            using (var form = new main(new[] { "-h" }))
                Assert.Equal(FormWindowState.Minimized, form.WindowState);
            // A switch with no prefix and an unknown one leave the defaults: no call since the
            // read above, display selected and a normal window.
            using (var form = new main(new[] { "i", "--sleep" }))
            {
                Assert.Equal(0u, LastFlags());
                Assert.True(Find<RadioButton>(form, "DisplayCheck").Checked);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
        }

        [Fact]
        public void ClosingWhileInterruptingReleasesTheState()
        {
            var form = new main(new[] { "-i" });
            form.Show();
            LastFlags();
            // Close on a shown form also disposes it, so no using block is needed; the flags sent
            // during construction were cleared just before.
            form.Close();
            // Closing while interrupting sends ES_CONTINUOUS alone, the same value as a resume
            // click.
            Assert.Equal(NativeMethods.ES_CONTINUOUS, LastFlags());
        }
    }
}
