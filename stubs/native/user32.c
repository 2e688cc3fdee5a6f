/* Stand-in for Windows' user32.dll: a table of windows, each with a window procedure, shared by
 * every process that loads it. It never acts on this machine: input and session calls are
 * recorded, printed to stderr and readable through the getters at the end.
 *
 * A window is registered with CreateWindowStub (this stand-in's own export). Its handle is
 * (pid << 8) | n. Each registered window has a file in USER32_STUB_DIR (default
 * /tmp/user32-stub-UID) naming its class and title; the owning process answers requests for its
 * windows on the Unix socket PID.sock in the same folder, so SendMessage, IsWindow, ShowWindow and
 * IsIconic reach windows of other processes. WM_COPYDATA's data is copied across. */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <dirent.h>
#include <pthread.h>
#include <signal.h>
#include <sys/mman.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>

typedef intptr_t (*WNDPROC)(void *hwnd, unsigned int msg, uintptr_t wParam, intptr_t lParam);

#define MAX_WINDOWS 255
#define WM_CLOSE 0x0010
#define WM_COPYDATA 0x004A
#define WM_SYSCOMMAND 0x0112
#define SC_SCREENSAVE 0xF140
#define SW_HIDE 0
#define SW_SHOWMINIMIZED 2
#define SW_MINIMIZE 6
#define SW_SHOWMINNOACTIVE 7
#define SW_FORCEMINIMIZE 11
#define SPI_GETSCREENSAVERRUNNING 0x0072
#define DESKTOP_HWND ((void *)(intptr_t)0x10010)

typedef struct {
    uintptr_t dwData;
    uint32_t cbData;
    void *lpData;
} COPYDATASTRUCT;

struct window {
    intptr_t hwnd;
    char cls[128];
    char name[128];
    WNDPROC proc;
    int visible;
    int iconic;
};

enum { OP_SEND = 1, OP_ISWINDOW, OP_SHOW, OP_ISVISIBLE, OP_ISICONIC };

struct request {
    int op;
    intptr_t hwnd;
    unsigned int msg;
    uintptr_t wParam;
    intptr_t lParam;
    uintptr_t dwData;
    uint32_t cbData;
};

static struct window windows[MAX_WINDOWS];
static int window_count;
static int next_index = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int listener_started;
static int screen_saver_running;

static const char *stub_dir(void)
{
    static char dir[256];
    if (!dir[0]) {
        const char *env = getenv("USER32_STUB_DIR");
        if (env && *env)
            snprintf(dir, sizeof dir, "%s", env);
        else
            snprintf(dir, sizeof dir, "/tmp/user32-stub-%d", (int)getuid());
        mkdir(dir, 0777);
    }
    return dir;
}

static void socket_path(int pid, struct sockaddr_un *addr)
{
    memset(addr, 0, sizeof *addr);
    addr->sun_family = AF_UNIX;
    snprintf(addr->sun_path, sizeof addr->sun_path, "%s/%d.sock", stub_dir(), pid);
}

static struct window *find_local(intptr_t hwnd)
{
    for (int i = 0; i < window_count; i++)
        if (windows[i].hwnd == hwnd)
            return &windows[i];
    return NULL;
}

static int read_all(int fd, void *buf, size_t len)
{
    char *p = buf;
    while (len > 0) {
        ssize_t n = read(fd, p, len);
        if (n <= 0)
            return -1;
        p += n;
        len -= n;
    }
    return 0;
}

static int write_all(int fd, const void *buf, size_t len)
{
    const char *p = buf;
    while (len > 0) {
        ssize_t n = write(fd, p, len);
        if (n <= 0)
            return -1;
        p += n;
        len -= n;
    }
    return 0;
}

static intptr_t local_request(struct request *rq, void *data);

static void *serve_connection(void *arg)
{
    int fd = (int)(intptr_t)arg;
    struct request rq;
    if (read_all(fd, &rq, sizeof rq) == 0) {
        void *data = NULL;
        if (rq.cbData > 0) {
            data = malloc(rq.cbData);
            if (read_all(fd, data, rq.cbData) != 0) {
                free(data);
                close(fd);
                return NULL;
            }
        }
        intptr_t result = local_request(&rq, data);
        write_all(fd, &result, sizeof result);
        free(data);
    }
    close(fd);
    return NULL;
}

