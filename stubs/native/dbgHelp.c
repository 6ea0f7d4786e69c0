/*
 * Stand-in for MakeSureDirectoryPathExists of the Windows dbgHelp library, which
 * TelleNia.Common's Utils.CreateDir imports as "dbgHelp".
 * Built by stubs/native/Native.csproj into libdbgHelp.so beside the assemblies.
 * Like the original it creates every missing folder up to the last separator, so
 * "a\b\" creates b while "a\b" stops at a; backslashes count as separators.
 * Returns 1 on success and 0 on failure (errno tells why).
 */
#include <errno.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/types.h>

int MakeSureDirectoryPathExists(const char *path)
{
    char *copy, *p;
    int ok = 1;

    if (path == NULL)
        return 0;
    copy = strdup(path);
    if (copy == NULL)
        return 0;
    for (p = copy; *p; p++)
        if (*p == '\\')
            *p = '/';
    for (p = copy + 1; *p && ok; p++) {
        if (*p != '/')
            continue;
        *p = 0;
        if (mkdir(copy, 0777) != 0 && errno != EEXIST)
            ok = 0;
        *p = '/';
    }
    free(copy);
    return ok;
}
