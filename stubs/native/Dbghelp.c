/*
 * Stand-in for Dbghelp.dll's MiniDumpWriteDump (Windows crash dumps), as 010's DumpMaker calls it.
 * Built by stubs/native/Native.csproj into libDbghelp.so. It cannot read another process's memory
 * the Windows way; it writes a small dump header to the open file (the handle is its descriptor
 * here): the signature "MDMP", the process id, the dump type and the thread id of the exception.
 */
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>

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
