/*
 * Stand-in for the one wininet.dll function that NetworkTest calls (a Windows host library):
 * InternetGetConnectedState answers whether this machine has a network interface, other than
 * loopback, that is up and running. The flags argument is left alone.
 */
#include <ifaddrs.h>
#include <net/if.h>

int InternetGetConnectedState(void *flags, int reserved)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;
    (void)flags;
    (void)reserved;
    if (getifaddrs(&list) != 0)
        return 0;
    for (ifa = list; ifa != 0; ifa = ifa->ifa_next)
        if ((ifa->ifa_flags & IFF_UP) && (ifa->ifa_flags & IFF_RUNNING) && !(ifa->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    freeifaddrs(list);
    return connected;
}
