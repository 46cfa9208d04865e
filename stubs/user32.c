/*
 * Stand-in for the Windows DLL user32, built as libuser32.so so that Mono finds it for
 * [DllImport("user32.dll")]. It holds only the calls of src/FrmMain.cs (RegisterHotKey,
 * UnregisterHotKey) and src/WindowHelper.cs, over X11 on the display that DISPLAY names.
 *
 * A hotkey is a key grab on the root window. The grabs live on one X connection of this
 * library, read by one thread; a press posts WM_HOTKEY to the window the way Mono's X11
 * driver reads a posted message: a ClientMessage of type _SWF_PostMessageAtom holding
 * {hwnd, message, wParam, lParam}. Every use of the connection holds the mutex.
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>

#define WM_HOTKEY 0x0312
#define SW_RESTORE 9
#define MAX_HOTKEYS 64

typedef struct { int32_t left, top, right, bottom; } RECT;
typedef int (*WNDENUMPROC)(Window hwnd, intptr_t lParam);

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static XErrorHandler previous_handler;
static int x_error;

static struct hotkey {
    int used, hwnd, id;
    unsigned int modifiers;
    KeyCode code;
} hotkeys[MAX_HOTKEYS];

/* A grab also holds with CapsLock and NumLock on. */
static const unsigned int lock_masks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

/* Errors of this connection are noted, not fatal; others go to the handler that was there. */
static int on_error(Display *display, XErrorEvent *event)
{
    if (display == dpy) {
        x_error = event->error_code;
        return 0;
    }
    return previous_handler ? previous_handler(display, event) : 0;
}

static Atom atom(const char *name)
{
    return XInternAtom(dpy, name, False);
}

static void post_hotkey(struct hotkey *hotkey)
{
    XEvent event;

    memset(&event, 0, sizeof event);
    event.xclient.type = ClientMessage;
    event.xclient.window = hotkey->hwnd;
    event.xclient.message_type = atom("_SWF_PostMessageAtom");
    event.xclient.format = 32;
    event.xclient.data.l[0] = hotkey->hwnd;
    event.xclient.data.l[1] = WM_HOTKEY;
    event.xclient.data.l[2] = hotkey->id;
    XSendEvent(dpy, hotkey->hwnd, False, NoEventMask, &event);
    XFlush(dpy);
}

static void *read_hotkeys(void *unused)
{
    struct pollfd connection = { ConnectionNumber(dpy), POLLIN, 0 };
    XEvent event;
    unsigned int modifiers;
    int i;

    for (;;) {
        /* Events that another call already queued are read at the next wake at the latest. */
        poll(&connection, 1, 100);
        pthread_mutex_lock(&lock);
        while (XPending(dpy)) {
            XNextEvent(dpy, &event);
            if (event.type != KeyPress)
                continue;
            modifiers = event.xkey.state & (ShiftMask | ControlMask | Mod1Mask);
            for (i = 0; i < MAX_HOTKEYS; i++)
                if (hotkeys[i].used && hotkeys[i].code == event.xkey.keycode &&
                    hotkeys[i].modifiers == modifiers)
                    post_hotkey(&hotkeys[i]);
        }
        pthread_mutex_unlock(&lock);
    }
    return unused;
}

/* Opens the connection at the first call and starts its reader; the mutex is held. */
static int connect_display(void)
{
    pthread_t reader;

    if (dpy)
        return 1;
    dpy = XOpenDisplay(NULL);
    if (!dpy)
        return 0;
    previous_handler = XSetErrorHandler(on_error);
    pthread_create(&reader, NULL, read_hotkeys, NULL);
    pthread_detach(reader);
    return 1;
}

