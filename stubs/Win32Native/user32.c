/*
 * Stand-in for EnumWindows and GetWindowText of user32.dll, Windows' window manager library,
 * which 006_WelveRelSelraZoGui/src/Control/Player/PlayerController.cs calls by P/Invoke to find
 * a window by its title. Built as libuser32.so beside the program, where Mono's probing finds it.
 *
 * The windows are those of the X display named by DISPLAY: EnumWindows calls back once for each
 * top-level window (for a window-manager frame, the client window inside it), GetWindowText gives
 * the window's title (_NET_WM_NAME, else WM_NAME) as UTF-8.
 */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef int (*EnumWindowsProc)(int window, int lParam);

static Display *_display = NULL;
static pthread_mutex_t _lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static int _depth = 0;
static int (*_previousHandler)(Display *, XErrorEvent *) = NULL;

/* A window may be gone by the time it is asked: such errors are ignored. */
static int ignore_error(Display *display, XErrorEvent *error)
{
	return 0;
}

/* Takes the display for this thread; 0 when there is no display. */
static int enter(void)
{
	pthread_mutex_lock(&_lock);
	if (_display == NULL)
		_display = XOpenDisplay(NULL);
	if (_display == NULL)
	{
		pthread_mutex_unlock(&_lock);
		return 0;
	}
	if (_depth++ == 0)
		_previousHandler = XSetErrorHandler(ignore_error);
	return 1;
}

static void leave(void)
{
	if (--_depth == 0)
	{
		XSync(_display, False);
		XSetErrorHandler(_previousHandler);
	}
	pthread_mutex_unlock(&_lock);
}

static int has_wm_state(Window window)
{
	Atom wmState = XInternAtom(_display, "WM_STATE", False);
	Atom type = None;
	int format = 0;
	unsigned long count = 0;
	unsigned long after = 0;
	unsigned char *data = NULL;
	if (XGetWindowProperty(_display, window, wmState, 0, 0, False, AnyPropertyType, &type, &format, &count, &after, &data) != Success)
		return 0;
	if (data != NULL)
		XFree(data);
	return type != None;
}

/* The client window inside a frame: the first descendant with WM_STATE, else None. */
static Window find_client(Window window, int depth)
{
	Window root;
	Window parent;
	Window *children = NULL;
	unsigned int count = 0;
	unsigned int i;
	Window client = None;
	if (has_wm_state(window))
		return window;
	if (depth > 4 || !XQueryTree(_display, window, &root, &parent, &children, &count))
		return None;
	for (i = 0; i < count && client == None; i++)
		client = find_client(children[i], depth + 1);
	if (children != NULL)
		XFree(children);
	return client;
}

int EnumWindows(EnumWindowsProc callback, int lParam)
{
	Window root;
	Window parent;
	Window *children = NULL;
	unsigned int count = 0;
	unsigned int i;
	if (!enter())
		return 0;
	if (XQueryTree(_display, DefaultRootWindow(_display), &root, &parent, &children, &count))
	{
		for (i = 0; i < count; i++)
		{
			Window client = find_client(children[i], 0);
			if (!callback((int) (client != None ? client : children[i]), lParam))
				break;
		}
		if (children != NULL)
			XFree(children);
	}
	leave();
	return 1;
}

int GetWindowText(int window, char *text, int size)
{
	Atom netWmName;
	Atom type = None;
	int format = 0;
	unsigned long count = 0;
	unsigned long after = 0;
	unsigned char *data = NULL;
	char *name = NULL;
	int length = 0;
	if (text == NULL || size <= 0)
		return 0;
	text[0] = '\0';
	if (!enter())
		return 0;
	netWmName = XInternAtom(_display, "_NET_WM_NAME", False);
	if (XGetWindowProperty(_display, (Window) window, netWmName, 0, size, False,
			XInternAtom(_display, "UTF8_STRING", False), &type, &format, &count, &after, &data) == Success
		&& data != NULL && format == 8 && count > 0)
	{
		length = count < (unsigned long) size ? (int) count : size - 1;
		memcpy(text, data, length);
	}
	else if (XFetchName(_display, (Window) window, &name) && name != NULL)
	{
		length = (int) strlen(name);
		if (length > size - 1)
			length = size - 1;
		memcpy(text, name, length);
	}
	if (data != NULL)
		XFree(data);
	if (name != NULL)
		XFree(name);
	text[length] = '\0';
	leave();
	return length;
}
