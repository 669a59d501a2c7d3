/*
 * Stand-in for the player's COM automation server: not the player, only a plain replacement that
 * lets the interop library in src/ run under Mono on Linux. Mono loads it for DllImport "ole32.dll"
 * (built as libole32.so) and calls its CoCreateInstance for the classes declared in src/. Each
 * object has the vtable of its interface as declared there (IDispatch slots 3-6 are not
 * implemented). It keeps a playlist, a media library, a status and timers, raises the events
 * through a connection point, and writes each call it receives as one line to the file named by
 * PLAYER_LOG, else to standard output. Objects are never freed: they live as long as the process.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct { uint16_t vt, r1, r2, r3; void *val, *rec; } VARIANT;
typedef struct { uint16_t dims, features; uint32_t size, locks; void *data; uint32_t count; int32_t lbound; } SAFEARRAY;

#define S_OK 0
#define S_FALSE 1
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define CLASS_E_CLASSNOTAVAILABLE ((HRESULT)0x80040111)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)
#define VT_DISPATCH 9
#define VT_VARIANT 12
#define VT_ARRAY 0x2000
#define FADF_VARIANT 0x800
#define VERSION 1

static const GUID IID_IUnknown = {0, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_Zero = {0, 0, 0, {0}};
static const GUID IID_IDispatch = {0x00020400, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IEnumVARIANT = {0x00020404, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IApplicationEvents = {0xA1B0673A, 0x2632, 0x4FCA, {0x80, 0x91, 0x4C, 0xFD, 0x1F, 0x2A, 0x77, 0x10}};
static const GUID CLSID_Application = {0x1C7F39AF, 0x65C0, 0x4C14, {0xA3, 0x92, 0x6B, 0x47, 0x14, 0x70, 0x5D, 0xC2}};
static const GUID IID_IApplication = {0x2EBD7857, 0xB229, 0x4247, {0x9F, 0xAA, 0x17, 0xC5, 0x05, 0x41, 0x04, 0x74}};
static const GUID CLSID_MediaItem = {0xCF07CEDE, 0x5BA9, 0x414D, {0x87, 0xC1, 0x28, 0x73, 0x7E, 0xDE, 0xE1, 0x7D}};
static const GUID IID_IMediaItem = {0xE7B30607, 0x7180, 0x4E40, {0xA5, 0xC7, 0xAF, 0x9F, 0x7D, 0x1C, 0x30, 0xC7}};
static const GUID CLSID_MediaLibrary = {0x9A01F0B7, 0x47F9, 0x41F6, {0x93, 0xC4, 0x1B, 0x2E, 0xD2, 0x42, 0xDA, 0x4B}};
static const GUID IID_IMediaLibrary = {0x4033571A, 0x3035, 0x4B64, {0x8A, 0x3A, 0xE3, 0x16, 0x69, 0x1C, 0x97, 0x2C}};
static const GUID CLSID_Playlist = {0x5108E2F5, 0xA7E8, 0x4284, {0x95, 0x55, 0x9F, 0xA8, 0xC3, 0x99, 0x4B, 0x9C}};
static const GUID IID_IPlaylist = {0x83F2DBE6, 0xFA22, 0x4D6B, {0xA2, 0x81, 0x04, 0x27, 0xD7, 0xAF, 0x49, 0x0C}};
static const GUID CLSID_SiteManager = {0x89BBB22F, 0x117F, 0x4548, {0xA2, 0xF8, 0xFF, 0xDE, 0xBD, 0xF4, 0x56, 0xD2}};
static const GUID IID_ISiteManager = {0x1C95F212, 0x3B28, 0x4713, {0xB6, 0xAB, 0x35, 0xC4, 0x22, 0x40, 0x9D, 0x75}};

/* A COM object: its vtable, the interface it answers, its name in the log, and a media item's file. */
typedef struct obj { void **vtbl; const GUID *iid; const char *name; int refs; char *file; } obj;
typedef HRESULT (*method)(void *self);
typedef HRESULT (*query)(void *self, const GUID *iid, void **out);

