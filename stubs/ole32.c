/* Stand-in for Windows' ole32 (CoCreateInstance only) and for LOKSIM3D's automation server behind
 * it, so that LoksimControl runs on Linux, where LOKSIM3D is not to be had. It is a plain locomotive:
 * LOKSIM3D and a simulation are running, keys 7 and 5 switch the main switch and the lights,
 * LOK.COMMON.MAXSPEED is 120, a name it does not know answers an empty value.
 * Build: gcc -shared -fPIC -o stubs/libole32.so stubs/ole32.c */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t OLECHAR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID CLSID_LoksimAutoServerClass =
    { 0x64CF4CD3, 0xFA44, 0x4606, { 0xB7, 0xFD, 0x27, 0x9B, 0xB5, 0x9C, 0x51, 0xCA } };
static const GUID IID_ILoksimAutoServer =
    { 0x35F2D309, 0xC825, 0x4FAD, { 0xBE, 0xE7, 0xCA, 0x6F, 0x5E, 0x51, 0x10, 0x1A } };
static const GUID IID_IUnknown =
    { 0x00000000, 0x0000, 0x0000, { 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 } };

static int main_switch, lights;

typedef struct { const void *vtable; uint32_t refs; } Server;
static Server server;

static HRESULT QueryInterface(Server *self, const GUID *riid, void **ppv)
{
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) && memcmp(riid, &IID_ILoksimAutoServer, sizeof(GUID))) {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    *ppv = self;
    self->refs++;
    return S_OK;
}

static uint32_t AddRef(Server *self) { return ++self->refs; }
static uint32_t Release(Server *self) { return --self->refs; }
static HRESULT NotImplemented(Server *self) { return E_NOTIMPL; }

/* LoksimIsRunning and SimulationIsRunning: both run */
static HRESULT Running(Server *self, int16_t *result) { *result = -1; return S_OK; }

static HRESULT StartWaitForCommands(Server *self, int32_t time_out)
{
    fprintf(stderr, "LOKSIM3D: waiting for commands (time-out %d)\n", time_out);
    return S_OK;
}

static HRESULT StopWaitForCommands(Server *self)
{
    fprintf(stderr, "LOKSIM3D: stopped waiting for commands\n");
    return S_OK;
}

static HRESULT SendKey(Server *self, int32_t key_index)
{
    if (key_index == 7)
        main_switch = !main_switch;
    else if (key_index == 5)
        lights = !lights;
    return S_OK;
}

/* The value of the name in name[0..length), or "" for a name the locomotive does not have. */
static const char *Value(const OLECHAR *name, size_t length)
{
    char ascii[64];
    if (length >= sizeof ascii)
        return "";
    for (size_t i = 0; i < length; i++)
        ascii[i] = name[i] < 128 ? (char)name[i] : '?';
    ascii[length] = 0;
    if (!strcmp(ascii, "LOK.COMMON.MAXSPEED"))
        return "120";
    if (!strcmp(ascii, "LOK.ANZEIGE.HAUPTSCHALTER"))
        return main_switch ? "TRUE" : "FALSE";
    if (!strcmp(ascii, "LOK.ANZEIGE.LICHT"))
        return lights ? "TRUE" : "FALSE";
    return "";
}

/* Names joined by '|' in, NAME=VALUE pairs joined by '|' out, in the order asked. */
static HRESULT GetSimData(Server *self, const OLECHAR *params, OLECHAR **result)
{
    size_t length = params ? ((const uint32_t *)params)[-1] / sizeof(OLECHAR) : 0, names = 1;
    for (size_t i = 0; i < length; i++)
        names += params[i] == '|';
    /* the names, a '=' and a value of at most 5 characters for each */
    uint32_t *bstr = malloc(sizeof(uint32_t) + (length + names * 6 + 1) * sizeof(OLECHAR));
    OLECHAR *out = (OLECHAR *)(bstr + 1), *end = out;
    for (size_t start = 0, i = 0; i <= length; i++) {
        if (i < length && params[i] != '|')
            continue;
        if (start > 0)
            *end++ = '|';
        memcpy(end, params + start, (i - start) * sizeof(OLECHAR));
        end += i - start;
        *end++ = '=';
        for (const char *value = Value(params + start, i - start); *value; value++)
            *end++ = (OLECHAR)*value;
        start = i + 1;
    }
    *end = 0;
    *bstr = (uint32_t)((end - out) * sizeof(OLECHAR));
    *result = out;
    return S_OK;
}

/* IUnknown, IDispatch, then ILoksimAutoServer in DispId order */
static const void *vtable[] = {
    QueryInterface, AddRef, Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented,
    Running, StartWaitForCommands, StopWaitForCommands, Running, GetSimData, SendKey,
};

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **ppv)
{
    *ppv = NULL;
    if (memcmp(rclsid, &CLSID_LoksimAutoServerClass, sizeof(GUID)))
        return REGDB_E_CLASSNOTREG;
    server.vtable = vtable;
    return QueryInterface(&server, riid, ppv);
}
