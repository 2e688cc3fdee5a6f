/* Stand-in for the USB-UIRT IR transceiver's driver (uuirtdrv.dll): one device kept in this
 * process's memory, never a real one. It is unplugged while UUIRT_STUB_UNPLUGGED is 1 (read at
 * each UUIRTOpen). Received and learned codes come from UUIRTStubReceive and UUIRTStubLearn or,
 * for a try, from lines of the FIFO named by UUIRT_STUB_FIFO: a line is a received code,
 * "learn CODE" completes a pending learn. Each action prints one line to stderr; the getters at
 * the end read the state back. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <pthread.h>
#include <sys/stat.h>

#define INVALID_HANDLE ((void *)(intptr_t)-1)
#define MAX_HANDLES 16
#define CFG_LEDRX 0x0001
#define CFG_LEDTX 0x0002

typedef struct {
    unsigned int fwVersion;
    unsigned int protVersion;
    unsigned char fwDateDay;
    unsigned char fwDateMonth;
    unsigned char fwDateYear;
} UUINFO;

typedef void (*UUCALLBACKPROC)(char *IREventStr, void *userData);

static struct { int open; UUCALLBACKPROC proc; void *userData; } handles[MAX_HANDLES + 1];
static const UUINFO device_info = { 0x0206, 0x0103, 14, 9, 5 };
static unsigned int device_config = CFG_LEDRX | CFG_LEDTX;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t learn_cond = PTHREAD_COND_INITIALIZER;
static int learning, learn_done;
static char learn_code[2048];
static char last_code[2048];
static int last_repeat, transmit_count;
static int fifo_started;

static int valid(void *h)
{
    intptr_t i = (intptr_t)h;
    return i >= 1 && i <= MAX_HANDLES && handles[i].open;
}

int UUIRTStubReceive(const char *code);
int UUIRTStubLearn(const char *code);

static void *fifo_reader(void *arg)
{
    const char *path = arg;
    char line[2048];
    mkfifo(path, 0666);
    for (;;) {
        FILE *f = fopen(path, "r");
        if (!f)
            return NULL;
        while (fgets(line, sizeof line, f)) {
            line[strcspn(line, "\r\n")] = 0;
            if (strncmp(line, "learn ", 6) == 0) {
                if (!UUIRTStubLearn(line + 6))
                    fprintf(stderr, "uuirtdrv: not learning, %s ignored\n", line + 6);
            } else if (line[0])
                UUIRTStubReceive(line);
        }
        fclose(f);
    }
}

void *UUIRTOpen(void)
{
    const char *unplugged = getenv("UUIRT_STUB_UNPLUGGED");
    if (unplugged && strcmp(unplugged, "1") == 0) {
        fprintf(stderr, "uuirtdrv: open failed, no USB-UIRT plugged in\n");
        return INVALID_HANDLE;
    }
    pthread_mutex_lock(&lock);
    intptr_t i = 1;
    while (i <= MAX_HANDLES && handles[i].open)
        i++;
    if (i <= MAX_HANDLES) {
        handles[i].open = 1;
        handles[i].proc = NULL;
    }
    if (!fifo_started && getenv("UUIRT_STUB_FIFO")) {
        pthread_t t;
        pthread_create(&t, NULL, fifo_reader, getenv("UUIRT_STUB_FIFO"));
        pthread_detach(t);
        fifo_started = 1;
    }
    pthread_mutex_unlock(&lock);
    if (i > MAX_HANDLES)
        return INVALID_HANDLE;
    fprintf(stderr, "uuirtdrv: opened handle %ld\n", (long)i);
    return (void *)i;
}

int UUIRTClose(void *h)
{
    if (!valid(h))
        return 0;
    pthread_mutex_lock(&lock);
    handles[(intptr_t)h].open = 0;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "uuirtdrv: closed handle %ld\n", (long)(intptr_t)h);
    return 1;
}

int UUIRTGetUUIRTInfo(void *h, UUINFO *puuInfo)
{
    if (!valid(h))
        return 0;
    *puuInfo = device_info;
    return 1;
}

int UUIRTGetUUIRTConfig(void *h, unsigned int *puConfig)
{
    if (!valid(h))
        return 0;
    *puConfig = device_config;
    return 1;
}

int UUIRTSetUUIRTConfig(void *h, unsigned int uConfig)
{
    if (!valid(h))
        return 0;
    device_config = uConfig;
    fprintf(stderr, "uuirtdrv: config 0x%x (LED on receive %s, LED on transmit %s)\n", uConfig,
            uConfig & CFG_LEDRX ? "on" : "off", uConfig & CFG_LEDTX ? "on" : "off");
    return 1;
}

int UUIRTSetReceiveCallback(void *h, UUCALLBACKPROC receiveProc, void *userData)
{
    if (!valid(h))
        return 0;
    pthread_mutex_lock(&lock);
    handles[(intptr_t)h].proc = receiveProc;
    handles[(intptr_t)h].userData = userData;
    pthread_mutex_unlock(&lock);
    return 1;
}

int UUIRTTransmitIR(void *h, const char *IRCode, int codeFormat, int repeatCount, int inactivityWaitTime,
                    void *hEvent, void *reserved0, void *reserved1)
{
    if (!valid(h) || !IRCode)
        return 0;
    pthread_mutex_lock(&lock);
    snprintf(last_code, sizeof last_code, "%s", IRCode);
    last_repeat = repeatCount;
    transmit_count++;
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "uuirtdrv: transmit %s (format 0x%x, repeat %d%s)\n", IRCode, codeFormat, repeatCount,
            device_config & CFG_LEDTX ? ", LED blinks" : "");
    return 1;
}

/* Blocks until UUIRTStubLearn hands over a code or *pAbort becomes nonzero. */
int UUIRTLearnIR(void *h, int codeFormat, char *IRCode, void *progressProc, void *userData, volatile int *pAbort,
                 unsigned int param1, void *reserved0, void *reserved1)
{
    if (!valid(h))
        return 0;
    fprintf(stderr, "uuirtdrv: learning (format 0x%x)\n", codeFormat);
    pthread_mutex_lock(&lock);
    learning++;
    while (!learn_done && !(pAbort && *pAbort)) {
        struct timespec t;
        clock_gettime(CLOCK_REALTIME, &t);
        t.tv_nsec += 20000000;
        if (t.tv_nsec >= 1000000000) {
            t.tv_sec++;
            t.tv_nsec -= 1000000000;
        }
        pthread_cond_timedwait(&learn_cond, &lock, &t);
    }
    int ok = learn_done;
    if (ok)
        strcpy(IRCode, learn_code);
    learn_done = 0;
    learning--;
    pthread_mutex_unlock(&lock);
    if (ok)
        fprintf(stderr, "uuirtdrv: learned %s\n", IRCode);
    else
        fprintf(stderr, "uuirtdrv: learning aborted\n");
    return ok;
}