static int begin(void)
{
    pthread_mutex_lock(&lock);
    if (connect_display()) {
        x_error = 0;
        return 1;
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

/* Ends a call: waits for the server's answer and tells whether the calls went through. */
static int end(void)
{
    int ok;

    XSync(dpy, False);
    ok = !x_error;
    pthread_mutex_unlock(&lock);
    return ok;
}

/* The X keysym of a Windows virtual-key code. */
static KeySym keysym_of(int vk)
{
    static const struct { int vk; KeySym keysym; } keys[] = {
        { 0x08, XK_BackSpace }, { 0x09, XK_Tab }, { 0x0D, XK_Return }, { 0x13, XK_Pause },
        { 0x1B, XK_Escape }, { 0x20, XK_space }, { 0x21, XK_Prior }, { 0x22, XK_Next },
        { 0x23, XK_End }, { 0x24, XK_Home }, { 0x25, XK_Left }, { 0x26, XK_Up },
        { 0x27, XK_Right }, { 0x28, XK_Down }, { 0x2C, XK_Print }, { 0x2D, XK_Insert },
        { 0x2E, XK_Delete },
    };
    size_t i;

    if (vk >= 'A' && vk <= 'Z')
        return XK_a + vk - 'A';
    if (vk >= '0' && vk <= '9')
        return XK_0 + vk - '0';
    if (vk >= 0x60 && vk <= 0x69)
        return XK_KP_0 + vk - 0x60;
    if (vk >= 0x70 && vk <= 0x87)
        return XK_F1 + vk - 0x70;
    for (i = 0; i < sizeof keys / sizeof keys[0]; i++)
        if (keys[i].vk == vk)
            return keys[i].keysym;
    return NoSymbol;
}

static void grab(struct hotkey *hotkey, int on)
{
    Window root = DefaultRootWindow(dpy);
    size_t i;

    for (i = 0; i < sizeof lock_masks / sizeof lock_masks[0]; i++)
        if (on)
            XGrabKey(dpy, hotkey->code, hotkey->modifiers | lock_masks[i], root, False,
                     GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(dpy, hotkey->code, hotkey->modifiers | lock_masks[i], root);
}

int RegisterHotKey(int hwnd, int id, int fsModifiers, int vk)
{
    struct hotkey *hotkey = NULL;
    int i;

    if (!begin())
        return 0;
    for (i = 0; i < MAX_HOTKEYS && !hotkey; i++)
        if (!hotkeys[i].used)
            hotkey = &hotkeys[i];
    if (!hotkey || !(hotkey->code = XKeysymToKeycode(dpy, keysym_of(vk)))) {
        end();
        return 0;
    }
    hotkey->hwnd = hwnd;
    hotkey->id = id;
    hotkey->modifiers = (fsModifiers & 1 ? Mod1Mask : 0) | (fsModifiers & 2 ? ControlMask : 0) |
                        (fsModifiers & 4 ? ShiftMask : 0);
    grab(hotkey, 1);
    XSync(dpy, False);
    hotkey->used = !x_error;
    /* Another client holds the key. */
    if (!hotkey->used)
        grab(hotkey, 0);
    end();
    return hotkey->used;
}

int UnregisterHotKey(int hwnd, int id)
{
    int i, found = 0;

    if (!begin())
        return 0;
    for (i = 0; i < MAX_HOTKEYS; i++)
        if (hotkeys[i].used && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            grab(&hotkeys[i], 0);
            hotkeys[i].used = 0;
            found = 1;
        }
    return end() && found;
}

/* The top-level windows: the window manager's client list, else the root's children. */
int EnumWindows(WNDENUMPROC enumProc, intptr_t lParam)
{
    Window windows[1024], root, parent, *children = NULL;
    unsigned long count = 0, left, i;
    unsigned int child_count;
    unsigned char *data = NULL;
    Atom type;
    int format;

    if (!begin())
        return 0;
    if (XGetWindowProperty(dpy, DefaultRootWindow(dpy), atom("_NET_CLIENT_LIST"), 0, 1024, False,
                           XA_WINDOW, &type, &format, &count, &left, &data) == Success && data) {
        for (i = 0; i < count; i++)
            windows[i] = ((unsigned long *)data)[i];
    } else if (XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &child_count)) {
        for (count = 0; count < child_count && count < 1024; count++)
            windows[count] = children[count];
    }
    if (data)
        XFree(data);
    if (children)
        XFree(children);
    end();
    /* The callback calls back into this library, so the mutex is free while it runs. */
    for (i = 0; i < count; i++)
        if (!enumProc(windows[i], lParam))
            break;
    return 1;
}

/* The title as UTF-8 (_NET_WM_NAME, else WM_NAME), cut to maxCount - 1 bytes. */
int GetWindowText(Window hWnd, char *lpString, int nMaxCount)
{
    unsigned char *data = NULL;
    unsigned long count = 0, left;
    char *name = NULL;
    Atom type;
    int format, length = 0;

    if (nMaxCount <= 0 || !begin())
        return 0;
    if (XGetWindowProperty(dpy, hWnd, atom("_NET_WM_NAME"), 0, 1024, False,
                           atom("UTF8_STRING"), &type, &format, &count, &left, &data) == Success &&
        data && format == 8)
        name = (char *)data;
    else if (XFetchName(dpy, hWnd, &name) == 0)
        name = NULL;
    if (name) {
        length = strlen(name);
        if (length > nMaxCount - 1)
            length = nMaxCount - 1;
        /* A character is not cut in two. */
        while (length > 0 && ((unsigned char)name[length] & 0xC0) == 0x80)
            length--;
        memcpy(lpString, name, length);
    }
    lpString[length] = 0;
    if (data)
        XFree(data);
    else if (name)
        XFree(name);
    end();
    return length;
}

/* Whether a window manager holds the window minimized (WM_STATE IconicState); the mutex is held. */
static int is_iconic(Window hWnd)
{
    unsigned char *data = NULL;
    unsigned long count = 0, left;
    Atom type;
    int format, iconic;

    XGetWindowProperty(dpy, hWnd, atom("WM_STATE"), 0, 2, False, AnyPropertyType, &type, &format,
                       &count, &left, &data);
    iconic = data && count > 0 && format == 32 && ((long *)data)[0] == IconicState;
    if (data)
        XFree(data);
    return iconic;
}

/* Shown on the screen, or minimized, which Windows counts as visible too. */
int IsWindowVisible(Window hWnd)
{
    XWindowAttributes attributes;
    int visible;

    if (!begin())
        return 0;
    visible = (XGetWindowAttributes(dpy, hWnd, &attributes) &&
               attributes.map_state == IsViewable) || is_iconic(hWnd);
    return end() && visible;
}

int GetWindowRect(Window hWnd, RECT *lpRect)
{
    XWindowAttributes attributes = { 0 };
    Window child;
    int x = 0, y = 0;

    if (!begin())
        return 0;
    if (XGetWindowAttributes(dpy, hWnd, &attributes))
        XTranslateCoordinates(dpy, hWnd, DefaultRootWindow(dpy), 0, 0, &x, &y, &child);
    lpRect->left = x;
    lpRect->top = y;
    lpRect->right = x + attributes.width;
    lpRect->bottom = y + attributes.height;
    return end();
}

/* Asks the window manager to activate the window, and raises it; the mutex is held. */
static void activate(Window hWnd)
{
    XEvent event;

    memset(&event, 0, sizeof event);
    event.xclient.type = ClientMessage;
    event.xclient.window = hWnd;
    event.xclient.message_type = atom("_NET_ACTIVE_WINDOW");
    event.xclient.format = 32;
    event.xclient.data.l[0] = 2;
    event.xclient.data.l[1] = CurrentTime;
    XSendEvent(dpy, DefaultRootWindow(dpy), False,
               SubstructureRedirectMask | SubstructureNotifyMask, &event);
    XRaiseWindow(dpy, hWnd);
}

/* Gives the keyboard focus to a shown window; returns the window that had it. */
Window SetFocus(Window hWnd)
{
    XWindowAttributes attributes;
    Window previous = 0;
    int revert;

    if (!begin())
        return 0;
    XGetInputFocus(dpy, &previous, &revert);
    if (XGetWindowAttributes(dpy, hWnd, &attributes) && attributes.map_state == IsViewable)
        XSetInputFocus(dpy, hWnd, RevertToParent, CurrentTime);
    return end() ? previous : 0;
}

/* Brings the window to the front; a minimized window stays minimized, as on Windows. */
int SetForegroundWindow(Window hWnd)
{
    if (!begin())
        return 0;
    if (!is_iconic(hWnd))
        activate(hWnd);
    return end();
}

/* Only SW_RESTORE is served: a minimized window is mapped again, activated and raised. */
int ShowWindow(Window hWnd, int nCmdShow)
{
    XWindowAttributes attributes;
    int was_visible;

    if (!begin())
        return 0;
    was_visible = XGetWindowAttributes(dpy, hWnd, &attributes) &&
                  attributes.map_state == IsViewable;
    if (nCmdShow == SW_RESTORE) {
        XMapWindow(dpy, hWnd);
        activate(hWnd);
    }
    end();
    return was_visible;
}
