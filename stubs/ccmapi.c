/*
 * Stand-in for the session engine's client communication API (ccmapi.dll) that PrefUI imports;
 * Mono finds it as libccmapi.dll.so on LD_LIBRARY_PATH. Session 0 is unknown: every call for
 * it fails.
 * - Security settings are kept per session and option: Get returns what Set stored, else fails.
 * - PostMessage is accepted and written to stderr.
 * - Channel numbers are given out per channel name, from 1.
 * - CreateChannelPipe for the USB channel CTXGUSB listens on the pipe's Unix socket
 *   ($TMPDIR/CoreFxPipe_NAME, /tmp by default) and serves one line per request:
 *   "LIST" answers "id<TAB>0|1<TAB>name" per device and then "END"; "CONNECT id" and
 *   "DISCONNECT id" answer "OK" or "ERROR text". The devices are the lines of the file that
 *   PREFUI_USB_DEVICES names, in that same form; connect states are written back to it.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/un.h>
#include <unistd.h>

enum { CCM_OK = 0, CCM_ERROR = 1 };

#define MAX_ENTRIES 64
#define MAX_DEVICES 64
#define LINE_SIZE 512

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static struct { uint32_t session; int32_t option; int32_t value; } settings[MAX_ENTRIES];
static int settings_count;

static char channels[MAX_ENTRIES][64];
static int channels_count;

int32_t CCMInitialize(const char *app_name)
{
    fprintf(stderr, "ccmapi: initialized for %s\n", app_name);
    return CCM_OK;
}

int32_t CCMUninitialize(void)
{
    fprintf(stderr, "ccmapi: uninitialized\n");
    return CCM_OK;
}

int32_t CCMWindowSE_GetEngineMainWindow(uint32_t session, int64_t *hwnd)
{
    if (session == 0)
        return CCM_ERROR;
    *hwnd = 0x10000 + session;
    return CCM_OK;
}

int32_t CCMPrivateSE_GetSecuritySettings(uint32_t session, int32_t option, uint32_t *value)
{
    int32_t result = CCM_ERROR;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < settings_count; i++) {
        if (settings[i].session == session && settings[i].option == option) {
            *value = (uint32_t)settings[i].value;
            result = CCM_OK;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int32_t CCMPrivateSE_SetSecuritySettings(uint32_t session, int32_t option, int32_t value)
{
    int32_t result = CCM_ERROR;
    if (session == 0)
        return CCM_ERROR;
    pthread_mutex_lock(&lock);
    int i = 0;
    while (i < settings_count && !(settings[i].session == session && settings[i].option == option))
        i++;
    if (i < MAX_ENTRIES) {
        settings[i].session = session;
        settings[i].option = option;
        settings[i].value = value;
        if (i == settings_count)
            settings_count++;
        result = CCM_OK;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int32_t CCMPrivateSE_PostMessage(uint32_t session, uint32_t msg, uint32_t wparam, int64_t lparam, int32_t wait)
{
    if (session == 0)
        return CCM_ERROR;
    fprintf(stderr, "ccmapi: PostMessage session=%u msg=0x%x wparam=%u lparam=%lld wait=%d\n",
            session, msg, wparam, (long long)lparam, wait);
    return CCM_OK;
}

int32_t CCMVCSE_GetGlobalChannelNumber(uint32_t session, const char *name, uint32_t *number)
{
    int32_t result = CCM_ERROR;
    if (session == 0)
        return CCM_ERROR;
    pthread_mutex_lock(&lock);
    int i = 0;
    while (i < channels_count && strcmp(channels[i], name) != 0)
        i++;
    if (i < MAX_ENTRIES && strlen(name) < sizeof channels[0]) {
        if (i == channels_count)
            strcpy(channels[channels_count++], name);
        *number = (uint32_t)(i + 1);
        result = CCM_OK;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

/* The device list: the file's lines, "id<TAB>state<TAB>name". */
static int read_devices(char devices[][LINE_SIZE])
{
    const char *path = getenv("PREFUI_USB_DEVICES");
    FILE *file = path ? fopen(path, "r") : NULL;
    int count = 0;
    if (!file)
        return 0;
    while (count < MAX_DEVICES && fgets(devices[count], LINE_SIZE, file)) {
        devices[count][strcspn(devices[count], "\r\n")] = '\0';
        if (devices[count][0] != '\0')
            count++;
    }
    fclose(file);
    return count;
}

