/* Stand-in for shell32.dll: the desktop shell is not rebuilt; its actions write one line
   each to the desktop log. An item id list is here a copy of the path. */
#include <string.h>
#include "desktop.h"

void SHChangeNotify(uint32_t eventId, uint32_t flags, void *item1, void *item2)
{
    desktop_log("change-notice", "");
}

void *ILCreateFromPathW(const char *path) { return strdup(path); }

void ILFree(void *list) { free(list); }

int SHOpenFolderAndSelectItems(const char *list, int count, void *children, int flags)
{
    desktop_log("show-in-folder", list);
    return 0;
}

/* SHELLEXECUTEINFO as ShellInterop declares it. */
typedef struct {
    int32_t size;
    uint32_t mask;
    void *window;
    const char *verb;
    const char *file;
    const char *parameters;
    const char *directory;
    int32_t show;
    void *instance, *idList;
    const char *className;
    void *keyClass;
    uint32_t hotKey;
    void *icon, *process;
} ShellExecuteInfo;

int ShellExecuteEx(ShellExecuteInfo *info)
{
    char line[4096];
    snprintf(line, sizeof line, "%s %s", info->file ? info->file : "", info->parameters ? info->parameters : "");
    desktop_log("open-with", line);
    return 1;
}

/* Reports an empty recycle bin on the drive. */
int SHQueryRecycleBinW(const uint16_t *root, void *info)
{
    return 0;
}
