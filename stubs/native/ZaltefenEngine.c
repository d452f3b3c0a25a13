/*
 * ZaltefenEngine: a stand-in for the native screen-mirroring sender engine
 * (SQ strings and objects, APDevice, DTSenderController, DTConfigController,
 * licence check) that Zaltefen's Module1 calls and that is not available.
 * It finds no receivers on the network and streams nothing: room configs come
 * from the text file named by ZALTEFEN_ROOMS_FILE, one record a line
 * ('#' starts a comment):
 *     room <code>                     starts a room; the lines below belong to it
 *     name <room name>
 *     receiver <name>|<address>|<id>[|<password>]
 *     brand <name>   color <color>   logo <data>   banner <data>
 *     help <help-desk contact>
 * Connecting checks a receiver against the room's config and its password;
 * the licence server always refuses. Callbacks are called on the calling
 * thread. Objects are handed out below 2 GiB, since the wrapper keeps pointers
 * in 32-bit ints. Full logging goes to stderr, or to ZALTEFEN_LOG_FILE if set.
 * Not thread-safe, but for the allocator.
 */
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>

#ifndef MAP_32BIT
#define MAP_32BIT 0
#endif

enum { OT_STRING = 2, OT_FREE_NODE };   /* SQObjectType */
enum { DT_NO_ERROR = 0, DT_ENDPOINT_NOT_FOUND = 4 };   /* DTSenderErrorType, as DittoNative's DTNativeErrorType */
enum { CAPTURE_DISPLAY, CAPTURE_WINDOW };   /* SQCaptureType */
enum { IDLE, WANTS_PASSWORD, CONNECTED };

typedef struct { int isa, refs; unsigned len; char s[]; } SQString;

typedef struct   /* the field layout of the C# __APDevice (Zaltefen/src/Module1.Types.cs) */
{
    SQString *_name, *_displayName, *_deviceId, *_macAddress, *_roomName, *_password, *_ipAddress, *_ip6Address;
    int _deviceType, _errorType, _supportedProtocols, _audioPort, _mediaPort, _mirroringPort;
    float _underscan, _volumeLevel;
    signed char _hasPassword, _hasPin, _isReflector, _isActive, _isAudioConnected, _isAudioEnabled,
        _isMirroringConnected, _isRecentDevice, _previouslyConnected;
} APDevice;

typedef struct { APDevice pub; int state; SQString *secret; } Device;
typedef struct SQList { void *device; struct SQList *next; } SQList;
typedef struct { SQString *_brandName, *_color, *_logoData, *_bannerData; } DTBranding;
typedef struct { int captureType, displayIndex, appHWND, shouldRenderCursor; unsigned char useClassicDesktopCapture; } CaptureInfo;
typedef struct { DTBranding branding; SQString *help, *room; SQList *devices; } Config;
typedef struct KV { SQString *key, *value; struct KV *next; } KV;

typedef void (*DeviceCallback)(void *controller, APDevice *device, void *context);
typedef void (*DisconnectCallback)(void *controller, APDevice *device, int error, void *context);
typedef void (*ContextCallback)(void *context);
typedef void (*StatusCallback)(int status, void *context);
typedef void (*KeyCallback)(SQString *key, int isBlackListed, void *context);

typedef struct
{
    Config *config;
    SQString *host;
    int port, hasCapture;
    float volume;
    Device *connected;
    CaptureInfo capture;
    KV *kv[2];
    DeviceCallback didConnect, wantsPassword, hasVerifiedDevice;
    DisconnectCallback didDisconnect;
    ContextCallback configDidSucceed;
    StatusCallback configDidFail;
    void *context;
} Controller;

/* ---- arena below 2 GiB: 16-byte blocks with a size header, small ones reused ---- */

