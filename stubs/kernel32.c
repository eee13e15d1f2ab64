/* Stand-in for Windows' kernel32 SetThreadExecutionState, which Linux does not have.
 * Mono maps kernel32.dll imports to the running process, so this library is loaded with
 * LD_PRELOAD (see stubs/run). Like the real call it keeps the execution state per thread and
 * returns the previous state; it also prints the flags of each call to stderr. */
#include <stdio.h>
#include <stdint.h>

#define ES_CONTINUOUS 0x80000000u

static __thread uint32_t execution_state = ES_CONTINUOUS;

uint32_t SetThreadExecutionState(uint32_t esFlags)
{
    uint32_t previous = execution_state;
    execution_state = esFlags;
    fprintf(stderr, "SetThreadExecutionState(0x%08X)\n", esFlags);
    return previous;
}
