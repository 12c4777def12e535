/* Stand-in for wininet's InternetGetConnectedState, which Linux does not have: the machine
   counts as connected when an interface other than loopback is up and running. */
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *description, int reserved)
{
    struct ifaddrs *list, *item;
    int connected = 0;
    (void)reserved;
    if (getifaddrs(&list) == 0)
    {
        for (item = list; item != 0; item = item->ifa_next)
        {
            unsigned int flags = item->ifa_flags;
            if ((flags & IFF_UP) && (flags & IFF_RUNNING) && !(flags & IFF_LOOPBACK))
                connected = 1;
        }
        freeifaddrs(list);
    }
    *description = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
