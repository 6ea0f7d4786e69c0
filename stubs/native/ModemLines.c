/*
 * Stand-in for a serial port's modem-control lines (DTR, RTS, CTS...), which a pseudo-terminal
 * lacks: Mono's SerialPort sets DTR and RTS when it opens a port, and a pty answers those ioctls
 * with ENOTTY. Preloaded (LD_PRELOAD=libModemLines.so, as the tests run) it lets those four
 * requests succeed on a terminal that has no such lines, with every line reading as low; every
 * other call goes to the system unchanged. Built by stubs/native/Native.csproj.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return result;
}
