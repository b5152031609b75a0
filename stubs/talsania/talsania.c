/* Stand-in for the native transfer library "talsania.dll" (its paprika_* C API), which is not
 * served. Written only from how BrileTor calls it: src/Paprika/paprika.cs (DllImports and enums
 * fix the ABI), src/TalsaNiaSDK, src/BrileTor/TalsaNiaTask.cs and ThisAddIn.MailUploadCallback.
 * It does the service's work locally: an upload copies its files in chunks into <store>/<key>/
 * (store: $TALSANIA_STORE, default $HOME/.talsania-store), the link is a file:// URL of that
 * folder, the expiry now + 7 days; $TALSANIA_CHUNK_DELAY_MS (default 5) pauses after each 64 KiB
 * chunk. Callbacks come from the task's own thread. ERROR and FINISHED are terminal: exactly one
 * of them ends every started task (the C# wrapper frees its userptr on either).
 * Build: gcc -shared -fPIC -O2 -o libtalsania.so talsania.c -lpthread */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/random.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef uint16_t u16; /* UTF-16 code unit (C# CharSet.Unicode) */

/* PaprikaState / PaprikaDetailedState / PaprikaValue numbers used here (paprika.cs). */
enum { ST_FINISHED = 1, ST_ERROR = 2, ST_PREPARING = 3, ST_TRANSFERRING = 4 };
enum { D_SUCCESS = 1, D_CANCEL = 2, D_WRONG_API_KEY = 4, D_SERVER_NETWORK = 6, D_REQUIRED_LOGIN = 7,
       D_UPDATED_DEVICE_ID = 9, D_UPDATED_KEY = 12, D_TRANSFERRING_ACTIVE = 17,
       D_NO_EXIST_FILE = 27, D_NO_DOWNLOAD_PATH = 28, D_NO_EXIST_KEY = 30 };
enum { V_KEY = 0, V_FILE_STATE = 1, V_LINK_URL = 3, V_EXPIRES = 4 };
#define CHUNK (64 * 1024)
#define EXPIRY_SECONDS (7 * 24 * 3600)
#define NOPTIONS 16

typedef void (*listener_fn)(int state, int detailed, void *param, void *userptr); /* PaprikaListener */
typedef struct { u16 *name, *fullPath; uint64_t size, sent; } file_state; /* PaprikaTransferFileState */
typedef struct { uint32_t number; file_state *fileState; } all_state;      /* PaprikaAllTransferFileState */
typedef struct { char *id, *pw; int fresh; } auth_t;
typedef struct { void *value[NOPTIONS]; } option_t; /* caller-owned pointers, never dereferenced */

typedef struct {
    int download;
    uint32_t n;
    char **src;                 /* UTF-8 source paths */
    file_state *fs;             /* per file: name, full path (upload: exactly as passed in), size, sent */
    all_state all;
    u16 *given_key;             /* _by_key and download */
    char *dest;                 /* download folder */
    auth_t *auth; option_t *option;
    listener_fn fn; void *userptr;
    pthread_t thread; pthread_mutex_t join_lock;
    int started, joined, running, cancel, newdev, have_key, close_pending;
    u16 *key; char *url; long long expires; /* written once, then published by have_key */
} task_t;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static char *g_apikey, *g_appname, *g_appversion;
static const u16 EMPTY16[1];

#define CANCELLED(t) __atomic_load_n(&(t)->cancel, __ATOMIC_ACQUIRE)

static void set_global(char **dst, const char *s)
{ pthread_mutex_lock(&g_lock); free(*dst); *dst = s ? strdup(s) : NULL; pthread_mutex_unlock(&g_lock); }

static void rnd(void *buf, size_t n)
{
    if (getrandom(buf, n, 0) != (ssize_t)n)
        for (size_t i = 0; i < n; i++) ((unsigned char *)buf)[i] = (unsigned char)(rand() ^ time(NULL));
}

static size_t u16len(const u16 *s) { size_t n = 0; while (s[n]) n++; return n; }
static u16 *u16dup(const u16 *s) { size_t n = (u16len(s) + 1) * sizeof(u16); return memcpy(malloc(n), s, n); }
static const char *base_name(const char *p) { const char *b = strrchr(p, '/'); return b ? b + 1 : p; }
static char *join(const char *a, const char *b) { char *s; return asprintf(&s, "%s/%s", a, b) < 0 ? NULL : s; }
static void emit(task_t *t, int state, int detailed, void *param) { if (t->fn) t->fn(state, detailed, param, t->userptr); }

