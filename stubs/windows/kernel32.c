/* Stand-in for kernel32.dll. */
#include <string.h>
#include <stdint.h>

/* A path with no long names: it comes back unchanged. */
uint32_t GetShortPathName(const char *longPath, char *shortPath, uint32_t size)
{
    uint32_t length = (uint32_t)strlen(longPath);
    if (length >= size) return length + 1;
    memcpy(shortPath, longPath, length + 1);
    return length;
}

static uint32_t execution_state = 0x80000000u; /* ES_CONTINUOUS */

/* Succeeds: keeps the state it was given and returns the one before. */
uint32_t SetThreadExecutionState(uint32_t state)
{
    uint32_t previous = execution_state;
    execution_state = state;
    return previous;
}
