/* Stand-in for a serial port's modem-control lines on the pty that bridges a serial endpoint to the hub stand-in
 * (socat pty,link=<path>,raw,echo=0 tcp:127.0.0.1:9760). Mono's SerialPort.Open sets DTR/RTS, which a pty refuses
 * (ENOTTY); preloaded (gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl; LD_PRELOAD=.../libptyshim.so), those
 * ioctls succeed on it. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return r;
}