static char *to_utf8(const u16 *s)
{
    char *o = malloc(u16len(s) * 3 + 1), *p = o;
    for (; *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        else if (c >= 0xD800 && c < 0xE000) c = 0xFFFD;
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | (c >> 6 & 63)); *p++ = (char)(0x80 | (c & 63)); }
        else { *p++ = (char)(0xF0 | c >> 18); *p++ = (char)(0x80 | (c >> 12 & 63)); *p++ = (char)(0x80 | (c >> 6 & 63)); *p++ = (char)(0x80 | (c & 63)); }
    }
    *p = 0;
    return o;
}
static u16 *to_utf16(const char *s)
{
    const unsigned char *p = (const unsigned char *)s;
    u16 *o = malloc((strlen(s) + 1) * sizeof(u16)), *q = o;
    while (*p) {
        uint32_t c = *p++;
        int k = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (k) c &= 0x3Fu >> k;
        while (k-- > 0 && (*p & 0xC0) == 0x80) c = c << 6 | (*p++ & 63);
        if (c >= 0x10000) { c -= 0x10000; *q++ = (u16)(0xD800 | c >> 10); *q++ = (u16)(0xDC00 | (c & 0x3FF)); }
        else *q++ = (u16)c;
    }
    *q = 0;
    return o;
}
static char *hex(const char *prefix, int n)
{
    unsigned char b[32];
    rnd(b, (size_t)n);
    char *s = malloc(strlen(prefix) + 2 * (size_t)n + 1), *p = s + sprintf(s, "%s", prefix);
    for (int i = 0; i < n; i++) p += sprintf(p, "%02x", b[i]);
    return s;
}

static char *store_dir(void)
{
    const char *e = getenv("TALSANIA_STORE"), *h = getenv("HOME");
    char *s;
    return e && *e ? strdup(e) : asprintf(&s, "%s/.talsania-store", h && *h ? h : "/tmp") < 0 ? NULL : s;
}

static int mkdirs(const char *path)
{
    struct stat st;
    if (!*path) return 0;
    char *p = strdup(path);
    int ok = 1;
    for (char *c = p + 1; ok && *c; c++)
        if (*c == '/') { *c = 0; ok = !mkdir(p, 0755) || errno == EEXIST; *c = '/'; }
    ok = ok && (!mkdir(p, 0755) || errno == EEXIST) && !stat(p, &st) && S_ISDIR(st.st_mode);
    free(p);
    return ok;
}

static char *file_url(const char *dir) /* absolute, percent-encoded */
{
    char cwd[4096] = "", *full, *o, *q;
    if (dir[0] != '/' && !getcwd(cwd, sizeof cwd)) cwd[0] = 0;
    if (asprintf(&full, "%s%s%s", cwd, *cwd ? "/" : "", dir) < 0) return NULL;
    q = o = malloc(strlen(full) * 3 + 8);
    q += sprintf(q, "file://");
    for (const unsigned char *p = (const unsigned char *)full; *p; p++)
        if ((*p >= 'a' && *p <= 'z') || (*p >= 'A' && *p <= 'Z') || (*p >= '0' && *p <= '9') || strchr("/-._~", *p)) *q++ = (char)*p;
        else q += sprintf(q, "%%%02X", *p);
    *q = 0;
    free(full);
    return o;
}

static void chunk_delay(void)
{
    const char *e = getenv("TALSANIA_CHUNK_DELAY_MS");
    long ms = e && *e ? atol(e) : 5;
    struct timespec ts = { ms / 1000, ms % 1000 * 1000000L };
    if (ms > 0) nanosleep(&ts, NULL);
}

/* Copies file i to dst in chunks with a TRANSFERRING callback per chunk; 0 or a detailed error. */
static int copy_file(task_t *t, uint32_t i, const char *dst, int dst_err)
{
    file_state *f = &t->fs[i];
    int in = open(t->src[i], O_RDONLY), out, err = 0;
    ssize_t r = 0, w;
    if (in < 0) return D_NO_EXIST_FILE;
    if ((out = open(dst, O_WRONLY | O_CREAT | O_TRUNC, 0644)) < 0) { close(in); return dst_err; }
    char *buf = malloc(CHUNK);
    f->sent = 0;
    emit(t, ST_TRANSFERRING, D_TRANSFERRING_ACTIVE, f);
    while (!err && !CANCELLED(t) && (r = read(in, buf, CHUNK)) > 0) {
        for (ssize_t o = 0; !err && o < r; o += w)
            if ((w = write(out, buf + o, (size_t)(r - o))) <= 0) err = dst_err;
        if (err) break;
        f->sent += (uint64_t)r;
        emit(t, ST_TRANSFERRING, D_TRANSFERRING_ACTIVE, f);
        chunk_delay();
    }
    if (!err && r < 0) err = D_NO_EXIST_FILE;
    if (close(out) && !err) err = dst_err;
    close(in), free(buf);
    return err;
}

