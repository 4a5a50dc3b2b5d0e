/*
 * ptyfix: LD_PRELOAD library that lets Mono's SerialPort open a pseudo-terminal.
 * Mono asks for the modem lines (ioctl TIOCMGET), which a pty refuses with ENOTTY/EINVAL,
 * and Open() then throws. This wrapper reports DTR, RTS, CTS, DSR and CD as set in that
 * case and pretends TIOCMSET/TIOCMBIS/TIOCMBIC succeeded. Everything else, and every
 * real serial port, goes to the real ioctl untouched.
 * Build: gcc -shared -fPIC -O2 -o libptyfix.so ptyfix.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && request == TIOCMGET && (errno == ENOTTY || errno == EINVAL)) {
        *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    if (ret == -1 && (request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
        return 0;
    return ret;
}
