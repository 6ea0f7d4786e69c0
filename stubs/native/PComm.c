/*
 * Stand-in for MOXA's PComm.dll (the sio_* serial port library), with the entry points that
 * 014_cnj0's SIO declares. Built by stubs/native/Native.csproj into libPComm.so.
 * Port n ("COMn") is the device named by the environment variable COMn (for instance a
 * pseudo-terminal such as /dev/pts/3), else /dev/ttyS(n-1). Once open, a thread reads what
 * arrives into the port's input queue and calls the sio_cnt_irq function when the queue holds
 * the asked count; sio_read takes from that queue. Modem lines and framing that the device
 * lacks (a pseudo-terminal has neither) are left alone without an error; sio_getmode still
 * gives the mode that was set.
 */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#if defined(__i386__)
#define SIOAPI __attribute__((stdcall))
#else
#define SIOAPI
#endif

enum {
    SIO_OK = 0, SIO_BADPORT = -1, SIO_NODATA = -4, SIO_OPENFAIL = -5, SIO_BADPARM = -7,
    SIO_WIN32FAIL = -8, SIO_WRITETIMEOUT = -12
};

#define MAXPORT 256
#define QUEUE_SIZE 8192

typedef void (*IRQ_FUNC)(int port);

typedef struct {
    int fd, run, reading;
    pthread_t thread;
    pthread_mutex_t lock;
    unsigned char queue[QUEUE_SIZE];
    int queued;
    IRQ_FUNC cnt_func;
    int cnt_count, baud, mode, flow;
    unsigned int write_timeout, read_timeout;
} Port;

static Port *ports[MAXPORT + 1];

static const int speeds[] = { 50, 75, 110, 134, 150, 300, 600, 1200, 1800, 2400, 4800, 7200, 9600, 19200,
                              38400, 57600, 115200, 230400, 460800, 921600 };
/* Linux has no 7200 bits/s: B0 marks it as not supported. */
static const speed_t codes[] = { B50, B75, B110, B134, B150, B300, B600, B1200, B1800, B2400, B4800, B0,
                                 B9600, B19200, B38400, B57600, B115200, B230400, B460800, B921600 };

static Port *get(int port) { return port >= 1 && port <= MAXPORT ? ports[port] : NULL; }

static void *reader(void *arg)
{
    int port = (int)(long)arg;
    Port *p = ports[port];
    while (p->run) {
        struct pollfd pfd = { p->fd, POLLIN, 0 };
        int n = 0;
        IRQ_FUNC fire = NULL;
        if (poll(&pfd, 1, 50) <= 0) continue;
        pthread_mutex_lock(&p->lock);
        if ((pfd.revents & POLLIN) && p->queued < QUEUE_SIZE) {
            n = (int)read(p->fd, p->queue + p->queued, QUEUE_SIZE - p->queued);
            if (n > 0) p->queued += n;
            if (n > 0 && p->queued >= p->cnt_count) fire = p->cnt_func;
        }
        pthread_mutex_unlock(&p->lock);
        if (fire) fire(port);
        else if (n <= 0) usleep(20000); /* other end closed, or the queue is full */
    }
    return NULL;
}

static int apply(Port *p)
{
    struct termios t;
    static const tcflag_t sizes[] = { CS5, CS6, CS7, CS8 };
    if (tcgetattr(p->fd, &t)) return SIO_WIN32FAIL;
    cfmakeraw(&t);
    cfsetispeed(&t, codes[p->baud]);
    cfsetospeed(&t, codes[p->baud]);
    t.c_cflag &= ~(CSIZE | CSTOPB | PARENB | PARODD | CMSPAR | CRTSCTS);
    t.c_cflag |= sizes[p->mode & 3] | CLOCAL | CREAD;
    t.c_iflag &= ~IXOFF;            /* cfmakeraw clears IXON but not IXOFF */
    if (p->mode & 4) t.c_cflag |= CSTOPB;
    if (p->mode & 0x08) t.c_cflag |= PARENB | ((p->mode & 0x38) == 0x08 ? PARODD : 0);
    if ((p->mode & 0x38) == 0x28) t.c_cflag |= CMSPAR | PARODD; /* mark */
    if ((p->mode & 0x38) == 0x38) t.c_cflag |= CMSPAR;          /* space */
    if (p->flow & 3) t.c_cflag |= CRTSCTS;
    if (p->flow & 4) t.c_iflag |= IXON;
    if (p->flow & 8) t.c_iflag |= IXOFF;
    if (tcsetattr(p->fd, TCSANOW, &t) && errno == EINVAL) {
        /* a pseudo-terminal takes no parity or stop bits: it stays 8N1 */
        t.c_cflag &= ~(CSIZE | CSTOPB | PARENB | PARODD | CMSPAR | CRTSCTS);
        t.c_cflag |= CS8;
        if (tcsetattr(p->fd, TCSANOW, &t)) return SIO_WIN32FAIL;
    }
    return SIO_OK;
}

