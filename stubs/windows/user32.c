/* Stand-in for user32.dll: the Windows desktop is not rebuilt; each call returns what lets
   its caller go on, and setting the wallpaper writes a line to the desktop log. */
#include <unistd.h>
#include "desktop.h"

void *GetForegroundWindow(void) { return NULL; }

/* Every window is taken for one of this process. */
uint32_t GetWindowThreadProcessId(void *window, uint32_t *processId)
{
    if (processId) *processId = (uint32_t)getpid();
    return 1;
}

/* SPI_SETDESKWALLPAPER (20) with the picture's path. */
int SystemParametersInfo(uint32_t action, uint32_t param, const char *text, uint32_t winIni)
{
    if (action == 20) desktop_log("wallpaper", text);
    return 1;
}

intptr_t SendMessage(void *window, int32_t message, intptr_t wParam, intptr_t lParam) { return 0; }

int ReleaseCapture(void) { return 1; }
