/*
 * Stand-in for an RS-485 serial line's modem-control lines (built as libptyshim.so and loaded with
 * LD_PRELOAD): Mono's SerialPort sets DTR/RTS with ioctls that a pseudo-terminal refuses (ENOTTY),
 * so opening a socat pty fails. This lets TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC succeed on such a
 * descriptor; every other call goes to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (real_ioctl == NULL) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg != NULL) *(int *)arg = TIOCM_DTR | TIOCM_RTS;
        return 0;
    }
    return result;
}