static int modem_line(Port *p, int line, int on)
{
    if (ioctl(p->fd, on ? TIOCMBIS : TIOCMBIC, &line) && errno != ENOTTY && errno != EINVAL)
        return SIO_WIN32FAIL;
    return SIO_OK;
}

SIOAPI int sio_open(int port)
{
    char name[16], path[256];
    const char *dev;
    Port *p;
    if (port < 1 || port > MAXPORT) return SIO_BADPORT;
    if (ports[port]) return SIO_OK;
    sprintf(name, "COM%d", port);
    dev = getenv(name);
    if (!dev) { snprintf(path, sizeof path, "/dev/ttyS%d", port - 1); dev = path; }
    p = calloc(1, sizeof *p);
    if (!p) return SIO_OPENFAIL;
    p->fd = open(dev, O_RDWR | O_NOCTTY | O_NONBLOCK);
    if (p->fd < 0) { free(p); return SIO_OPENFAIL; }
    p->baud = 12; /* 9600 */
    p->mode = 3;  /* 8 data bits, 1 stop bit, no parity */
    if (apply(p)) { close(p->fd); free(p); return SIO_OPENFAIL; }
    pthread_mutex_init(&p->lock, NULL);
    p->run = 1;
    ports[port] = p;
    if (pthread_create(&p->thread, NULL, reader, (void *)(long)port)) {
        ports[port] = NULL; close(p->fd); free(p); return SIO_OPENFAIL;
    }
    return SIO_OK;
}

SIOAPI int sio_close(int port)
{
    Port *p = get(port);
    if (!p) return SIO_BADPORT;
    p->run = 0;
    if (pthread_equal(pthread_self(), p->thread)) pthread_detach(p->thread); /* closed from a callback */
    else pthread_join(p->thread, NULL);
    ports[port] = NULL;
    close(p->fd);
    if (!pthread_equal(pthread_self(), p->thread)) free(p);
    return SIO_OK;
}

SIOAPI int sio_ioctl(int port, int baud, int mode)
{
    Port *p = get(port);
    if (!p) return SIO_BADPORT;
    if (baud < 0 || baud >= (int)(sizeof speeds / sizeof speeds[0]) || codes[baud] == B0 || (mode & ~0x3f))
        return SIO_BADPARM;
    p->baud = baud;
    p->mode = mode;
    return apply(p);
}

SIOAPI int sio_baud(int port, int speed)
{
    int i;
    Port *p = get(port);
    if (!p) return SIO_BADPORT;
    for (i = 0; i < (int)(sizeof speeds / sizeof speeds[0]); i++)
        if (speeds[i] == speed && codes[i] != B0) { p->baud = i; return apply(p); }
    return SIO_BADPARM;
}

SIOAPI int sio_getbaud(int port) { Port *p = get(port); return p ? speeds[p->baud] : SIO_BADPORT; }
SIOAPI int sio_getmode(int port) { Port *p = get(port); return p ? p->mode : SIO_BADPORT; }
SIOAPI int sio_getflow(int port) { Port *p = get(port); return p ? p->flow : SIO_BADPORT; }

SIOAPI int sio_flowctrl(int port, int mode)
{
    Port *p = get(port);
    if (!p) return SIO_BADPORT;
    p->flow = mode & 0x0f;
    return apply(p);
}

SIOAPI int sio_DTR(int port, int mode) { Port *p = get(port); return p ? modem_line(p, TIOCM_DTR, mode) : SIO_BADPORT; }
SIOAPI int sio_RTS(int port, int mode) { Port *p = get(port); return p ? modem_line(p, TIOCM_RTS, mode) : SIO_BADPORT; }

SIOAPI int sio_lctrl(int port, int mode)
{
    Port *p = get(port);
    int r;
    if (!p) return SIO_BADPORT;
    r = modem_line(p, TIOCM_DTR, mode & 1);
    return r ? r : modem_line(p, TIOCM_RTS, mode & 2);
}

/* Modem status: CTS 1, DSR 2, RI 4, CD 8. */
SIOAPI int sio_lstatus(int port)
{
    Port *p = get(port);
    int m = 0;
    if (!p) return SIO_BADPORT;
    if (ioctl(p->fd, TIOCMGET, &m)) return 0;
    return (m & TIOCM_CTS ? 1 : 0) | (m & TIOCM_DSR ? 2 : 0) | (m & TIOCM_RI ? 4 : 0) | (m & TIOCM_CD ? 8 : 0);
}

