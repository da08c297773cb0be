/* Stand-in for the modem lines (DTR, RTS, CTS...) of a serial port played by a socat
 * pseudo-terminal: a pseudo-terminal has no such lines and refuses their ioctls, which makes
 * Mono's SerialPort.Open fail. Preloaded into the program (LD_PRELOAD, see stubs/serial.sh), it
 * lets those ioctls succeed on a pseudo-terminal, with every line read as off. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    static int (*real)(int, unsigned long, void *);
    if (!real) real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result < 0 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return result;
}
