/* Shared by the stand-ins for Windows' DLLs: the desktop actions they stand for
   write one line each to the log file named by CSLIDE_DESKTOP_LOG
   (default /tmp/cslide-desktop.log), so that a run can be checked. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>

static void desktop_log(const char *action, const char *text)
{
    const char *path = getenv("CSLIDE_DESKTOP_LOG");
    FILE *log = fopen(path && *path ? path : "/tmp/cslide-desktop.log", "a");
    if (log) {
        fprintf(log, "%s %s\n", action, text ? text : "");
        fclose(log);
    }
}