static char *top, *end;
static void *freed[64];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void *zalloc(size_t n)
{
    size_t units = (n + 31) / 16, len;
    size_t *p;
    pthread_mutex_lock(&lock);
    if (units < 64 && freed[units])
    {
        p = freed[units];
        freed[units] = *(void **)(p + 2);
    }
    else
    {
        if (!top || top + units * 16 > end)
        {
            len = units * 16 > (16 << 20) ? units * 16 : (16 << 20);
            top = mmap((void *)0x10000000, len, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
            if (top == MAP_FAILED || (uintptr_t)top + len > 0x80000000u)
            {
                fputs("ZaltefenEngine: no memory below 2 GiB\n", stderr);
                abort();
            }
            end = top + len;
        }
        p = (size_t *)top;
        top += units * 16;
    }
    pthread_mutex_unlock(&lock);
    memset(p, 0, units * 16);
    p[0] = units;
    return p + 2;
}

static void zfree(void *q)
{
    size_t *p = (size_t *)q - 2;
    if (p[0] >= 64)
        return;
    pthread_mutex_lock(&lock);
    *(void **)q = freed[p[0]];
    freed[p[0]] = p;
    pthread_mutex_unlock(&lock);
}

/* ---- logging ---- */

static FILE *logTo;

static void say(const char *format, ...)
{
    va_list args;
    if (!logTo)
        return;
    va_start(args, format);
    fputs("ZaltefenEngine: ", logTo);
    vfprintf(logTo, format, args);
    fputc('\n', logTo);
    fflush(logTo);
    va_end(args);
}

/* ---- SQ strings and objects ---- */

SQString *SQStringWithCString(const char *bytes, unsigned length)
{
    SQString *s;
    if (!bytes)
        return NULL;
    if (!length)
        length = strlen(bytes);
    s = zalloc(sizeof *s + length + 1);
    s->isa = OT_STRING;
    s->refs = 1;
    s->len = length;
    memcpy(s->s, bytes, length);
    return s;
}

const char *SQStringCString(SQString *s) { return s ? s->s : NULL; }
unsigned SQStringGetLength(SQString *s) { return s ? s->len : 0; }
int SQObjectGetType(SQString *s) { return s ? s->isa : OT_FREE_NODE; }
static const char *text(SQString *s) { return s ? s->s : "(none)"; }
static int same(SQString *a, SQString *b) { return a && b && a->len == b->len && !memcmp(a->s, b->s, a->len); }

void *SQObjectRetain(SQString *s)
{
    if (s)
        s->refs++;
    return s;
}

void SQObjectRelease(SQString *s)
{
    if (s && s->isa == OT_STRING && --s->refs == 0)
    {
        s->isa = OT_FREE_NODE;
        zfree(s);
    }
}

static void take(SQString **slot, SQString *s)
{
    SQObjectRelease(*slot);
    *slot = s;
}

static void put(SQString **slot, SQString *s) { take(slot, SQObjectRetain(s)); }

/* UTF-8 to UTF-16 (C#'s char), NUL-terminated, in a buffer of size bytes */
void SQStringToWChar(SQString *s, uint16_t *out, int size)
{
    const unsigned char *p = (const unsigned char *)s->s, *e = p + s->len;
    int n = 0, max = size / 2 - 1;
    unsigned c, more;
    if (max < 0)
        return;
    while (p < e && n < max)
    {
        c = *p++;
        more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        while (more-- && p < e)
            c = c << 6 | (*p++ & 0x3F);
        if (c > 0xFFFF)
        {
            if (n + 2 > max)
                break;
            c -= 0x10000;
            out[n++] = 0xD800 | c >> 10;
            c = 0xDC00 | (c & 0x3FF);
        }
        out[n++] = (uint16_t)c;
    }
    out[n] = 0;
}

/* ---- devices ---- */

APDevice *APDeviceCreate(void)
{
    Device *d = zalloc(sizeof *d);
    d->pub._audioPort = d->pub._mediaPort = 7000;
    d->pub._mirroringPort = 7100;
    d->pub._volumeLevel = 1.0f;
    return &d->pub;
}

void APDeviceSetName(APDevice *d, SQString *s) { put(&d->_name, s); }
void APDeviceSetDisplayName(APDevice *d, SQString *s) { put(&d->_displayName, s); }
void APDeviceSetDeviceId(APDevice *d, SQString *s) { put(&d->_deviceId, s); }
void APDeviceSetRoomName(APDevice *d, SQString *s) { put(&d->_roomName, s); }
void APDeviceSetSavedPassword(APDevice *d, SQString *s) { put(&d->_password, s); }
static SQString **addressSlot(APDevice *d, const char *address) { return address && strchr(address, ':') ? &d->_ip6Address : &d->_ipAddress; }
void APDeviceSetAddress(APDevice *d, SQString *s) { put(addressSlot(d, s ? s->s : NULL), s); }
SQString *APDeviceGetIdentifier(APDevice *d) { return d->_deviceId ? d->_deviceId : d->_macAddress ? d->_macAddress : d->_ip6Address ? d->_ip6Address : d->_ipAddress; }
unsigned char APDeviceIsConnected(APDevice *d) { return ((Device *)d)->state == CONNECTED; }
unsigned char APDeviceIsConnecting(APDevice *d) { return ((Device *)d)->state == WANTS_PASSWORD; }
unsigned char APDeviceEquals(APDevice *a, APDevice *b) { return a == b || (a && b && same(APDeviceGetIdentifier(a), APDeviceGetIdentifier(b))); }

static void destroyDevice(Device *d)
{
    SQString **s;
    for (s = &d->pub._name; s <= &d->pub._ip6Address; s++)
        SQObjectRelease(*s);
    SQObjectRelease(d->secret);
    zfree(d);
}

/* ---- room config ---- */

static void clearConfig(Config *c)
{
    SQString **s;
    SQList *l;
    for (s = &c->branding._brandName; s <= &c->room; s++)
        SQObjectRelease(*s);
    while ((l = c->devices))
    {
        c->devices = l->next;
        destroyDevice(l->device);
        zfree(l);
    }
}

static void addReceiver(Config *c, char *line)
{
    char *f[4] = {0};
    int i;
    Device *d = (Device *)APDeviceCreate();
    SQList **l = &c->devices;
    for (i = 0; i < 4 && line; i++)
    {
        f[i] = line;
        if ((line = strchr(line, '|')))
            *line++ = 0;
    }
    d->pub._name = SQStringWithCString(f[0], 0);
    d->pub._displayName = SQStringWithCString(f[0], 0);
    take(addressSlot(&d->pub, f[1]), SQStringWithCString(f[1], 0));
    d->pub._deviceId = SQStringWithCString(f[2], 0);
    d->secret = f[3] && *f[3] ? SQStringWithCString(f[3], 0) : NULL;
    d->pub._hasPassword = d->secret != NULL;
    d->pub._deviceType = 5;
    while (*l)
        l = &(*l)->next;
    *l = zalloc(sizeof **l);
    (*l)->device = d;
}

/* reads the room with this code from the rooms file into c; returns an HTTP-like status */
static int loadRoom(Config *c, const char *code)
{
    static const char *keys[] = {"brand", "color", "logo", "banner", "help", "name"};
    const char *path = getenv("ZALTEFEN_ROOMS_FILE");
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[4096], *value;
    int here = 0, found = 0, i;
    SQList *l;
    if (!f)
        return 503;
    while (fgets(line, sizeof line, f))
    {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#' || !(value = strchr(line, ' ')))
            continue;
        *value++ = 0;
        if (!strcmp(line, "room"))
            found |= here = !strcmp(value, code);
        else if (here && !strcmp(line, "receiver"))
            addReceiver(c, value);
        else
            for (i = 0; here && i < 6; i++)
                if (!strcmp(line, keys[i]))
                    take(&c->branding._brandName + i, SQStringWithCString(value, 0));
    }
    fclose(f);
    for (l = c->devices; l; l = l->next)
        put(&((APDevice *)l->device)->_roomName, c->room);
    return found ? 200 : 404;
}

/* ---- sender controller ---- */

void *DTSenderControllerCreate(void *videoCapture, void *audioCapture, unsigned flags, const char *name)
{
    Controller *c = zalloc(sizeof *c);
    c->config = zalloc(sizeof *c->config);
    c->volume = 1.0f;
    say("sender controller created for %s", name ? name : "(unnamed)");
    return c;
}

void *DTSenderControllerGetConfigController(Controller *c) { return c->config; }
SQList *DTConfigControllerGetDevices(Config *c) { return c->devices; }
DTBranding *DTSenderControllerGetBranding(Controller *c) { return &c->config->branding; }
SQString *DTSenderControllerGetHelpContact(Controller *c) { return c->config->help; }

void DTSenderControllerSetCallbacks(Controller *c, DeviceCallback didConnect, DisconnectCallback didDisconnect,
    DeviceCallback wantsPassword, DeviceCallback hasVerifiedDevice, ContextCallback configDidSucceed,
    StatusCallback configDidFail, void *context)
{
    c->didConnect = didConnect;
    c->didDisconnect = didDisconnect;
    c->wantsPassword = wantsPassword;
    c->hasVerifiedDevice = hasVerifiedDevice;
    c->configDidSucceed = configDidSucceed;
    c->configDidFail = configDidFail;
    c->context = context;
}

void DTSenderControllerEnableFullAPILogging(Controller *c)
{
    const char *path = getenv("ZALTEFEN_LOG_FILE");
    if (!logTo)
        logTo = path ? fopen(path, "a") : stderr;
    say("full API logging enabled for controller %p", (void *)c);
}

void DTSenderControllerSetApiHostAndPort(Controller *c, SQString *host, int port)
{
    put(&c->host, host);
    c->port = port;
    say("API at %s:%d", text(host), port);
}

unsigned char DTSenderControllerGetConfigWithRoomCode(Controller *c, SQString *code)
{
    Config fresh = {0};
    SQList *l;
    int status = c->host && code ? loadRoom(&fresh, code->s) : 0;
    say("config for room %s from %s:%d (%s): %d", text(code), text(c->host), c->port, getenv("ZALTEFEN_ROOMS_FILE"), status);
    if (status != 200)
    {
        clearConfig(&fresh);
        if (c->configDidFail)
            c->configDidFail(status, c->context);
        return 0;
    }
    clearConfig(c->config);
    *c->config = fresh;
    for (l = fresh.devices; l && c->hasVerifiedDevice; l = l->next)
        c->hasVerifiedDevice(c, l->device, c->context);
    if (c->configDidSucceed)
        c->configDidSucceed(c->context);
    return 1;
}

static void mirror(Controller *c)
{
    if (!c->connected || !c->hasCapture)
        return;
    c->connected->pub._isMirroringConnected = 1;
    if (c->capture.captureType == CAPTURE_WINDOW)
        say("mirroring window %d to %s", c->capture.appHWND, text(c->connected->pub._name));
    else
        say("mirroring display %d to %s", c->capture.displayIndex, text(c->connected->pub._name));
}

static void fail(Controller *c, Device *d, int error)
{
    d->pub._errorType = error;
    d->pub._isMirroringConnected = 0;
    d->state = IDLE;
    if (c->connected == d)
        c->connected = NULL;
    say("disconnected from %s (error %d)", text(d->pub._name), error);
    if (c->didDisconnect)
        c->didDisconnect(c, &d->pub, error, c->context);
}

/* connects d if the room's config holds it and the password saved in d is the one it wants */
static void connectDevice(Controller *c, Device *d)
{
    SQList *l = c->config->devices;
    Device *known;
    while (l && !APDeviceEquals(l->device, &d->pub))
        l = l->next;
    if (!l)
    {
        fail(c, d, DT_ENDPOINT_NOT_FOUND);
        return;
    }
    known = l->device;
    if (known->secret && !same(known->secret, d->pub._password))
    {
        d->state = WANTS_PASSWORD;
        say("%s wants a password", text(d->pub._name));
        if (c->wantsPassword)
            c->wantsPassword(c, &d->pub, c->context);
        return;
    }
    if (c->connected && c->connected != d)
        fail(c, c->connected, DT_NO_ERROR);
    c->connected = d;
    d->state = CONNECTED;
    d->pub._errorType = DT_NO_ERROR;
    d->pub._isActive = d->pub._previouslyConnected = 1;
    d->pub._volumeLevel = c->volume;
    say("connected to %s at %s", text(d->pub._name), text(d->pub._ipAddress));
    mirror(c);
    if (c->didConnect)
        c->didConnect(c, &d->pub, c->context);
}

void DTSenderControllerConnectToDevice(Controller *c, APDevice *d) { connectDevice(c, (Device *)d); }

void DTSenderControllerSetPasswordForDevice(Controller *c, SQString *password, APDevice *d)
{
    APDeviceSetSavedPassword(d, password);
    connectDevice(c, (Device *)d);
}

void DTSenderControllerDisconnectFromDevice(Controller *c, APDevice *d) { fail(c, (Device *)d, DT_NO_ERROR); }

void DTSenderControllerSetMirrorCaptureInfo(Controller *c, CaptureInfo *info)
{
    c->capture = *info;
    c->hasCapture = 1;
    free(info);
    say("capture type %d, display %d, window %d, cursor %d", c->capture.captureType, c->capture.displayIndex,
        c->capture.appHWND, c->capture.shouldRenderCursor);
    mirror(c);
}

void DTSenderControllerSetVolumeLevel(Controller *c, float volume)
{
    c->volume = volume < 0 ? 0 : volume > 1 ? 1 : volume;
    if (c->connected)
        c->connected->pub._volumeLevel = c->volume;
    say("volume %.2f", c->volume);
}

/* ---- key-value store, plain and secure ---- */

static KV **findKey(Controller *c, SQString *key, int secure)
{
    KV **e = &c->kv[secure != 0];
    while (*e && !same((*e)->key, key))
        e = &(*e)->next;
    return e;
}

void DTSenderControllerStoreValueInKVStore(Controller *c, SQString *key, SQString *value, unsigned char secure, unsigned char defer)
{
    KV **e;
    if (!key)
        return;
    e = findKey(c, key, secure);
    if (!*e)
    {
        *e = zalloc(sizeof **e);
        put(&(*e)->key, key);
    }
    put(&(*e)->value, value);
    say("stored %s in the %s store = %s%s", text(key), secure ? "secure" : "plain", secure ? "***" : text(value), defer ? " (persist deferred)" : "");
}

SQString *DTSenderControllerGetValueFromKVStoreAsString(Controller *c, SQString *key, unsigned char secure)
{
    KV *e = *findKey(c, key, secure);
    say("read %s from the %s store: %s", text(key), secure ? "secure" : "plain", e ? "found" : "missing");
    return e ? e->value : NULL;
}

void DTSenderControllerClearValueInKVStore(Controller *c, SQString *key, unsigned char secure)
{
    KV **e = findKey(c, key, secure), *gone = *e;
    if (!gone)
        return;
    *e = gone->next;
    SQObjectRelease(gone->key);
    SQObjectRelease(gone->value);
    zfree(gone);
    say("cleared %s in the %s store", text(key), secure ? "secure" : "plain");
}

/* ---- licence: the server always refuses ---- */

void SQLicenseValidationStart(SQString *key, void *context, ContextCallback phoneHomeDidSucceed,
    StatusCallback phoneHomeDidFail, KeyCallback validateDidSucceed, ContextCallback validateDidFail)
{
    say("phone home: refused by the licence server (403)");
    phoneHomeDidFail(403, context);
    say("licence key %s: refused", key ? "given" : "missing");
    validateDidFail(context);
}