/* Download: the task's files are the regular files in <store>/<key>/. */
static int list_stored(task_t *t, const char *dir)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    struct stat st;
    if (!d) return 0;
    while ((e = readdir(d))) {
        char *p = join(dir, e->d_name), *q;
        if (e->d_name[0] == '.' || stat(p, &st) || !S_ISREG(st.st_mode)) { free(p); continue; }
        t->src = realloc(t->src, (t->n + 1) * sizeof *t->src);
        t->fs = realloc(t->fs, (t->n + 1) * sizeof *t->fs);
        q = join(t->dest, e->d_name);
        t->src[t->n] = p;
        t->fs[t->n++] = (file_state){ to_utf16(e->d_name), to_utf16(q), (uint64_t)st.st_size, 0 };
        free(q);
    }
    closedir(d);
    t->all = (all_state){ t->n, t->fs };
    return 1;
}

static void free_task(task_t *t)
{
    for (uint32_t i = 0; i < t->n; i++) { free(t->src[i]); free(t->fs[i].name); free(t->fs[i].fullPath); }
    free(t->src); free(t->fs); free(t->given_key); free(t->dest); free(t->key); free(t->url);
    pthread_mutex_destroy(&t->join_lock);
    free(t);
}

static void *run(void *arg)
{
    task_t *t = arg;
    int err = 0;
    char *store = store_dir(), *k8 = NULL, *dir = NULL;

    pthread_mutex_lock(&g_lock);
    if (!g_apikey || !*g_apikey) err = D_WRONG_API_KEY;
    pthread_mutex_unlock(&g_lock);
    if (!err && !t->auth) err = D_REQUIRED_LOGIN;
    if (!err && !CANCELLED(t) && t->newdev) emit(t, ST_PREPARING, D_UPDATED_DEVICE_ID, NULL);

    if (!err && !CANCELLED(t)) { /* the key: given (kept) or a new 6-digit one not yet in the store */
        struct stat st;
        u16 *key = NULL;
        for (int tries = 0; !key || (!t->given_key && tries < 50 && !stat(dir, &st)); tries++) {
            free(key); free(k8); free(dir);
            if (t->given_key) key = u16dup(t->given_key);
            else { uint32_t r; char k[8]; rnd(&r, sizeof r); sprintf(k, "%06u", 100000 + r % 900000); key = to_utf16(k); }
            k8 = to_utf8(key);
            dir = join(store, k8);
        }
        if (!*k8 || strchr(k8, '/') || !strcmp(k8, ".") || !strcmp(k8, "..")) err = D_NO_EXIST_KEY;
        else if (t->download && !list_stored(t, dir)) err = D_NO_EXIST_KEY;
        if (err) free(key);
        else {
            t->key = key;
            t->url = t->download ? NULL : file_url(dir);
            t->expires = (long long)time(NULL) + EXPIRY_SECONDS;
            __atomic_store_n(&t->have_key, 1, __ATOMIC_RELEASE);
            emit(t, ST_PREPARING, D_UPDATED_KEY, t->key);
        }
    }

    if (!err && !CANCELLED(t)) {
        for (uint32_t i = 0; !t->download && !err && i < t->n; i++) {
            struct stat st;
            if (stat(t->src[i], &st) || !S_ISREG(st.st_mode)) err = D_NO_EXIST_FILE;
            else t->fs[i].size = (uint64_t)st.st_size;
        }
        if (!err && !mkdirs(t->download ? t->dest : dir)) err = t->download ? D_NO_DOWNLOAD_PATH : D_SERVER_NETWORK;
        for (uint32_t i = 0; !err && i < t->n && !CANCELLED(t); i++) {
            char *dst = join(t->download ? t->dest : dir, base_name(t->src[i]));
            err = copy_file(t, i, dst, t->download ? D_NO_DOWNLOAD_PATH : D_SERVER_NETWORK);
            free(dst);
        }
    }

    free(store); free(k8); free(dir);
    if (CANCELLED(t)) emit(t, ST_FINISHED, D_CANCEL, NULL);
    else if (err) emit(t, ST_ERROR, err, NULL);
    else emit(t, ST_FINISHED, D_SUCCESS, NULL);
    __atomic_store_n(&t->running, 0, __ATOMIC_RELEASE);
    if (t->close_pending) free_task(t); /* closed from its own callback: thread was detached */
    return NULL;
}

static task_t *new_task(const u16 *const *files, uint32_t n, const u16 *key)
{
    task_t *t = calloc(1, sizeof *t);
    pthread_mutex_init(&t->join_lock, NULL);
    t->n = files ? n : 0;
    t->src = calloc(t->n + 1, sizeof *t->src);
    t->fs = calloc(t->n + 1, sizeof *t->fs);
    for (uint32_t i = 0; i < t->n; i++) {
        const u16 *f = files[i] ? files[i] : EMPTY16, *b = f + u16len(f);
        while (b > f && b[-1] != '/') b--;
        t->fs[i] = (file_state){ u16dup(b), u16dup(f), 0, 0 };
        t->src[i] = to_utf8(f);
    }
    t->all = (all_state){ t->n, t->fs };
    if (key && *key) t->given_key = u16dup(key);
    return t;
}

