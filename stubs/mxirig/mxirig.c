/*
 * Stand-in for the IRIG-B card and its driver mxirig.dll (a device, not rebuilt here).
 * It exports the functions that mxirigcs.mxIrig declares, in the same argument order, and
 * holds the settings of one card in memory for the life of the process, as a powered card
 * keeps them. Built into libmxirig.so by the project's build (Directory.Build.targets).
 *
 * Settings, read from the environment each time they are used:
 *   MXIRIG_HWID     hardware id the card reports; unset means no card (mxIrigbOpen returns 0),
 *                   and a value that is not a number makes reading the id fail
 *   MXIRIG_REVCODE  hex value DEVICEID takes when the card is opened (default 0)
 *   MXIRIG_STATUS   "fiber,port1" signal status codes (default 1,1: off line)
 */
#include <stdint.h>
#include <stdlib.h>
#include <stdio.h>
#include <time.h>

typedef int BOOL;

typedef struct
{
    int nanosec;
    int sec;
    int min;
    int hour;
    int mday;
    int mon;
    int year;
    unsigned char lsp;
    unsigned char ls;
    unsigned char dsp;
    unsigned char dst;
    unsigned char tzs;
    unsigned char tzh;
    unsigned char tz;
    unsigned char tq;
} RTCTIME;

#define CARD_HANDLE ((void *)1)
#define REG_COUNT 32        /* _FPGA_REGS_.MAX_ITEMS */
#define REG_DATECODE 1
#define PORT_COUNT 5        /* PORT_FIBER .. PORT_4 */
#define TIMESRC_FIBER 1
#define TIMESRC_PORT1 2
#define TYPE_UNKNOWN 2
#define MODE_UNKNOWN 4
#define DIGITAL_COUNT 4

static uint32_t regs[REG_COUNT];
static int inType[PORT_COUNT], inInvert[PORT_COUNT];
static int outType[PORT_COUNT], outMode[PORT_COUNT], outInvert[PORT_COUNT];
static int inParity[3], outParity, ppsWidth, syncSource;
static int digitalOut[DIGITAL_COUNT];
static RTCTIME rtcFlags;            /* lsp .. tq as last set; the time fields are unused */
static int64_t rtcOffsetNs;         /* RTC time (as UTC calendar) less the system clock */

static int64_t now_ns(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_REALTIME, &ts);
    return (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
}

static void set_rtc(struct tm *tm, int nanosec)
{
    rtcOffsetNs = (int64_t)timegm(tm) * 1000000000 + nanosec - now_ns();
}

__attribute__((constructor)) static void card_power_on(void)
{
    struct tm start = { 0 };
    int i;

    start.tm_year = 2010 - 1900;
    start.tm_mday = 1;
    set_rtc(&start, 0);
    for (i = 0; i < PORT_COUNT; i++)
    {
        inType[i] = TYPE_UNKNOWN;
        outType[i] = TYPE_UNKNOWN;
        outMode[i] = MODE_UNKNOWN;
    }
}

static int card_present(void)
{
    return getenv("MXIRIG_HWID") != NULL;
}

static BOOL valid(void *hDev)
{
    return hDev == CARD_HANDLE && card_present();
}

void *mxIrigbOpen(int index)
{
    const char *rev = getenv("MXIRIG_REVCODE");

    if (index != 0 || !card_present())
    {
        return NULL;
    }
    regs[0] = rev ? (uint32_t)strtoul(rev, NULL, 16) : 0;
    return CARD_HANDLE;
}

void *mxIrigbClose(void *hDev)
{
    (void)hDev;
    return NULL;
}

BOOL mxIrigbGetHardwareID(void *hDev, int *hwId)
{
    char *end;
    long id;

    if (!valid(hDev))
    {
        return 0;
    }
    id = strtol(getenv("MXIRIG_HWID"), &end, 10);
    if (*end != '\0')
    {
        return 0;
    }
    *hwId = (int)id;
    return 1;
}

BOOL mxIrigbGetTime(void *hDev, RTCTIME *rtctime)
{
    int64_t t = now_ns() + rtcOffsetNs;
    time_t sec = (time_t)(t / 1000000000);
    struct tm tm;

    if (!valid(hDev))
    {
        return 0;
    }
    gmtime_r(&sec, &tm);
    *rtctime = rtcFlags;
    rtctime->nanosec = (int)(t % 1000000000);
    rtctime->sec = tm.tm_sec;
    rtctime->min = tm.tm_min;
    rtctime->hour = tm.tm_hour;
    rtctime->mday = tm.tm_mday;
    rtctime->mon = tm.tm_mon + 1;
    rtctime->year = tm.tm_year + 1900;
    return 1;
}

BOOL mxIrigbSetTime(void *hDev, RTCTIME *rtctime)
{
    struct tm tm = { 0 };

    if (!valid(hDev))
    {
        return 0;
    }
    tm.tm_sec = rtctime->sec;
    tm.tm_min = rtctime->min;
    tm.tm_hour = rtctime->hour;
    tm.tm_mday = rtctime->mday;
    tm.tm_mon = rtctime->mon - 1;
    tm.tm_year = rtctime->year - 1900;
    set_rtc(&tm, rtctime->nanosec);
    rtcFlags = *rtctime;
    return 1;
}

/* toFrom true: system time to the RTC. The stand-in never sets the machine's clock. */
BOOL mxIrigbSyncTime(void *hDev, BOOL toFrom)
{
    time_t sec = time(NULL);
    struct tm tm;

    if (!valid(hDev) || !toFrom)
    {
        return 0;
    }
    localtime_r(&sec, &tm);
    set_rtc(&tm, (int)(now_ns() % 1000000000));
    return 1;
}

