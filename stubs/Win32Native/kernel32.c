/*
 * Stand-in for the serial-port calls of kernel32.dll, Windows' system library, that
 * 006_WelveRelSelraZoGui/src/Control/ComPort.cs calls by P/Invoke: CreateFile, GetCommTimeouts,
 * SetCommTimeouts, GetCommState, SetCommState, ReadFile, WriteFile and CloseHandle, with the
 * layouts ComPort.cs declares. Built as libkernel32.so; Gui.exe.config maps kernel32.dll to it.
 *
 * CreateFile takes "\\.\COM<n>" and opens the terminal device named by the environment
 * variable SELRAZO_COM<n> (a serial port such as /dev/ttyUSB0, or one end of a pseudo-terminal
 * pair); without it, or when the device can't be opened, it returns -1. The comm state is
 * applied through termios; ReadFile waits for the read time-outs set by SetCommTimeouts.
 */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define MAX_HANDLES 64
#define HANDLE_BASE 0x100

/* The DCB as ComPort.cs declares it: 28 bytes. */
typedef struct
{
	uint32_t DCBlength;
	int32_t BaudRate;
	uint32_t flags;
	uint16_t wReserved;
	uint16_t XonLim;
	uint16_t XoffLim;
	uint8_t ByteSize;
	uint8_t Parity;
	uint8_t StopBits;
	char XonChar;
	char XoffChar;
	char ErrorChar;
	char EofChar;
	char EvtChar;
	uint16_t wReserved1;
} DCB;

typedef struct
{
	int32_t ReadIntervalTimeout;
	int32_t ReadTotalTimeoutMultiplier;
	int32_t ReadTotalTimeoutConstant;
	int32_t WriteTotalTimeoutMultiplier;
	int32_t WriteTotalTimeoutConstant;
} COMMTIMEOUTS;

typedef struct
{
	int used;
	int fd;
	COMMTIMEOUTS timeouts;
} Port;

static Port _ports[MAX_HANDLES];
static pthread_mutex_t _lock = PTHREAD_MUTEX_INITIALIZER;

static const struct { int baud; speed_t speed; } _speeds[] =
{
	{ 110, B110 }, { 300, B300 }, { 600, B600 }, { 1200, B1200 }, { 2400, B2400 }, { 4800, B4800 },
	{ 9600, B9600 }, { 19200, B19200 }, { 38400, B38400 }, { 57600, B57600 }, { 115200, B115200 },
	{ 230400, B230400 }
};

/* Copies the port of a handle into *port; 0 for a handle that is unknown or closed. */
static int lookup(int handle, Port *port)
{
	int index = handle - HANDLE_BASE;
	int found = 0;
	pthread_mutex_lock(&_lock);
	if (index >= 0 && index < MAX_HANDLES && _ports[index].used)
	{
		*port = _ports[index];
		found = 1;
	}
	pthread_mutex_unlock(&_lock);
	return found;
}

int CreateFile(const char *name, uint32_t access, int share, int security, int disposition, uint32_t flags, int templ)
{
	char variable[64];
	const char *path;
	const char *com = strstr(name, "COM");
	int fd;
	int i;
	if (com == NULL || strlen(com) > 40)
		return -1;
	snprintf(variable, sizeof(variable), "SELRAZO_%s", com);
	path = getenv(variable);
	if (path == NULL || path[0] == '\0')
		return -1;
	fd = open(path, O_RDWR | O_NOCTTY | O_CLOEXEC);
	if (fd < 0)
		return -1;
	pthread_mutex_lock(&_lock);
	for (i = 0; i < MAX_HANDLES; i++)
	{
		if (!_ports[i].used)
		{
			memset(&_ports[i], 0, sizeof(Port));
			_ports[i].used = 1;
			_ports[i].fd = fd;
			break;
		}
	}
	pthread_mutex_unlock(&_lock);
	if (i == MAX_HANDLES)
	{
		close(fd);
		return -1;
	}
	return HANDLE_BASE + i;
}

int GetCommTimeouts(int handle, COMMTIMEOUTS *timeouts)
{
	Port port;
	if (!lookup(handle, &port))
		return 0;
	*timeouts = port.timeouts;
	return 1;
}

int SetCommTimeouts(int handle, COMMTIMEOUTS *timeouts)
{
	int index = handle - HANDLE_BASE;
	int found = 0;
	pthread_mutex_lock(&_lock);
	if (index >= 0 && index < MAX_HANDLES && _ports[index].used)
	{
		_ports[index].timeouts = *timeouts;
		found = 1;
	}
	pthread_mutex_unlock(&_lock);
	return found;
}