/* A growing list of (key, pointer) entries: playlist, library, sinks, timers, enumerators. */
typedef struct { int key; void *p; } entry;
typedef struct { entry *e; int n, cap; } list;

static void list_insert(list *l, int i, int key, void *p)
{
    if (l->n == l->cap)
        l->e = realloc(l->e, (l->cap = l->cap * 2 + 8) * sizeof(entry));
    memmove(l->e + i + 1, l->e + i, (l->n - i) * sizeof(entry));
    l->e[i].key = key;
    l->e[i].p = p;
    l->n++;
}

static void list_remove(list *l, int i)
{
    memmove(l->e + i, l->e + i + 1, (--l->n - i) * sizeof(entry));
}

static int list_find(list *l, int key)
{
    for (int i = 0; i < l->n; i++)
        if (l->e[i].key == key)
            return i;
    return -1;
}

enum { STOPPED, PLAYING, PAUSED };
static list playlist, library, sinks, timers;
static int current, status, last_cookie, last_timer;
static void *site_events;

static void say(const char *fmt, ...)
{
    const char *path = getenv("PLAYER_LOG");
    FILE *f = path && *path ? fopen(path, "a") : stdout;
    va_list ap;
    if (!f)
        return;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    if (f == stdout)
        fflush(f);
    else
        fclose(f);
}

static char *utf8(BSTR b)
{
    uint32_t n = b ? ((uint32_t *)b)[-1] / 2 : 0;
    unsigned char *s = malloc(3 * n + 1), *o = s;
    for (uint32_t i = 0; i < n; i++) {
        unsigned c = b[i];
        if (c < 0x80) {
            *o++ = c;
        } else if (c < 0x800) {
            *o++ = 0xC0 | c >> 6;
            *o++ = 0x80 | (c & 63);
        } else {
            *o++ = 0xE0 | c >> 12;
            *o++ = 0x80 | (c >> 6 & 63);
            *o++ = 0x80 | (c & 63);
        }
    }
    *o = 0;
    return (char *)s;
}

/* A BSTR as Mono frees it: malloc'd, the byte length in the 4 bytes before the characters. */
static BSTR bstr(const char *s)
{
    uint32_t *p = malloc(4 + 2 * strlen(s) + 2);
    uint16_t *w = (uint16_t *)(p + 1), *o = w;
    const unsigned char *u = (const unsigned char *)s;
    while (*u) {
        unsigned c = *u++;
        if (c >= 0xE0) {
            c = (c & 15) << 12 | (u[0] & 63) << 6 | (u[1] & 63);
            u += 2;
        } else if (c >= 0xC0) {
            c = (c & 31) << 6 | (*u++ & 63);
        }
        *o++ = c;
    }
    *o = 0;
    *p = (o - w) * 2;
    return w;
}

static HRESULT notimpl(void) { return E_NOTIMPL; }
static int addref(obj *self) { return ++self->refs; }
static int release(obj *self) { return --self->refs; }
static int com_addref(void *p) { return ((int (*)(void *))(*(void ***)p)[1])(p); }
static int com_release(void *p) { return ((int (*)(void *))(*(void ***)p)[2])(p); }

/* Forgets the COM pointer kept under key, releasing it; -1 when none is kept. */
static int list_drop(list *l, int key)
{
    int i = list_find(l, key);
    if (i < 0)
        return -1;
    if (l->e[i].p)
        com_release(l->e[i].p);
    list_remove(l, i);
    return 0;
}