SIOAPI int sio_cnt_irq(int port, IRQ_FUNC func, int count)
{
    Port *p = get(port);
    if (!p) return SIO_BADPORT;
    pthread_mutex_lock(&p->lock);
    p->cnt_func = func;
    p->cnt_count = count > 0 ? count : 1;
    pthread_mutex_unlock(&p->lock);
    return SIO_OK;
}

static long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000L + ts.tv_nsec / 1000000;
}

/* Takes up to len queued bytes; with a read timeout set, waits that long for len bytes. */
SIOAPI int sio_read(int port, char *buf, int len)
{
    Port *p = get(port);
    long end;
    int n;
    if (!p) return SIO_BADPORT;
    if (len < 0) return SIO_BADPARM;
    end = now_ms() + p->read_timeout;
    while (p->read_timeout && p->queued < len && now_ms() < end) usleep(5000);
    pthread_mutex_lock(&p->lock);
    n = p->queued < len ? p->queued : len;
    memcpy(buf, p->queue, n);
    memmove(p->queue, p->queue + n, p->queued - n);
    p->queued -= n;
    pthread_mutex_unlock(&p->lock);
    return n;
}

SIOAPI int sio_getch(int port)
{
    unsigned char c;
    int n = sio_read(port, (char *)&c, 1);
    return n == 1 ? c : n < 0 ? n : SIO_NODATA;
}

/* Writes all len bytes, giving up after the write timeout (none: waits). */
SIOAPI int sio_write(int port, char *buf, int len)
{
    Port *p = get(port);
    long end;
    int done = 0;
    if (!p) return SIO_BADPORT;
    end = now_ms() + p->write_timeout;
    while (done < len) {
        struct pollfd pfd = { p->fd, POLLOUT, 0 };
        int n;
        if (p->write_timeout && now_ms() >= end) return done ? done : SIO_WRITETIMEOUT;
        if (poll(&pfd, 1, 10) <= 0) continue;
        n = (int)write(p->fd, buf + done, len - done);
        if (n < 0 && errno != EAGAIN) return done ? done : SIO_WIN32FAIL;
        if (n > 0) done += n;
    }
    return done;
}

SIOAPI int sio_putch(int port, int term) { char c = (char)term; return sio_write(port, &c, 1); }

SIOAPI int sio_iqueue(int port) { Port *p = get(port); return p ? p->queued : SIO_BADPORT; }

SIOAPI int sio_oqueue(int port)
{
    Port *p = get(port);
    int n = 0;
    if (!p) return SIO_BADPORT;
    return ioctl(p->fd, TIOCOUTQ, &n) ? 0 : n;
}

/* func 0: input, 1: output, 2: both. */
SIOAPI int sio_flush(int port, int func)
{
    Port *p = get(port);
    if (!p) return SIO_BADPORT;
    if (func < 0 || func > 2) return SIO_BADPARM;
    if (func != 1) {
        pthread_mutex_lock(&p->lock);
        tcflush(p->fd, TCIFLUSH);
        p->queued = 0;
        pthread_mutex_unlock(&p->lock);
    }
    if (func != 0) tcflush(p->fd, TCOFLUSH);
    return SIO_OK;
}

SIOAPI int sio_break(int port, int time) { Port *p = get(port); if (!p) return SIO_BADPORT; tcsendbreak(p->fd, time); return SIO_OK; }
SIOAPI int sio_break_ex(int port, int time) { return sio_break(port, time); }
SIOAPI int sio_Tx_hold(int port) { return get(port) ? 0 : SIO_BADPORT; }
SIOAPI int sio_data_status(int port) { return get(port) ? 0 : SIO_BADPORT; }
SIOAPI int sio_TxLowWater(int port, int size) { return get(port) && size >= 0 ? SIO_OK : get(port) ? SIO_BADPARM : SIO_BADPORT; }
SIOAPI int sio_AbortWrite(int port) { Port *p = get(port); if (!p) return SIO_BADPORT; tcflush(p->fd, TCOFLUSH); return SIO_OK; }
SIOAPI int sio_AbortRead(int port) { return get(port) ? SIO_OK : SIO_BADPORT; }
SIOAPI int sio_ActXoff(int port) { Port *p = get(port); if (!p) return SIO_BADPORT; tcflow(p->fd, TCIOFF); return SIO_OK; }
SIOAPI int sio_ActXon(int port) { Port *p = get(port); if (!p) return SIO_BADPORT; tcflow(p->fd, TCION); return SIO_OK; }

SIOAPI int sio_SetWriteTimeouts(int port, unsigned int total)
{
    Port *p = get(port);
    if (!p) return SIO_BADPORT;
    p->write_timeout = total;
    return SIO_OK;
}

SIOAPI int sio_SetReadTimeouts(int port, unsigned int total, unsigned int interval)
{
    Port *p = get(port);
    (void)interval;
    if (!p) return SIO_BADPORT;
    p->read_timeout = total;
    return SIO_OK;
}