/* For tests and the FIFO: the device receives a code; returns how many receive callbacks got it. */
int UUIRTStubReceive(const char *code)
{
    UUCALLBACKPROC procs[MAX_HANDLES];
    void *data[MAX_HANDLES];
    int n = 0;
    pthread_mutex_lock(&lock);
    for (int i = 1; i <= MAX_HANDLES; i++)
        if (handles[i].open && handles[i].proc) {
            procs[n] = handles[i].proc;
            data[n++] = handles[i].userData;
        }
    pthread_mutex_unlock(&lock);
    fprintf(stderr, "uuirtdrv: received %s%s\n", code, device_config & CFG_LEDRX ? " (LED blinks)" : "");
    for (int i = 0; i < n; i++)
        procs[i]((char *)code, data[i]);
    return n;
}

/* For tests and the FIFO: a pending UUIRTLearnIR learns the code; returns 0 if none was pending. */
int UUIRTStubLearn(const char *code)
{
    pthread_mutex_lock(&lock);
    int pending = learning > 0;
    if (pending) {
        snprintf(learn_code, sizeof learn_code, "%s", code);
        learn_done = 1;
        pthread_cond_broadcast(&learn_cond);
    }
    pthread_mutex_unlock(&lock);
    return pending;
}

/* Getters for tests. */
int UUIRTStubLearning(void)
{
    return learning;
}

unsigned int UUIRTStubGetConfig(void)
{
    return device_config;
}

/* Copies the last transmitted code and its repeat count; returns the number of transmissions. */
int UUIRTStubGetLastTransmit(char *code, int size, int *repeatCount)
{
    pthread_mutex_lock(&lock);
    snprintf(code, size, "%s", last_code);
    *repeatCount = last_repeat;
    int n = transmit_count;
    pthread_mutex_unlock(&lock);
    return n;
}
