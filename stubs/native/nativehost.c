/* Stand-in for the host application's native side, as the script bridge (ATL.dll) calls it: the C
 * runtime's memory, exit and pointer encoding; the module's DllMain calls; MFC's window and
 * application objects over a small table of windows; and the script engine's values. Built by the
 * build itself into libnativehost.so beside the assemblies. Calls named nh_* exist only for the
 * example and the tests, to set up or read back the stand-in's state.
 *
 * A script value is 32 bytes: a tag pointer, the kind at offset 8, the content at offset 16
 * (1 integer, 2 64-bit integer, 3 float, 4 double, 5 string, 6 name, 7 array; the bridge's own
 * wrapped classes and objects use 16 and 17). An MFC window object keeps its window handle at
 * offset 32. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct Value {
    void *tag;
    int kind;
    int pad;
    union {
        int i;
        long long l;
        float f;
        double d;
        char *s;
        struct { struct Value **items; int count; int size; } a;
    } u;
} Value;

enum { K_INT = 1, K_INT64, K_FLOAT, K_DOUBLE, K_STRING, K_NAME, K_ARRAY };

typedef struct Window {
    int left, top, right, bottom;
    struct Window *parent;
    unsigned id, style;
    int enabled;
} Window;

#define CWND_HWND(p) (*(Window **)((char *)(p) + 32))

/* ---- C runtime ---- */

void *new(unsigned size) { return calloc(1, size ? size : 1); }
void delete(void *p) { free(p); }

static uintptr_t cookie;

static uintptr_t pointer_cookie(void)
{
    if (!cookie)
        cookie = ((uintptr_t)&cookie >> 4) ^ (uintptr_t)0x2b992ddfa232ULL;
    return cookie;
}

void *_encode_pointer(void *p) { return (void *)((uintptr_t)p ^ pointer_cookie()); }
void *_decode_pointer(void *p) { return (void *)((uintptr_t)p ^ pointer_cookie()); }

void _cexit(void) { fflush(NULL); }

/* ---- the module's DllMain calls: each keeps how many attaches are not yet detached ---- */

static int internal_attached, raw_attached, instance;

static int dll_main(int *attached, unsigned reason)
{
    if (reason == 1)
        (*attached)++;
    else if (reason == 0 && *attached > 0)
        (*attached)--;
    return 1;
}

int InternalDllMain(void *instance_handle, unsigned reason, void *reserved) { return dll_main(&internal_attached, reason); }
int RawDllMain(void *instance_handle, unsigned reason, void *reserved) { return dll_main(&raw_attached, reason); }
int nh_internal_dllmain_attached(void) { return internal_attached; }
int nh_raw_dllmain_attached(void) { return raw_attached; }
int AfxIsModuleDll(void) { return 1; }
void *AfxGetInstanceHandleHelper(void) { return &instance; }

/* ---- MFC: the application object and control containment ---- */

static void *current_app;
static int control_container;

void *CWinAppConstruct(void *app, const uint16_t *name)
{
    memset(app, 0, 64);
    *(const uint16_t **)((char *)app + 8) = name;
    current_app = app;
    return app;
}

int CWinAppInitInstance(void *app) { return app == current_app; }

void CWinAppDestruct(void *app)
{
    if (app == current_app)
        current_app = NULL;
}

void *AfxGetApp(void) { return current_app; }
void AfxEnableControlContainer(void *manager) { control_container = 1; }

/* ---- windows ---- */

Window *nh_create_window(int x, int y, int w, int h)
{
    Window *win = calloc(1, sizeof(Window));
    win->left = x; win->top = y; win->right = x + w; win->bottom = y + h;
    win->enabled = 1;
    return win;
}

void *ControlCreationInfoConstruct(void *info)
{
    memset(info, 0, 16);
    return info;
}

/* Creates the window of a control as a child of parent; fails without control containment or
 * without a control in the creation info (its handle at offset 4). */
int CWndCreateControl(void *wnd, void *info, unsigned style, int *point, int *size, void *parent, unsigned id)
{
    if (!control_container || *(int *)((char *)info + 4) == 0)
        return 0;
    Window *win = nh_create_window(point[0], point[1], size[0], size[1]);
    win->parent = parent ? CWND_HWND(parent) : NULL;
    win->id = id;
    win->style = style;
    CWND_HWND(wnd) = win;
    return 1;
}

/* The window object of a handle, one for each handle, kept for the process like MFC's permanent map. */
void *CWndFromHandle(Window *hwnd)
{
    static void *map[256];
    static int count;
    if (!hwnd)
        return NULL;
    for (int i = 0; i < count; i++)
        if (CWND_HWND(map[i]) == hwnd)
            return map[i];
    void *wnd = calloc(1, 64);
    CWND_HWND(wnd) = hwnd;
    if (count < 256)
        map[count++] = wnd;
    return wnd;
}

void CWndDestruct(void *wnd)
{
    free(CWND_HWND(wnd));
    CWND_HWND(wnd) = NULL;
}

int EnableWindow(Window *hwnd, int enable)
{
    int was_disabled = !hwnd->enabled;
    hwnd->enabled = enable != 0;
    return was_disabled;
}

int IsWindowEnabled(Window *hwnd) { return hwnd && hwnd->enabled; }
Window *GetParent(Window *hwnd) { return hwnd ? hwnd->parent : NULL; }

int GetWindowRect(Window *hwnd, int *rect)
{
    if (!hwnd)
        return 0;
    rect[0] = hwnd->left; rect[1] = hwnd->top; rect[2] = hwnd->right; rect[3] = hwnd->bottom;
    return 1;
}

/* ---- script values ---- */

static Value *make_value(int kind)
{
    Value *v = calloc(1, sizeof(Value));
    v->kind = kind;
    return v;
}

Value *IntegerValue(int i) { Value *v = make_value(K_INT); v->u.i = i; return v; }
Value *Integer64Value(long long l) { Value *v = make_value(K_INT64); v->u.l = l; return v; }
Value *FloatValue(float f) { Value *v = make_value(K_FLOAT); v->u.f = f; return v; }
Value *DoubleValue(double d) { Value *v = make_value(K_DOUBLE); v->u.d = d; return v; }

Value *MxsStringConstruct(Value *v, const char *s)
{
    memset(v, 0, sizeof(Value));
    v->kind = K_STRING;
    v->u.s = strdup(s);
    return v;
}

/* Names are interned: the same text gives the same value. */
Value *InternName(const char *s)
{
    static Value *names[1024];
    static int count;
    for (int i = 0; i < count; i++)
        if (strcmp(names[i]->u.s, s) == 0)
            return names[i];
    Value *v = make_value(K_NAME);
    v->u.s = strdup(s);
    if (count < 1024)
        names[count++] = v;
    return v;
}

Value *ArrayConstruct(Value *a, int size)
{
    memset(a, 0, sizeof(Value));
    a->kind = K_ARRAY;
    a->u.a.size = size > 0 ? size : 4;
    a->u.a.items = calloc(a->u.a.size, sizeof(Value *));
    return a;
}

Value *ArrayAppend(Value *a, Value *v)
{
    if (a->u.a.count == a->u.a.size) {
        a->u.a.size *= 2;
        a->u.a.items = realloc(a->u.a.items, a->u.a.size * sizeof(Value *));
    }
    a->u.a.items[a->u.a.count++] = v;
    return v;
}