int GetCommState(int handle, DCB *dcb)
{
	Port port;
	struct termios tio;
	speed_t speed;
	size_t i;
	if (!lookup(handle, &port) || tcgetattr(port.fd, &tio) != 0)
		return 0;
	memset(dcb, 0, sizeof(DCB));
	dcb->DCBlength = sizeof(DCB);
	dcb->flags = 0x1;
	speed = cfgetospeed(&tio);
	for (i = 0; i < sizeof(_speeds) / sizeof(_speeds[0]); i++)
		if (_speeds[i].speed == speed)
			dcb->BaudRate = _speeds[i].baud;
	switch (tio.c_cflag & CSIZE)
	{
		case CS5: dcb->ByteSize = 5; break;
		case CS6: dcb->ByteSize = 6; break;
		case CS7: dcb->ByteSize = 7; break;
		default: dcb->ByteSize = 8; break;
	}
	if (tio.c_cflag & PARENB)
	{
		if (tio.c_cflag & CMSPAR)
			dcb->Parity = (tio.c_cflag & PARODD) ? 3 : 4;
		else
			dcb->Parity = (tio.c_cflag & PARODD) ? 1 : 2;
		dcb->flags |= 0x2;
	}
	dcb->StopBits = (tio.c_cflag & CSTOPB) ? 2 : 0;
	return 1;
}

int SetCommState(int handle, DCB *dcb)
{
	Port port;
	struct termios tio;
	speed_t speed = 0;
	size_t i;
	if (!lookup(handle, &port) || tcgetattr(port.fd, &tio) != 0)
		return 0;
	for (i = 0; i < sizeof(_speeds) / sizeof(_speeds[0]); i++)
		if (_speeds[i].baud == dcb->BaudRate)
			speed = _speeds[i].speed;
	if (speed == 0 || dcb->ByteSize < 5 || dcb->ByteSize > 8 || dcb->Parity > 4 || dcb->StopBits > 2)
		return 0;
	cfmakeraw(&tio);
	cfsetispeed(&tio, speed);
	cfsetospeed(&tio, speed);
	tio.c_cflag &= ~(CSIZE | PARENB | PARODD | CMSPAR | CSTOPB | CRTSCTS);
	tio.c_cflag |= CLOCAL | CREAD;
	tio.c_cflag |= dcb->ByteSize == 5 ? CS5 : dcb->ByteSize == 6 ? CS6 : dcb->ByteSize == 7 ? CS7 : CS8;
	if (dcb->Parity != 0)
		tio.c_cflag |= PARENB | (dcb->Parity == 1 || dcb->Parity == 3 ? PARODD : 0) | (dcb->Parity >= 3 ? CMSPAR : 0);
	if (dcb->StopBits != 0)
		tio.c_cflag |= CSTOPB;
	tio.c_iflag &= ~(IXON | IXOFF | IXANY);
	tio.c_cc[VMIN] = 0;
	tio.c_cc[VTIME] = 0;
	return tcsetattr(port.fd, TCSANOW, &tio) == 0;
}

static long long now_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (long long) ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

/* Reads until count bytes arrived or the total read time-out passed (none set: until count bytes). */
int ReadFile(int handle, unsigned char *buffer, int count, int *read_count, void *overlapped)
{
	Port port;
	int total = 0;
	long long timeout;
	long long deadline;
	if (read_count != NULL)
		*read_count = 0;
	if (!lookup(handle, &port) || count < 0)
		return 0;
	timeout = (long long) port.timeouts.ReadTotalTimeoutMultiplier * count + port.timeouts.ReadTotalTimeoutConstant;
	deadline = now_ms() + timeout;
	while (total < count)
	{
		struct pollfd pfd;
		int wait = -1;
		int ready;
		ssize_t n;
		if (timeout > 0)
		{
			long long left = deadline - now_ms();
			if (left <= 0)
				break;
			wait = (int) left;
		}
		pfd.fd = port.fd;
		pfd.events = POLLIN;
		ready = poll(&pfd, 1, wait);
		if (ready < 0 && errno == EINTR)
			continue;
		if (ready < 0 || (ready > 0 && !(pfd.revents & POLLIN)))
			break;
		if (ready == 0)
			break;
		n = read(port.fd, buffer + total, count - total);
		if (n < 0 && (errno == EINTR || errno == EAGAIN))
			continue;
		if (n <= 0)
			break;
		total += (int) n;
	}
	if (read_count != NULL)
		*read_count = total;
	return 1;
}

int WriteFile(int handle, const unsigned char *buffer, int count, int *written, void *overlapped)
{
	Port port;
	int total = 0;
	if (written != NULL)
		*written = 0;
	if (!lookup(handle, &port) || count < 0)
		return 0;
	while (total < count)
	{
		ssize_t n = write(port.fd, buffer + total, count - total);
		if (n < 0 && errno == EINTR)
			continue;
		if (n <= 0)
			break;
		total += (int) n;
	}
	if (written != NULL)
		*written = total;
	return total == count;
}

/* A handle that is unknown or already closed is left alone (returns 0). */
int CloseHandle(int handle)
{
	int index = handle - HANDLE_BASE;
	int fd = -1;
	pthread_mutex_lock(&_lock);
	if (index >= 0 && index < MAX_HANDLES && _ports[index].used)
	{
		fd = _ports[index].fd;
		_ports[index].used = 0;
	}
	pthread_mutex_unlock(&_lock);
	if (fd < 0)
		return 0;
	close(fd);
	return 1;
}