/* Each request is answered on a thread of its own, so a window procedure that sends a message
 * back to the caller's process does not block this listener. */
static void *listener(void *arg)
{
    int server = (int)(intptr_t)arg;
    for (;;) {
        int fd = accept(server, NULL, NULL);
        if (fd < 0)
            continue;
        pthread_t t;
        pthread_create(&t, NULL, serve_connection, (void *)(intptr_t)fd);
        pthread_detach(t);
    }
    return NULL;
}

static void start_listener(void)
{
    struct sockaddr_un addr;
    int server = socket(AF_UNIX, SOCK_STREAM, 0);
    socket_path(getpid(), &addr);
    unlink(addr.sun_path);
    if (bind(server, (struct sockaddr *)&addr, sizeof addr) != 0 || listen(server, 16) != 0) {
        fprintf(stderr, "user32: cannot listen on %s\n", addr.sun_path);
        close(server);
        return;
    }
    pthread_t t;
    pthread_create(&t, NULL, listener, (void *)(intptr_t)server);
    pthread_detach(t);
    listener_started = 1;
}

static void window_file(intptr_t hwnd, char *path, size_t len)
{
    snprintf(path, len, "%s/%lx.wnd", stub_dir(), (long)hwnd);
}

void *CreateWindowStub(const char *className, const char *windowName, WNDPROC proc)
{
    pthread_mutex_lock(&lock);
    if (window_count >= MAX_WINDOWS || next_index > 255) {
        pthread_mutex_unlock(&lock);
        return NULL;
    }
    if (!listener_started)
        start_listener();
    struct window *w = &windows[window_count++];
    memset(w, 0, sizeof *w);
    w->hwnd = ((intptr_t)getpid() << 8) | next_index++;
    snprintf(w->cls, sizeof w->cls, "%s", className ? className : "");
    snprintf(w->name, sizeof w->name, "%s", windowName ? windowName : "");
    w->proc = proc;
    w->visible = 1;
    char path[300];
    window_file(w->hwnd, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (f) {
        fprintf(f, "%d\n%s\n%s\n", (int)getpid(), w->cls, w->name);
        fclose(f);
    }
    intptr_t hwnd = w->hwnd;
    pthread_mutex_unlock(&lock);
    return (void *)hwnd;
}

int DestroyWindow(void *hwnd)
{
    pthread_mutex_lock(&lock);
    struct window *w = find_local((intptr_t)hwnd);
    if (w) {
        char path[300];
        window_file(w->hwnd, path, sizeof path);
        unlink(path);
        *w = windows[--window_count];
    }
    pthread_mutex_unlock(&lock);
    return w != NULL;
}

static int matches(const char *cls, const char *name, const char *wcls, const char *wname)
{
    return (!cls || strcasecmp(cls, wcls) == 0) && (!name || strcasecmp(name, wname) == 0);
}

static int process_alive(int pid)
{
    return kill(pid, 0) == 0;
}

/* Reads a window file; a file whose process has gone is removed, with its socket. */
static int read_window_file(const char *path, int *pid, char *cls, char *name)
{
    FILE *f = fopen(path, "r");
    if (!f)
        return 0;
    int ok = fscanf(f, "%d\n", pid) == 1 && fgets(cls, 128, f) && fgets(name, 128, f);
    fclose(f);
    if (!ok)
        return 0;
    cls[strcspn(cls, "\n")] = 0;
    name[strcspn(name, "\n")] = 0;
    if (!process_alive(*pid)) {
        struct sockaddr_un addr;
        socket_path(*pid, &addr);
        unlink(addr.sun_path);
        unlink(path);
        return 0;
    }
    return 1;
}

/* This process's windows first, then those of other processes. */
void *FindWindowA(const char *className, const char *windowName)
{
    intptr_t found = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < window_count && !found; i++)
        if (matches(className, windowName, windows[i].cls, windows[i].name))
            found = windows[i].hwnd;
    pthread_mutex_unlock(&lock);
    if (found)
        return (void *)found;
    DIR *d = opendir(stub_dir());
    if (!d)
        return NULL;
    struct dirent *e;
    while (!found && (e = readdir(d))) {
        if (!strstr(e->d_name, ".wnd"))
            continue;
        char path[600], cls[128], name[128];
        int pid;
        snprintf(path, sizeof path, "%s/%s", stub_dir(), e->d_name);
        if (read_window_file(path, &pid, cls, name) && pid != getpid() && matches(className, windowName, cls, name))
            found = (intptr_t)strtol(e->d_name, NULL, 16);
    }
    closedir(d);
    return (void *)found;
}