static void write_devices(char devices[][LINE_SIZE], int count)
{
    FILE *file = fopen(getenv("PREFUI_USB_DEVICES"), "w");
    if (!file)
        return;
    for (int i = 0; i < count; i++)
        fprintf(file, "%s\n", devices[i]);
    fclose(file);
}

/* Sets the state of device id; the reply is "OK" or "ERROR text". */
static void set_state(long id, char state, char *reply, size_t size)
{
    static char devices[MAX_DEVICES][LINE_SIZE];
    pthread_mutex_lock(&lock);
    int count = read_devices(devices);
    int i = 0;
    while (i < count && strtol(devices[i], NULL, 10) != id)
        i++;
    char *tab = i < count ? strchr(devices[i], '\t') : NULL;
    if (!tab) {
        snprintf(reply, size, "ERROR no device %ld\n", id);
    } else {
        tab[1] = state;
        write_devices(devices, count);
        snprintf(reply, size, "OK\n");
    }
    pthread_mutex_unlock(&lock);
}

static void serve(FILE *in, FILE *out)
{
    static char devices[MAX_DEVICES][LINE_SIZE];
    char line[LINE_SIZE], reply[LINE_SIZE];
    while (fgets(line, sizeof line, in)) {
        line[strcspn(line, "\r\n")] = '\0';
        fprintf(stderr, "ccmapi: CTXGUSB <- %s\n", line);
        if (strcmp(line, "LIST") == 0) {
            pthread_mutex_lock(&lock);
            int count = read_devices(devices);
            for (int i = 0; i < count; i++)
                fprintf(out, "%s\n", devices[i]);
            pthread_mutex_unlock(&lock);
            fprintf(out, "END\n");
        } else if (strncmp(line, "CONNECT ", 8) == 0) {
            set_state(strtol(line + 8, NULL, 10), '1', reply, sizeof reply);
            fputs(reply, out);
        } else if (strncmp(line, "DISCONNECT ", 11) == 0) {
            set_state(strtol(line + 11, NULL, 10), '0', reply, sizeof reply);
            fputs(reply, out);
        } else {
            fprintf(out, "ERROR unknown request\n");
        }
        fflush(out);
    }
}

struct channel { int listener; char path[sizeof ((struct sockaddr_un *)0)->sun_path]; };

/* Serves the one client of the pipe, then closes it. */
static void *channel_thread(void *arg)
{
    struct channel *channel = arg;
    int client = accept(channel->listener, NULL, NULL);
    unlink(channel->path);
    close(channel->listener);
    if (client >= 0) {
        FILE *in = fdopen(client, "r");
        FILE *out = fdopen(dup(client), "w");
        serve(in, out);
        fclose(in);
        fclose(out);
    }
    free(channel);
    return NULL;
}

int32_t CCMVCSE_CreateChannelPipe(uint32_t session, const char *channel_name, const char *pipe_name, int64_t *pipe_handle)
{
    if (session == 0 || strcmp(channel_name, "CTXGUSB") != 0)
        return CCM_ERROR;

    struct sockaddr_un address = { .sun_family = AF_UNIX };
    const char *tmp = getenv("TMPDIR");
    struct channel *channel = malloc(sizeof *channel);
    int length = snprintf(channel->path, sizeof channel->path, "%s/CoreFxPipe_%s",
                          tmp && *tmp ? tmp : "/tmp", pipe_name);
    channel->listener = socket(AF_UNIX, SOCK_STREAM, 0);
    strcpy(address.sun_path, channel->path);
    unlink(channel->path);

    pthread_t thread;
    int listener = channel->listener;
    if (length >= (int)sizeof channel->path || channel->listener < 0
        || bind(channel->listener, (struct sockaddr *)&address, sizeof address) != 0
        || listen(channel->listener, 1) != 0
        || pthread_create(&thread, NULL, channel_thread, channel) != 0) {
        if (channel->listener >= 0)
            close(channel->listener);
        free(channel);
        return CCM_ERROR;
    }
    pthread_detach(thread);
    *pipe_handle = listener + 1;
    fprintf(stderr, "ccmapi: %s pipe %s for session %u\n", channel_name, pipe_name, session);
    return CCM_OK;
}