static HRESULT qi(obj *self, const GUID *iid, void **out)
{
    if (!memcmp(iid, &IID_Zero, sizeof(GUID)) || !memcmp(iid, &IID_IUnknown, sizeof(GUID)) ||
        !memcmp(iid, &IID_IDispatch, sizeof(GUID)) || !memcmp(iid, self->iid, sizeof(GUID))) {
        *out = self;
        addref(self);
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}

#define IUNKNOWN (void *)qi, (void *)addref, (void *)release
#define IDISPATCH IUNKNOWN, (void *)notimpl, (void *)notimpl, (void *)notimpl, (void *)notimpl
#define LOGGED(fn, member) \
    static HRESULT fn(obj *self) { say("%s." member, self->name); return S_OK; }

/* Events: sinks hold the _IApplicationEvents pointer of each advised sink, keyed by cookie. */
enum { CHANGED_TRACK = 7, CHANGED_VOLUME, CHANGED_STATUS, PLAYBACK_EOF };

static void fire(int slot)
{
    int n = sinks.n;
    entry *copy = malloc((n + 1) * sizeof(entry));
    memcpy(copy, sinks.e, n * sizeof(entry));
    for (int i = 0; i < n; i++)
        com_addref(copy[i].p);
    for (int i = 0; i < n; i++) {
        ((method)(*(void ***)copy[i].p)[slot])(copy[i].p);
        com_release(copy[i].p);
    }
    free(copy);
}

static obj app, connection_point;

static HRESULT cp_advise(obj *self, void *sink, uint32_t *cookie)
{
    void *events = NULL;
    if (!sink || ((query)(*(void ***)sink)[0])(sink, &IID_IApplicationEvents, &events) != S_OK)
        return CONNECT_E_CANNOTCONNECT;
    *cookie = ++last_cookie;
    list_insert(&sinks, sinks.n, *cookie, events);
    say("ConnectionPoint.Advise %u", *cookie);
    return S_OK;
}

static HRESULT cp_unadvise(obj *self, uint32_t cookie)
{
    say("ConnectionPoint.Unadvise %u", cookie);
    return list_drop(&sinks, cookie) < 0 ? CONNECT_E_NOCONNECTION : S_OK;
}

static void *cp_vtbl[] = {IUNKNOWN, (void *)notimpl, (void *)notimpl, (void *)cp_advise, (void *)cp_unadvise, (void *)notimpl};
static obj connection_point = {cp_vtbl, &IID_IConnectionPoint, "ConnectionPoint", 1, NULL};

/* The container is a second interface of the application: its IUnknown members go to the application. */
static HRESULT cpc_qi(void *self, const GUID *iid, void **out);
static int cpc_addref(void *self) { return addref(&app); }
static int cpc_release(void *self) { return release(&app); }

static HRESULT cpc_find(void *self, const GUID *iid, void **out)
{
    if (memcmp(iid, &IID_IApplicationEvents, sizeof(GUID))) {
        *out = NULL;
        return CONNECT_E_NOCONNECTION;
    }
    *out = &connection_point;
    addref(&connection_point);
    return S_OK;
}

static void *cpc_vtbl[] = {(void *)cpc_qi, (void *)cpc_addref, (void *)cpc_release, (void *)notimpl, (void *)cpc_find};
static void **app_container = cpc_vtbl;

static HRESULT app_qi(obj *self, const GUID *iid, void **out)
{
    if (!memcmp(iid, &IID_IConnectionPointContainer, sizeof(GUID))) {
        *out = &app_container;
        addref(&app);
        return S_OK;
    }
    return qi(&app, iid, out);
}

static HRESULT cpc_qi(void *self, const GUID *iid, void **out) { return app_qi(&app, iid, out); }

/* Media items: one per file, kept in the library; `new MediaItem()` has no file and is not kept. */
static void *item_vtbl[];

static obj *new_item(const char *file)
{
    obj *item = calloc(1, sizeof(obj));
    item->vtbl = item_vtbl;
    item->iid = &IID_IMediaItem;
    item->name = "MediaItem";
    item->refs = 1;
    item->file = strdup(file);
    return item;
}

static obj *item_for(const char *file)
{
    for (int i = 0; i < library.n; i++) {
        obj *item = library.e[i].p;
        if (!strcmp(item->file, file)) {
            addref(item);
            return item;
        }
    }
    obj *item = new_item(file);
    list_insert(&library, library.n, 0, item);
    addref(item);
    return item;
}

static HRESULT item_atfstring(obj *self, BSTR spec, BSTR *result)
{
    char *s = utf8(spec), *out = malloc(strlen(s) * (strlen(self->file) + 1) + 1), *o = out, *p = s, *hit;
    say("MediaItem.ATFString %s", s);
    while ((hit = strstr(p, "%filename%"))) {
        memcpy(o, p, hit - p);
        o += hit - p;
        o = stpcpy(o, self->file);
        p = hit + strlen("%filename%");
    }
    strcpy(o, p);
    *result = bstr(out);
    free(s);
    free(out);
    return S_OK;
}

static HRESULT item_insert(obj *self, int index)
{
    say("MediaItem.Insert %d", index);
    if (index < 0 || index > playlist.n)
        return E_INVALIDARG;
    list_insert(&playlist, index, 0, self);
    return S_OK;
}

static HRESULT item_enqueue(obj *self)
{
    say("MediaItem.Enqueue");
    list_insert(&playlist, playlist.n, 0, self);
    return S_OK;
}

LOGGED(item_refreshmeta, "RefreshMeta")
static void *item_vtbl[] = {IDISPATCH, (void *)item_atfstring, (void *)item_enqueue, (void *)item_insert, (void *)item_refreshmeta};

/* Enumerators and arrays hand out media items as VT_DISPATCH, each with a reference of its own. */
typedef struct { obj o; list items; int pos; } enumerator;

static HRESULT enum_next(enumerator *self, uint32_t count, VARIANT *out, uint32_t *fetched)
{
    uint32_t n = 0;
    for (; n < count && self->pos < self->items.n; n++, self->pos++) {
        memset(out + n, 0, sizeof(VARIANT));
        out[n].vt = VT_DISPATCH;
        out[n].val = self->items.e[self->pos].p;
        addref(out[n].val);
    }
    if (fetched)
        *fetched = n;
    return n == count ? S_OK : S_FALSE;
}

static HRESULT enum_reset(enumerator *self)
{
    self->pos = 0;
    return S_OK;
}

static void *enum_vtbl[] = {IUNKNOWN, (void *)enum_next, (void *)notimpl, (void *)enum_reset, (void *)notimpl};

static HRESULT enumerate(list *items, void **out)
{
    enumerator *e = calloc(1, sizeof(enumerator));
    e->o = (obj){enum_vtbl, &IID_IEnumVARIANT, "Enumerator", 1, NULL};
    for (int i = 0; i < items->n; i++)
        list_insert(&e->items, i, 0, items->e[i].p);
    *out = e;
    return S_OK;
}

/* A SAFEARRAY of VARIANTs in a VARIANT; Mono hands such a result to the caller as null. */
static HRESULT array_of(list *items, VARIANT *out)
{
    SAFEARRAY *a = calloc(1, sizeof(SAFEARRAY));
    VARIANT *v = calloc(items->n + 1, sizeof(VARIANT));
    *a = (SAFEARRAY){1, FADF_VARIANT, sizeof(VARIANT), 0, v, items->n, 0};
    for (int i = 0; i < items->n; i++) {
        v[i].vt = VT_DISPATCH;
        v[i].val = items->e[i].p;
        addref(v[i].val);
    }
    memset(out, 0, sizeof(VARIANT));
    out->vt = VT_ARRAY | VT_VARIANT;
    out->val = a;
    return S_OK;
}

/* Window messages: a window that handles none of them. */
static HRESULT send_msg(obj *self, int32_t msg, int32_t wparam, int64_t lparam, int32_t *result)
{
    say("%s.SendMsg %d %d %lld", self->name, msg, wparam, (long long)lparam);
    *result = 0;
    return S_OK;
}

static HRESULT post_msg(obj *self, int32_t msg, int32_t wparam, int64_t lparam, int32_t *result)
{
    say("%s.PostMsg %d %d %lld", self->name, msg, wparam, (long long)lparam);
    *result = 1;
    return S_OK;
}

/* The application: playback, items, timers, settings and player actions. */
static HRESULT set_status(const char *member, int to)
{
    say("Application.%s", member);
    status = to;
    fire(CHANGED_STATUS);
    return S_OK;
}

static HRESULT app_play(obj *self) { return set_status("Play", PLAYING); }
static HRESULT app_stop(obj *self) { return set_status("StopPlayback", STOPPED); }
static HRESULT app_pause(obj *self) { return set_status("Pause", status == PLAYING ? PAUSED : status == PAUSED ? PLAYING : status); }

static HRESULT app_previous(obj *self)
{
    say("Application.Previous");
    if (current > 0)
        current--;
    fire(CHANGED_TRACK);
    return S_OK;
}

static HRESULT app_skip(obj *self)
{
    say("Application.Skip");
    if (current + 1 < playlist.n) {
        current++;
        fire(CHANGED_TRACK);
    } else {
        fire(PLAYBACK_EOF);
    }
    return S_OK;
}

static HRESULT app_loaditem(obj *self, BSTR *name, obj **result)
{
    char *file = utf8(*name);
    say("Application.LoadItem %s", file);
    if (!*file) {
        free(file);
        return E_INVALIDARG;
    }
    *result = item_for(file);
    free(file);
    return S_OK;
}

static HRESULT app_settimeout(obj *self, int32_t timeout, void *callback, int32_t *id)
{
    *id = ++last_timer;
    say("Application.SetTimeout %d", timeout);
    if (callback)
        com_addref(callback);
    list_insert(&timers, timers.n, *id, callback);
    return S_OK;
}

static HRESULT app_canceltimer(obj *self, int32_t id)
{
    say("Application.CancelTimer %d", id);
    return list_drop(&timers, id) < 0 ? E_INVALIDARG : S_OK;
}

static HRESULT app_inidirectory(obj *self, BSTR *result)
{
    char *dir = getcwd(NULL, 0);
    say("Application.GetIniDirectory");
    *result = bstr(dir);
    free(dir);
    return S_OK;
}

static HRESULT app_inifile(obj *self, BSTR *result)
{
    char *dir = getcwd(NULL, 0), *file = malloc(strlen(dir) + sizeof("/player.ini"));
    say("Application.GetIniFile");
    *result = bstr(strcat(strcpy(file, dir), "/player.ini"));
    free(dir);
    free(file);
    return S_OK;
}

static HRESULT app_execvis(obj *self, BSTR dll)
{
    char *s = utf8(dll);
    say("Application.ExecVisPlugin %s", s);
    free(s);
    return S_OK;
}

static HRESULT app_version(obj *self, int32_t *result)
{
    say("Application.GetWaVersion");
    *result = VERSION;
    return S_OK;
}

static HRESULT app_sendto(obj *self, VARIANT *result)
{
    list none = {0};
    say("Application.GetSendToItems");
    return array_of(&none, result);
}

static HRESULT app_runscript(obj *self, BSTR script, BSTR arguments)
{
    char *s = utf8(script), *a = utf8(arguments);
    say("Application.RunScript %s %s", s, a);
    free(s);
    free(a);
    return S_OK;
}

LOGGED(app_sayhi, "SayHi")
LOGGED(app_restart, "RestartWinamp")
LOGGED(app_notification, "ShowNotification")
LOGGED(app_updatetitle, "UpdateTitle")

static void *app_vtbl[] = {
    (void *)app_qi, (void *)addref, (void *)release, (void *)notimpl, (void *)notimpl, (void *)notimpl, (void *)notimpl,
    (void *)app_sayhi, (void *)app_play, (void *)app_stop, (void *)app_pause, (void *)app_previous, (void *)app_skip,
    (void *)app_loaditem, (void *)app_settimeout, (void *)app_canceltimer, (void *)app_inifile, (void *)app_inidirectory,
    (void *)app_execvis, (void *)app_restart, (void *)app_notification, (void *)app_version, (void *)app_sendto,
    (void *)app_runscript, (void *)app_updatetitle, (void *)send_msg, (void *)post_msg};
static obj app = {app_vtbl, &IID_IApplication, "Application", 1, NULL};

/* The playlist, a view on the application's entries. */
static HRESULT playlist_enum(obj *self, void **out)
{
    say("Playlist.GetEnumerator");
    return enumerate(&playlist, out);
}

static HRESULT playlist_selection(obj *self, VARIANT *result)
{
    list selection = {0};
    say("Playlist.GetSelection");
    if (current < playlist.n)
        list_insert(&selection, 0, 0, playlist.e[current].p);
    array_of(&selection, result);
    free(selection.e);
    return S_OK;
}

static HRESULT playlist_clear(obj *self)
{
    say("Playlist.Clear");
    playlist.n = current = 0;
    return S_OK;
}

static HRESULT playlist_delete(obj *self, int32_t index)
{
    say("Playlist.DeleteIndex %d", index);
    if (index < 0 || index >= playlist.n)
        return E_INVALIDARG;
    list_remove(&playlist, index);
    return S_OK;
}

static HRESULT playlist_swap(obj *self, int32_t from, int32_t to)
{
    say("Playlist.SwapIndex %d %d", from, to);
    if (from < 0 || from >= playlist.n || to < 0 || to >= playlist.n)
        return E_INVALIDARG;
    entry e = playlist.e[from];
    playlist.e[from] = playlist.e[to];
    playlist.e[to] = e;
    return S_OK;
}

LOGGED(playlist_flush, "FlushCache")
static void *playlist_vtbl[] = {IDISPATCH, (void *)playlist_enum, (void *)playlist_selection, (void *)playlist_clear,
    (void *)playlist_delete, (void *)playlist_swap, (void *)playlist_flush, (void *)send_msg, (void *)post_msg};
static obj playlist_view = {playlist_vtbl, &IID_IPlaylist, "Playlist", 1, NULL};

/* The media library, every item that LoadItem or GetItem has made. */
static HRESULT library_query(obj *self, BSTR query, VARIANT *result)
{
    char *q = utf8(query);
    list found = {0};
    say("MediaLibrary.RunQueryArray %s", q);
    for (int i = 0; i < library.n; i++)
        if (strstr(((obj *)library.e[i].p)->file, q))
            list_insert(&found, found.n, 0, library.e[i].p);
    array_of(&found, result);
    free(found.e);
    free(q);
    return S_OK;
}

static HRESULT library_getitem(obj *self, BSTR name, obj **result)
{
    char *file = utf8(name);
    say("MediaLibrary.GetItem %s", file);
    *result = item_for(file);
    free(file);
    return S_OK;
}

static HRESULT library_enum(obj *self, void **out)
{
    say("MediaLibrary.GetEnumerator");
    return enumerate(&library, out);
}

static void *library_vtbl[] = {IDISPATCH, (void *)library_query, (void *)library_getitem, (void *)library_enum,
    (void *)send_msg, (void *)post_msg};
static obj library_view = {library_vtbl, &IID_IMediaLibrary, "MediaLibrary", 1, NULL};

/* The script site: keeps the event object, which Mono lets no one call through IDispatch. */
static HRESULT site_attach(obj *self, void *events, BSTR prefix)
{
    char *p = utf8(prefix);
    say("SiteManager.AttachEvents %s", p);
    if (events)
        com_addref(events);
    site_events = events;
    free(p);
    return S_OK;
}

LOGGED(site_quit, "Quit")
static void *site_vtbl[] = {IDISPATCH, (void *)site_attach, (void *)site_quit};
static obj site = {site_vtbl, &IID_ISiteManager, "SiteManager", 1, NULL};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, unsigned context, const GUID *iid, void **out)
{
    obj *made;
    if (!memcmp(clsid, &CLSID_Application, sizeof(GUID)))
        made = &app;
    else if (!memcmp(clsid, &CLSID_Playlist, sizeof(GUID)))
        made = &playlist_view;
    else if (!memcmp(clsid, &CLSID_MediaLibrary, sizeof(GUID)))
        made = &library_view;
    else if (!memcmp(clsid, &CLSID_SiteManager, sizeof(GUID)))
        made = &site;
    else if (!memcmp(clsid, &CLSID_MediaItem, sizeof(GUID)))
        made = new_item("");
    else
        return CLASS_E_CLASSNOTAVAILABLE;
    return ((query)made->vtbl[0])(made, iid, out);
}
