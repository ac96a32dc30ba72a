/*
 * ptyfix: part of the instrument stand-in used for running and testing the program here; not project
 * code. A tiny LD_PRELOAD library for Mono's System.IO.Ports.SerialPort on a pseudo-terminal (the
 * serial line to the stand-in that socat provides). A pty refuses the modem-control ioctls
 * TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC ("Inappropriate ioctl for device"), which SerialPort
 * uses to set DTR and RTS when it opens. On a pty this library makes them succeed and keeps the
 * modem lines per file descriptor instead, with CTS, DSR and CD reported as present. A pty carries
 * no line break either: a break sent on a pty slave /dev/pts/N (tcsendbreak, which SerialPort's
 * BreakState = true calls, or the ioctls TIOCSBRK and TCSBRK with argument 0) also writes one byte to
 * the FIFO /tmp/ptyfix-break-N when it exists, which the stand-in started with --peer reads as a
 * line break, and succeeds. Every other call, and these ones on any other device, go to the C
 * library unchanged.
 *
 * Build: gcc -shared -fPIC -O2 -o stubs/ptyfix/ptyfix.so stubs/ptyfix/ptyfix.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/ptyfix/ptyfix.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>
#include <unistd.h>

#define MAX_FDS 4096

static int modem_lines[MAX_FDS];

static int is_pty(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode))
        return 0;
    /* 136-143: Unix98 pty slaves; 128-135: pty masters (/dev/ptmx gives 5:2) */
    unsigned int m = major(st.st_rdev);
    return (m >= 128 && m <= 143) || (m == 5 && minor(st.st_rdev) == 2);
}

/* Tells the stand-in of a break on /dev/pts/N; 0 when fd is no pty slave */
static int pty_break(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode) || major(st.st_rdev) < 136 || major(st.st_rdev) > 143)
        return 0;
    char fifo[64];
    snprintf(fifo, sizeof fifo, "/tmp/ptyfix-break-%u", (major(st.st_rdev) - 136) * 256 + minor(st.st_rdev));
    int out = open(fifo, O_WRONLY | O_NONBLOCK);
    if (out >= 0)
    {
        write(out, "", 1);
        close(out);
    }
    return 1;
}

int tcsendbreak(int fd, int duration)
{
    static int (*real_tcsendbreak)(int, int) = 0;
    if (pty_break(fd))
        return 0;
    if (!real_tcsendbreak)
        real_tcsendbreak = (int (*)(int, int))dlsym(RTLD_NEXT, "tcsendbreak");
    return real_tcsendbreak(fd, duration);
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && fd >= 0 && fd < MAX_FDS && is_pty(fd))
    {
        int *bits = (int *)arg;
        if (!bits)
        {
            errno = EFAULT;
            return -1;
        }
        if (request == TIOCMGET)
            *bits = modem_lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        else if (request == TIOCMSET)
            modem_lines[fd] = *bits & (TIOCM_DTR | TIOCM_RTS);
        else if (request == TIOCMBIS)
            modem_lines[fd] |= *bits & (TIOCM_DTR | TIOCM_RTS);
        else
            modem_lines[fd] &= ~*bits;
        return 0;
    }
    if ((request == TIOCSBRK || (request == TCSBRK && arg == 0)) && pty_break(fd))
        return 0;
    return real_ioctl(fd, request, arg);
}
