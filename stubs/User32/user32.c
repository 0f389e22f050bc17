/* Stand-in for Windows' user32.dll under Mono: the window functions that the add-in and GeneralLib declare. Each entry
   hands the call on to the answer that Windows.cs beside it installs (this process's Windows Forms windows); until it is
   installed, the answer of a desktop with no window. The assemblies' .dll.config files map user32 to this library. */
#include <stdint.h>

static intptr_t (*foreground)(void);
static intptr_t (*find)(const char *cls, const char *title);
static intptr_t (*set_parent)(intptr_t child, intptr_t parent);
static int (*windows)(intptr_t *handles, int max);
static int (*visible)(intptr_t h);
static int (*class_name)(intptr_t h, char *buf, int max);
static int (*release_capture)(void);
static intptr_t (*send)(intptr_t h, int msg, intptr_t w, intptr_t l);

void User32Install(void *a, void *b, void *c, void *d, void *e, void *f, void *g, void *h)
{
    foreground = a; find = b; set_parent = c; windows = d; visible = e; class_name = f; release_capture = g; send = h;
}

intptr_t GetForegroundWindow(void) { return foreground ? foreground() : 0; }
intptr_t FindWindow(const char *cls, const char *title) { return find ? find(cls, title) : 0; }
intptr_t SetParent(intptr_t child, intptr_t parent) { return set_parent ? set_parent(child, parent) : 0; }
int IsWindowVisible(intptr_t h) { return visible ? visible(h) : 0; }
int GetClassName(intptr_t h, char *buf, int max) { return class_name ? class_name(h, buf, max) : 0; }
int ReleaseCapture(void) { return release_capture ? release_capture() : 0; }
intptr_t SendMessage(intptr_t h, int msg, intptr_t w, intptr_t l) { return send ? send(h, msg, w, l) : 0; }

/* Calls back for each top-level window until the callback answers 0. */
int EnumWindows(int (*callback)(intptr_t h, void *l), void *l)
{
    intptr_t h[256];
    int n = windows ? windows(h, 256) : 0;
    for (int i = 0; i < n && callback(h[i], l); i++)
        ;
    return 1;
}