/* ---- exported API (cdecl) ---- */

void paprika_set_apikey(const char *key) { set_global(&g_apikey, key); }
void paprika_local_set_appinfo(const char *appName, const char *appVersion)
{ set_global(&g_appname, appName); set_global(&g_appversion, appVersion); }

void *paprika_auth_create(void)
{
    auth_t *a = malloc(sizeof *a); /* new device: the first task started with it reports UPDATED_DEVICE_ID */
    *a = (auth_t){ hex("dev-", 8), hex("", 16), 1 };
    return a;
}

void *paprika_auth_create_with_deviceid(const char *id, const char *password)
{
    auth_t *a = malloc(sizeof *a);
    *a = (auth_t){ strdup(id ? id : ""), strdup(password ? password : ""), 0 };
    return a;
}

void *paprika_auth_close(auth_t *a) { if (a) { free(a->id); free(a->pw); free(a); } return NULL; }
const char *paprika_auth_get_device_id(auth_t *a) { return a ? a->id : NULL; }
const char *paprika_auth_get_device_password(auth_t *a) { return a ? a->pw : NULL; }

void *paprika_option_create(void) { return calloc(1, sizeof(option_t)); }
void paprika_option_close(option_t *o) { free(o); }
void paprika_option_set_value(option_t *o, int key, void *value) { if (o && key >= 0 && key < NOPTIONS) o->value[key] = value; }

/* files: an array of UTF-16 pointers, copied here; transferMode is ignored (always an upload). */
void *paprika_create_upload(const u16 *const *files, uint32_t fileNumber, int transferMode)
{ (void)transferMode; return new_task(files, fileNumber, NULL); }

/* Keeps the given key (same store folder); a NULL or empty key gets a new one. */
void *paprika_create_upload_by_key(const u16 *const *files, uint32_t fileNumber, const u16 *key, int transferMode)
{ (void)transferMode; return new_task(files, fileNumber, key); }

void *paprika_create_download(const u16 *key, const u16 *destDirPath)
{
    task_t *t = new_task(NULL, 0, key);
    t->download = 1;
    t->dest = to_utf8(destDirPath ? destDirPath : EMPTY16);
    if (!t->given_key) t->given_key = u16dup(EMPTY16); /* reported as NO_EXIST_KEY */
    return t;
}

void paprika_set_auth(task_t *t, auth_t *a) { if (t) t->auth = a; }
void paprika_set_option(task_t *t, option_t *o) { if (t) t->option = o; }
void paprika_set_listner(task_t *t, listener_fn fn, void *userptr) { if (t) { t->fn = fn; t->userptr = userptr; } }

void paprika_start(task_t *t)
{
    if (!t || t->started) return;
    if (t->auth && __atomic_exchange_n(&t->auth->fresh, 0, __ATOMIC_ACQ_REL)) t->newdev = 1;
    t->running = t->started = 1;
    if (pthread_create(&t->thread, NULL, run, t)) t->running = t->started = 0;
}

void paprika_cancel(task_t *t) { if (t) __atomic_store_n(&t->cancel, 1, __ATOMIC_RELEASE); }
int paprika_is_running(task_t *t) { return t && __atomic_load_n(&t->running, __ATOMIC_ACQUIRE); }

void paprika_wait(task_t *t)
{
    if (!t || !t->started || pthread_equal(t->thread, pthread_self())) return;
    pthread_mutex_lock(&t->join_lock);
    if (!t->joined) { pthread_join(t->thread, NULL); t->joined = 1; }
    pthread_mutex_unlock(&t->join_lock);
}

/* Closing a running task cancels it and waits; from its own callback it is freed when the thread ends. */
void paprika_close(task_t *t)
{
    if (!t) return;
    paprika_cancel(t);
    if (t->started && pthread_equal(t->thread, pthread_self())) { t->close_pending = 1; pthread_detach(t->thread); return; }
    paprika_wait(t);
    free_task(t);
}

/* Key: UTF-16; link: char*; expiry: unix seconds in the pointer itself; NULL until the key is set. */
int paprika_get_value(task_t *t, int value, void **param)
{
    int ready = t && __atomic_load_n(&t->have_key, __ATOMIC_ACQUIRE);
    if (!param) return 0;
    *param = NULL;
    if (value == V_KEY && ready) *param = t->key;
    else if (value == V_LINK_URL && ready) *param = t->url;
    else if (value == V_EXPIRES && ready) *param = (void *)(intptr_t)t->expires;
    else if (value == V_FILE_STATE && t && (ready || !t->download)) *param = &t->all;
    return *param != NULL;
}
