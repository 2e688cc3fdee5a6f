/* Stand-in for Tira2.dll, the driver of the Tira IR receiver/transmitter: the tira_* calls the
 * Tira plug-in makes, on this stand-in's own receiver state. The receiver answers on port
 * TIRA_STUB_PORT (default 2). It never touches a serial port: remote buttons come from
 * tira_stub_event / tira_stub_capture (for tests), or from lines written to the FIFO named by
 * TIRA_STUB_FIFO (an event string, or "capture" and hex bytes), read once tira_init has run. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <sys/stat.h>

typedef int (*tira_handler)(const char *event);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int initialised, started_port, capturing, fifo_started;
static tira_handler handler;
static unsigned char capture[512], *handed_out;
static int capture_size;
static unsigned char sent[1024];
static int sent_size, sent_repeat, sent_count, double_deletes;

static int receiver_port(void)
{
    const char *env = getenv("TIRA_STUB_PORT");
    return env && *env ? atoi(env) : 2;
}

/* A remote button decoded to an event string: passed to the handler while the receiver runs. */
int tira_stub_event(const char *event)
{
    pthread_mutex_lock(&lock);
    tira_handler h = started_port ? handler : NULL;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: event '%s'%s\n", event, h ? "" : " dropped (receiver not started)");
    return h ? (h(event), 1) : 0;
}

/* A remote button captured raw: kept for tira_get_captured_data while capturing. */
int tira_stub_capture(const unsigned char *data, int size)
{
    pthread_mutex_lock(&lock);
    int taken = capturing && size > 0;
    if (taken) {
        capture_size = size > (int)sizeof capture ? (int)sizeof capture : size;
        memcpy(capture, data, capture_size);
    }
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: capture of %d bytes %s\n", size, taken ? "taken" : "dropped (not capturing)");
    return taken;
}

/* Number of transmissions so far; the last one's bytes, size and repeat count. */
int tira_stub_transmissions(unsigned char *buf, int max, int *size, int *repeat)
{
    pthread_mutex_lock(&lock);
    int n = sent_size < max ? sent_size : max;
    memcpy(buf, sent, n < (int)sizeof sent ? n : (int)sizeof sent);
    *size = sent_size;
    *repeat = sent_repeat;
    int count = sent_count;
    pthread_mutex_unlock(&lock);
    return count;
}

static void *fifo_reader(void *path)
{
    char line[1100];
    for (;;) {
        FILE *f = fopen(path, "r");
        if (!f)
            return NULL;
        while (fgets(line, sizeof line, f)) {
            line[strcspn(line, "\r\n")] = 0;
            if (strncmp(line, "capture", 7) == 0) {
                unsigned char data[512];
                int n = 0, used;
                unsigned int b;
                for (char *p = line + 7; n < 512 && sscanf(p, "%x%n", &b, &used) == 1; p += used)
                    data[n++] = (unsigned char)b;
                tira_stub_capture(data, n);
            } else if (line[0])
                tira_stub_event(line);
        }
        fclose(f);
    }
}

int tira_init(void)
{
    pthread_mutex_lock(&lock);
    initialised = 1;
    const char *fifo = getenv("TIRA_STUB_FIFO");
    if (fifo && *fifo && !fifo_started) {
        pthread_t t;
        mkfifo(fifo, 0600);
        fifo_started = pthread_create(&t, NULL, fifo_reader, (void *)fifo) == 0;
    }
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: init\n");
    return 0;
}

int tira_set_handler(tira_handler cb)
{
    pthread_mutex_lock(&lock);
    handler = cb;
    pthread_mutex_unlock(&lock);
    return 0;
}

int tira_start(int port)
{
    pthread_mutex_lock(&lock);
    int found = initialised && port == receiver_port();
    started_port = found ? port : 0;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: start on port %d: %s\n", port, found ? "receiver found" : "no receiver");
    return found ? 0 : 1;
}

int tira_stop(void)
{
    pthread_mutex_lock(&lock);
    started_port = 0;
    capturing = 0;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: stop\n");
    return 0;
}

int tira_cleanup(void)
{
    tira_stop();
    pthread_mutex_lock(&lock);
    initialised = 0;
    handler = NULL;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: cleanup\n");
    return 0;
}

int tira_start_capture(void)
{
    pthread_mutex_lock(&lock);
    int ok = started_port != 0;
    capturing = ok;
    capture_size = 0;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: capture %s\n", ok ? "started" : "refused (receiver not started)");
    return ok ? 0 : 1;
}

int tira_cancel_capture(void)
{
    pthread_mutex_lock(&lock);
    capturing = 0;
    capture_size = 0;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: capture cancelled\n");
    return 0;
}

/* Hands out a copy of the capture (freed by tira_delete) and ends the capture; size 0 if none. */
int tira_get_captured_data(unsigned char **data, int *size)
{
    pthread_mutex_lock(&lock);
    *data = NULL;
    *size = 0;
    if (capture_size > 0) {
        free(handed_out);
        handed_out = malloc(capture_size);
        memcpy(handed_out, capture, capture_size);
        *data = handed_out;
        *size = capture_size;
        capture_size = 0;
        capturing = 0;
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

/* Frees the buffer last handed out. Any other pointer but NULL (one already freed) would be a
 * double free in the driver: it is left alone, printed and counted (tira_stub_double_deletes). */
int tira_delete(unsigned char *ptr)
{
    pthread_mutex_lock(&lock);
    if (ptr && ptr == handed_out) {
        free(handed_out);
        handed_out = NULL;
    } else if (ptr) {
        double_deletes++;
        fprintf(stderr, "Tira2: delete of a buffer not handed out (double free)\n");
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

int tira_stub_double_deletes(void)
{
    return double_deletes;
}

int tira_transmit(int repeat, int frequency, const unsigned char *data, int size)
{
    pthread_mutex_lock(&lock);
    int ok = started_port != 0 && size > 0;
    if (ok) {
        sent_size = size;
        memcpy(sent, data, size > (int)sizeof sent ? (int)sizeof sent : size);
        sent_repeat = repeat;
        sent_count++;
    }
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "Tira2: transmit %d bytes, repeat %d, frequency %d:", size, repeat, frequency);
    for (int i = 0; ok && i < sent_size; i++)
        fprintf(stderr, " %02X", data[i]);
    fprintf(stderr, ok ? "\n" : " refused (receiver not started)\n");
    return ok ? 0 : 1;
}
