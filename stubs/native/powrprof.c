/* Stand-in for Windows' powrprof.dll: SetSuspendState is recorded and printed to stderr, never
 * passed on (this machine is not suspended). A test reads the count back with the getter. */
#include <stdio.h>

static int suspend_count;

int SetSuspendState(int hibernate, int forceCritical, int disableWakeEvent)
{
    suspend_count++;
    fprintf(stderr, "powrprof: SetSuspendState %s (force %d, no wake events %d), not acted on\n",
            hibernate ? "hibernate" : "standby", forceCritical, disableWakeEvent);
    return 1;
}

int GetSuspendStateCount(void)
{
    return suspend_count;
}
