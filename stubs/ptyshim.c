/* Stand-in for a real serial line: an LD_PRELOAD shim that lets Mono's SerialPort use a
   pseudo-terminal. A pty has no modem lines, so TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC
   fail there with ENOTTY; this ioctl answers them with success instead. A pty also keeps
   no character size or parity (glibc's tcsetattr then fails with EINVAL), so tcsetattr
   succeeds when all else was set, and tcgetattr reports the framing it was last given. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

#define FRAMING (CSIZE | PARENB | PARODD)
static tcflag_t framing[1024];
static char framing_set[1024];

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, void *);
	va_list args;
	void *arg;
	int result;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result < 0 && errno == ENOTTY &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return result;
}

int tcsetattr(int fd, int action, const struct termios *t)
{
	static int (*real_tcsetattr)(int, int, const struct termios *);
	struct termios now;
	int result, saved;

	if (!real_tcsetattr)
		real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
	result = real_tcsetattr(fd, action, t);
	saved = errno;
	/* glibc refuses a pty that kept CS8 and no parity although everything else was set. */
	if (result < 0 && saved == EINVAL && fd >= 0 && fd < 1024 && tcgetattr(fd, &now) == 0 &&
	    now.c_iflag == t->c_iflag && now.c_oflag == t->c_oflag && now.c_lflag == t->c_lflag &&
	    (now.c_cflag & ~FRAMING) == (t->c_cflag & ~FRAMING))
		result = 0;
	if (result == 0 && fd >= 0 && fd < 1024) {
		framing[fd] = t->c_cflag & FRAMING;
		framing_set[fd] = 1;
	}
	errno = saved;
	return result;
}

int tcgetattr(int fd, struct termios *t)
{
	static int (*real_tcgetattr)(int, struct termios *);
	int result;

	if (!real_tcgetattr)
		real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
	result = real_tcgetattr(fd, t);
	if (result == 0 && fd >= 0 && fd < 1024 && framing_set[fd])
		t->c_cflag = (t->c_cflag & ~FRAMING) | framing[fd];
	return result;
}