void *FindWindow(const char *className, const char *windowName)
{
    return FindWindowA(className, windowName);
}

static intptr_t remote_request(struct request *rq, const void *data)
{
    char path[300], cls[128], name[128];
    int pid;
    window_file(rq->hwnd, path, sizeof path);
    if (!read_window_file(path, &pid, cls, name))
        return 0;
    struct sockaddr_un addr;
    socket_path(pid, &addr);
    int fd = socket(AF_UNIX, SOCK_STREAM, 0);
    intptr_t result = 0;
    if (connect(fd, (struct sockaddr *)&addr, sizeof addr) == 0 &&
        write_all(fd, rq, sizeof *rq) == 0 && (rq->cbData == 0 || write_all(fd, data, rq->cbData) == 0))
        read_all(fd, &result, sizeof result);
    close(fd);
    return result;
}

static intptr_t local_request(struct request *rq, void *data)
{
    pthread_mutex_lock(&lock);
    struct window *w = find_local(rq->hwnd);
    struct window copy;
    if (w)
        copy = *w;
    intptr_t result = 0;
    if (w && rq->op == OP_SHOW) {
        int cmd = (int)rq->wParam;
        result = w->visible;
        w->visible = cmd != SW_HIDE;
        w->iconic = cmd == SW_MINIMIZE || cmd == SW_SHOWMINIMIZED || cmd == SW_SHOWMINNOACTIVE || cmd == SW_FORCEMINIMIZE;
        fprintf(stderr, "user32: window '%s' %s\n", w->cls,
                !w->visible ? "hidden" : w->iconic ? "minimised" : "shown");
    } else if (w && rq->op == OP_ISWINDOW)
        result = 1;
    else if (w && rq->op == OP_ISVISIBLE)
        result = w->visible;
    else if (w && rq->op == OP_ISICONIC)
        result = w->iconic;
    pthread_mutex_unlock(&lock);
    if (w && rq->op == OP_SEND && copy.proc) {
        if (rq->msg == WM_COPYDATA && data) {
            COPYDATASTRUCT cds = { rq->dwData, rq->cbData, data };
            result = copy.proc((void *)rq->hwnd, rq->msg, rq->wParam, (intptr_t)&cds);
        } else
            result = copy.proc((void *)rq->hwnd, rq->msg, rq->wParam, rq->lParam);
    }
    return result;
}

static intptr_t request(int op, void *hwnd, unsigned int msg, uintptr_t wParam, intptr_t lParam)
{
    struct request rq = { op, (intptr_t)hwnd, msg, wParam, lParam, 0, 0 };
    const void *data = NULL;
    if (op == OP_SEND && msg == WM_COPYDATA && lParam) {
        const COPYDATASTRUCT *cds = (const COPYDATASTRUCT *)lParam;
        rq.dwData = cds->dwData;
        rq.cbData = cds->cbData;
        data = cds->lpData;
    }
    pthread_mutex_lock(&lock);
    int local = find_local((intptr_t)hwnd) != NULL;
    pthread_mutex_unlock(&lock);
    if (local)
        return local_request(&rq, NULL); /* WM_COPYDATA's data is already in this process */
    if ((intptr_t)hwnd >> 8 == 0 || ((intptr_t)hwnd >> 8) == getpid())
        return 0;
    return remote_request(&rq, data);
}

intptr_t SendMessageA(void *hwnd, unsigned int msg, uintptr_t wParam, intptr_t lParam)
{
    if (hwnd == DESKTOP_HWND) {
        if (msg == WM_SYSCOMMAND && (wParam & 0xFFF0) == SC_SCREENSAVE) {
            screen_saver_running = 1;
            fprintf(stderr, "user32: screen saver started\n");
        }
        return 0;
    }
    return request(OP_SEND, hwnd, msg, wParam, lParam);
}

