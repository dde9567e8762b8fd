/* Stands in for the host application's native services that QATServices calls: resource strings,
   the undo manager, the colour theme and its change notification, the main frame, the focused
   window, native strings and hash tables, and the action items. Strings are UTF-16 (char16_t).
   The hs_* calls let tests arrange the host's state and read it back. */
#include <stdlib.h>
#include <uchar.h>

#define MAX_ITEMS 64

typedef struct { int theme; void (*changed)(int); } color_manager;
typedef struct { int table, id, enabled, runs; } action_item;
typedef struct { int refreshes; } app;

static char16_t empty[1];
static struct { int id; char16_t *text; } resources[MAX_ITEMS];
static int resource_count;
static char16_t *undo_steps[MAX_ITEMS], *redo_steps[MAX_ITEMS]; /* last entry = most recent */
static int undo_count, redo_count;
static char16_t formatted[512];
static color_manager colors = { 1, 0 };
static action_item actions[MAX_ITEMS];
static int action_count, maximized;
static void *focus;
static int resource_manager, undo_manager, resource_instance;

static size_t len16(const char16_t *s) { size_t n = 0; while (s[n]) n++; return n; }
static char16_t *dup16(const char16_t *s)
{
    size_t n = len16(s) + 1;
    char16_t *d = malloc(n * sizeof *d);
    for (size_t i = 0; i < n; i++) d[i] = s[i];
    return d;
}

void *getResMgr(void) { return &resource_manager; }
void *GetResourceInstance(void *mgr) { return mgr ? &resource_instance : 0; }
char16_t *ResourceLoadString(void *mgr, int id, void *instance)
{
    for (int i = 0; i < resource_count; i++)
        if (resources[i].id == id) return resources[i].text;
    return empty;
}
void hs_set_resource(int id, const char16_t *text)
{
    for (int i = 0; i < resource_count; i++)
        if (resources[i].id == id) { free(resources[i].text); resources[i].text = dup16(text); return; }
    if (resource_count < MAX_ITEMS) { resources[resource_count].id = id; resources[resource_count++].text = dup16(text); }
}

void *getUndoMgr(void) { return &undo_manager; }
char16_t *GetUndoDescription(void *mgr, int index) { return index >= 0 && index < undo_count ? undo_steps[undo_count - 1 - index] : 0; }
char16_t *GetRedoDescription(void *mgr, int index) { return index >= 0 && index < redo_count ? redo_steps[redo_count - 1 - index] : 0; }
/* The resource string with its first %s replaced by the description; the description alone when
   the resource is empty. The result lives until the next call. */
char16_t *FormatUndoDescription(void *mgr, const char16_t *description, int resource_id)
{
    const char16_t *format = ResourceLoadString(&resource_manager, resource_id, &resource_instance);
    size_t n = 0, cap = sizeof formatted / sizeof *formatted - 1;
    int done = 0;
    if (!*format) format = u"%s";
    for (const char16_t *f = format; *f && n < cap; f++) {
        if (!done && f[0] == u'%' && f[1] == u's') {
            for (const char16_t *d = description ? description : empty; *d && n < cap; d++) formatted[n++] = *d;
            f++; done = 1;
        } else formatted[n++] = *f;
    }
    formatted[n] = 0;
    return formatted;
}
static void move_steps(char16_t **from, int *from_count, char16_t **to, int *to_count, int steps)
{
    while (steps-- > 0 && *from_count > 0) to[(*to_count)++] = from[--(*from_count)];
}
void UndoSteps(void *mgr, int steps) { move_steps(undo_steps, &undo_count, redo_steps, &redo_count, steps); }
void RedoSteps(void *mgr, int steps) { move_steps(redo_steps, &redo_count, undo_steps, &undo_count, steps); }
/* The user does something new: it becomes the latest undo step and the redo steps are dropped. */
void hs_push_undo(const char16_t *description)
{
    while (redo_count > 0) free(redo_steps[--redo_count]);
    if (undo_count < MAX_ITEMS) undo_steps[undo_count++] = dup16(description);
}
void hs_clear_history(void)
{
    while (redo_count > 0) free(redo_steps[--redo_count]);
    while (undo_count > 0) free(undo_steps[--undo_count]);
}
int hs_undo_count(void) { return undo_count; }
int hs_redo_count(void) { return redo_count; }

/* Colour theme: 0 dark, 1 light. */
void *GetColorTheme(void) { return &colors; }
void SetDarkTheme(color_manager *c) { c->theme = 0; }
void SetLightTheme(color_manager *c) { c->theme = 1; }
void RegisterColorThemeCallback(color_manager *c, void (*changed)(int)) { c->changed = changed; }
int hs_theme(void) { return colors.theme; }
/* The user picks a theme in the host's preferences: the listener hears of it. */
void hs_host_changes_theme(int theme)
{
    colors.theme = theme;
    if (colors.changed) colors.changed(theme);
}

void *hs_create_app(void) { return calloc(1, sizeof(app)); }
int hs_app_refreshes(app *a) { return a->refreshes; }
void RefreshAppFrame(app *a) { a->refreshes++; }
void MaximizeMainWindow(void) { maximized = 1; }
int hs_maximized(void) { return maximized; }
void *GetFocus(void) { return focus; }
void hs_set_focus(void *window) { focus = window; }

/* Native strings and hash tables keep their heap block in the first slot. */
void DestroyString(void **s) { free(*s); *s = 0; }
void DestroyHashTable(void **t) { free(*t); *t = 0; }

action_item *FindActionItem(int table, int id)
{
    for (int i = 0; i < action_count; i++)
        if (actions[i].table == table && actions[i].id == id) return &actions[i];
    return 0;
}
int IsActionItemEnabled(action_item *a) { return a && a->enabled; }
int ExecuteActionItem(action_item *a)
{
    if (!IsActionItemEnabled(a)) return 0;
    a->runs++;
    return 1;
}
/* The host registers an action (enabled) in a table; the same id again gives the same item. */
action_item *hs_add_action(int table, int id)
{
    action_item *a = FindActionItem(table, id);
    if (!a && action_count < MAX_ITEMS) { a = &actions[action_count++]; a->table = table; a->id = id; a->enabled = 1; }
    return a;
}
int hs_action_runs(int table, int id) { action_item *a = FindActionItem(table, id); return a ? a->runs : -1; }
