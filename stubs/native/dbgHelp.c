/*
 * Stand-in for MakeSureDirectoryPathExists of the Windows dbgHelp library, which
 * TelleNia.Common's Utils.CreateDir imports as "dbgHelp".
 * Built by stubs/native/Native.csproj into libdbgHelp.so beside the assemblies.
 * Like the original it creates every missing folder up to the last separator, so
 * "a\b\" creates b while "a\b" stops at a; backslashes count as separators.
 * Returns 1 on success and 0 on failure (errno tells why).
 * Also MiniDumpWriteDump, which 010's DumpMaker imports as "dbgHelp": it cannot read a process's
 * memory the Windows way, so it writes a small dump header to the open file (the handle is its
 * descriptor here): "MDMP", the process id, the dump type and the thread id of the exception.
 */
#include <errno.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <stdint.h>
#include <stdio.h>
#include <sys/types.h>
#include <unistd.h>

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

typedef struct { uint32_t ThreadId; void *ExceptionPointers; int32_t ClientPointers; } __attribute__((packed, aligned(4))) MINIDUMP_EXCEPTION_INFORMATION;

int MiniDumpWriteDump(void *process, uint32_t processId, intptr_t file, int dumpType,
                      MINIDUMP_EXCEPTION_INFORMATION *exception, void *userStream, void *callback)
{
    char header[64];
    int n = snprintf(header, sizeof header, "MDMP %u %d %u\n", processId, dumpType,
                     exception ? exception->ThreadId : 0);
    (void)process; (void)userStream; (void)callback;
    return write((int)file, header, (size_t)n) == n;
}