intptr_t SendMessage(void *hwnd, unsigned int msg, uintptr_t wParam, intptr_t lParam)
{
    return SendMessageA(hwnd, msg, wParam, lParam);
}

int IsWindow(void *hwnd)
{
    return hwnd == DESKTOP_HWND || request(OP_ISWINDOW, hwnd, 0, 0, 0) != 0;
}

int IsWindowVisible(void *hwnd)
{
    return request(OP_ISVISIBLE, hwnd, 0, 0, 0) != 0;
}

int IsIconic(void *hwnd)
{
    return request(OP_ISICONIC, hwnd, 0, 0, 0) != 0;
}

int ShowWindow(void *hwnd, int nCmdShow)
{
    return request(OP_SHOW, hwnd, 0, (uintptr_t)nCmdShow, 0) != 0;
}

void *GetDesktopWindow(void)
{
    return DESKTOP_HWND;
}

/* Memory below 4 GiB, for an answer whose address the caller keeps in 32 bits. */
void *AllocLowMemory(size_t size)
{
    for (uintptr_t addr = 0x20000000; addr < 0xF0000000; addr += 0x100000) {
        void *p = mmap((void *)addr, size, PROT_READ | PROT_WRITE,
                       MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p != MAP_FAILED)
            return p;
    }
    return NULL;
}

/* Input and session calls: recorded and printed, never passed on. */
#define MAX_MOUSE_EVENTS 1024
static struct { unsigned int flags; int x, y; } mouse_events[MAX_MOUSE_EVENTS];
static int mouse_event_count;
static unsigned int last_exit_flags;
static int exit_count;

void mouse_event(unsigned int dwFlags, unsigned int dx, unsigned int dy, unsigned int dwData, uintptr_t dwExtraInfo)
{
    pthread_mutex_lock(&lock);
    if (mouse_event_count < MAX_MOUSE_EVENTS) {
        mouse_events[mouse_event_count].flags = dwFlags;
        mouse_events[mouse_event_count].x = (int)dx;
        mouse_events[mouse_event_count].y = (int)dy;
    }
    mouse_event_count++;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "user32: mouse_event flags=0x%x at (%d,%d)\n", dwFlags, (int)dx, (int)dy);
    if (screen_saver_running) {
        screen_saver_running = 0;
        fprintf(stderr, "user32: screen saver ended by mouse input\n");
    }
}

int ExitWindowsEx(unsigned int uFlags, unsigned int dwReason)
{
    last_exit_flags = uFlags;
    exit_count++;
    fprintf(stderr, "user32: ExitWindowsEx flags=0x%x (%s), not acted on\n", uFlags,
            (uFlags & 0xF) == 0 ? "log off" : (uFlags & 0x8) ? "power off" : (uFlags & 0x2) ? "reboot" : "shutdown");
    return 1;
}

int SystemParametersInfoA(unsigned int uiAction, unsigned int uiParam, void *pvParam, unsigned int fWinIni)
{
    if (uiAction == SPI_GETSCREENSAVERRUNNING && pvParam) {
        *(int *)pvParam = screen_saver_running;
        return 1;
    }
    return 0;
}

int SystemParametersInfo(unsigned int uiAction, unsigned int uiParam, void *pvParam, unsigned int fWinIni)
{
    return SystemParametersInfoA(uiAction, uiParam, pvParam, fWinIni);
}

int SystemParametersInfoW(unsigned int uiAction, unsigned int uiParam, void *pvParam, unsigned int fWinIni)
{
    return SystemParametersInfoA(uiAction, uiParam, pvParam, fWinIni);
}

/* Getters for tests. */
int GetMouseEventCount(void)
{
    return mouse_event_count;
}

int GetMouseEvent(int index, unsigned int *flags, int *x, int *y)
{
    if (index < 0 || index >= mouse_event_count || index >= MAX_MOUSE_EVENTS)
        return 0;
    *flags = mouse_events[index].flags;
    *x = mouse_events[index].x;
    *y = mouse_events[index].y;
    return 1;
}

int GetExitWindowsCount(void)
{
    return exit_count;
}

unsigned int GetLastExitWindowsFlags(void)
{
    return last_exit_flags;
}
