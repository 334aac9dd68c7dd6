/* Stand-in for the modem lines of the scope's FTDI cable. Preloaded into mono (LD_PRELOAD) so that
 * SerialPort.Open works on the pseudo-terminal that start.sh links at /dev/ttyUSB0: a pty refuses
 * TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC, so where the real ioctl fails these keep the line
 * bits (DTR, RTS, ...) here. Every other ioctl goes to libc unchanged.
 * Build: gcc -shared -fPIC -o modemlines.so modemlines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *argument = va_arg(args, void *);
    va_end(args);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, argument);
    if (result == 0)
        return 0;

    int *bits = argument;
    switch (request) {
    case TIOCMGET: *bits = modem_lines; return 0;
    case TIOCMSET: modem_lines = *bits; return 0;
    case TIOCMBIS: modem_lines |= *bits; return 0;
    case TIOCMBIC: modem_lines &= ~*bits; return 0;
    default: return result;
    }
}
