/* Stand-in part: lets the program's own serial code open the serial unit's pseudo-terminal.
 * Mono's SerialPort raises DTR and RTS when it opens a port; a pty refuses those modem-line
 * ioctls (ENOTTY), so the open fails. Loaded with LD_PRELOAD into the program's (or the tests')
 * Mono process only, this makes TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC succeed on pty slaves
 * (major 136-143) and keeps the lines in memory; every other ioctl goes through unchanged.
 * Built by `bash start serialunit` and `bash tests/run`: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int bits = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap; va_start(ap, req); void *arg = va_arg(ap, void *); va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int rc = real(fd, req, arg);
    struct stat st;
    if (rc < 0 && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)
        && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) {
        int *p = (int *)arg;
        if (req == TIOCMGET) *p = bits;
        else if (req == TIOCMSET) bits = *p;
        else if (req == TIOCMBIS) bits |= *p;
        else bits &= ~*p;
        errno = 0;
        return 0;
    }
    return rc;
}