BOOL mxIrigbSetSyncTimeSrc(void *hDev, int rtcSource)
{
    if (!valid(hDev))
    {
        return 0;
    }
    syncSource = rtcSource;
    return 1;
}

BOOL mxIrigbGetSyncTimeSrc(void *hDev, int *rtcSource)
{
    if (!valid(hDev))
    {
        return 0;
    }
    *rtcSource = syncSource;
    return 1;
}

static BOOL valid_source(void *hDev, int source)
{
    return valid(hDev) && (source == TIMESRC_FIBER || source == TIMESRC_PORT1);
}

BOOL mxIrigbGetSignalStatus(void *hDev, int timeSource, int *signalStatus)
{
    const char *env = getenv("MXIRIG_STATUS");
    int status[3] = { 1, 1, 1 };

    if (!valid_source(hDev, timeSource))
    {
        return 0;
    }
    if (env)
    {
        sscanf(env, "%d,%d", &status[TIMESRC_FIBER], &status[TIMESRC_PORT1]);
    }
    *signalStatus = status[timeSource];
    return 1;
}

BOOL mxIrigbSetInputParityCheckMode(void *hDev, int dwSource, int dwMode)
{
    if (!valid_source(hDev, dwSource))
    {
        return 0;
    }
    inParity[dwSource] = dwMode;
    return 1;
}

BOOL mxIrigbGetInputParityCheckMode(void *hDev, int dwSource, int *pdwMode)
{
    if (!valid_source(hDev, dwSource))
    {
        return 0;
    }
    *pdwMode = inParity[dwSource];
    return 1;
}

BOOL mxIrigbSetOutputParityCheckMode(void *hDev, int dwMode)
{
    if (!valid(hDev))
    {
        return 0;
    }
    outParity = dwMode;
    return 1;
}

BOOL mxIrigbGetOutputParityCheckMode(void *hDev, int *pdwMode)
{
    if (!valid(hDev))
    {
        return 0;
    }
    *pdwMode = outParity;
    return 1;
}

BOOL mxIrigbSetPpsWidth(void *hDev, int pulseWidth)
{
    if (!valid(hDev))
    {
        return 0;
    }
    ppsWidth = pulseWidth;
    return 1;
}

BOOL mxIrigbGetPpsWidth(void *hDev, int *pulseWidth)
{
    if (!valid(hDev))
    {
        return 0;
    }
    *pulseWidth = ppsWidth;
    return 1;
}

static BOOL valid_port(void *hDev, int port)
{
    return valid(hDev) && port >= 0 && port < PORT_COUNT;
}

BOOL mxIrigbSetInputSignalType(void *hDev, int port, int type, BOOL invert)
{
    if (!valid_port(hDev, port))
    {
        return 0;
    }
    inType[port] = type;
    inInvert[port] = invert;
    return 1;
}

BOOL mxIrigbGetInputSignalType(void *hDev, int port, int *type, BOOL *invert)
{
    if (!valid_port(hDev, port))
    {
        return 0;
    }
    *type = inType[port];
    *invert = inInvert[port];
    return 1;
}

BOOL mxIrigbSetOutputSignalType(void *hDev, int port, int type, int mode, BOOL invert)
{
    if (!valid_port(hDev, port))
    {
        return 0;
    }
    outType[port] = type;
    outMode[port] = mode;
    outInvert[port] = invert;
    return 1;
}

BOOL mxIrigbGetOutputSignalType(void *hDev, int port, int *type, int *mode, BOOL *invert)
{
    if (!valid_port(hDev, port))
    {
        return 0;
    }
    *type = outType[port];
    *mode = outMode[port];
    *invert = outInvert[port];
    return 1;
}

static BOOL valid_channel(void *hDev, int port)
{
    return valid(hDev) && port >= 0 && port < DIGITAL_COUNT;
}

BOOL mxIrigbSetDigitalOutputSignal(void *hDev, int port, int value)
{
    if (!valid_channel(hDev, port))
    {
        return 0;
    }
    digitalOut[port] = value;
    return 1;
}

BOOL mxIrigbGetDigitalOutputSignal(void *hDev, int port, int *value)
{
    if (!valid_channel(hDev, port))
    {
        return 0;
    }
    *value = digitalOut[port];
    return 1;
}

/* Each input reads its output, as if the two were wired together. */
BOOL mxIrigbGetDigitalInputSignal(void *hDev, int port, int *value)
{
    return mxIrigbGetDigitalOutputSignal(hDev, port, value);
}

BOOL mxirigb_getreg(void *hDev, uint32_t address, uint32_t *pValue)
{
    if (!valid(hDev) || address >= REG_COUNT)
    {
        return 0;
    }
    *pValue = regs[address];
    return 1;
}

BOOL mxirigb_setreg(void *hDev, uint32_t address, uint32_t value)
{
    if (!valid(hDev) || address >= REG_COUNT)
    {
        return 0;
    }
    regs[address] = value;
    return 1;
}

BOOL mxirigb_setclrreg(void *hDev, uint32_t address, uint32_t setbits, uint32_t clrbits)
{
    if (!valid(hDev) || address >= REG_COUNT)
    {
        return 0;
    }
    regs[address] = (regs[address] & ~clrbits) | setbits;
    return 1;
}

BOOL mxIrigbGetFpgaBuildDate(void *hDev, unsigned int *value)
{
    return mxirigb_getreg(hDev, REG_DATECODE, value);
}
