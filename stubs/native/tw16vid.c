/*
 * Stand-in for the TWI voice card driver tw16vid.dll (built as libtw16vid.so, which Mono finds for
 * DllImport("tw16vid.dll")). No card is here: each TV_* function that Tw16vidAPIs declares keeps its
 * channel's state in memory. What reaches a channel from the line (a ring, a calling number, DTMF
 * digits, a tone code, the far end answering, audio bytes) is set through the TWStub_* functions.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

#define CHANNELS 64
#define PLAY_CHUNK 1024

typedef struct {
    int offHook, ringing, answered, ringCtrl, powerCtrl;
    char callingId[64];
    char dtmf[256];
    int dtmfHead;
    int signal, signalNum, signalLength;
    char dial[256];
    int dialPos, dialLen;
    char dialed[256];
    time_t timerEnd;
    int timerStarted;
    FILE *recordFile;
    int64_t recordLeft, recorded;
    unsigned char *recordBuffer;
    int recordSize, recordUsed, recording;
    FILE *playFile;
    int playLeft;
} Channel;

static Channel channels[CHANNELS];
static int installed = 1, initialized = 0;
static int adapterParams[16];

static Channel *chn(int no) { return &channels[(no >= 0 && no < CHANNELS) ? no : 0]; }

/* ---- the card ---- */
int TV_Installed(void) { return installed; }
void TV_Initialize(void)
{
    memset(channels, 0, sizeof(channels));
    for (int i = 0; i < CHANNELS; i++) channels[i].signal = 64;
    initialized = 1;
}
void TV_Disable(void) { initialized = 0; }
void TV_GetSerialEx(int cardNo, char *serialId) { sprintf(serialId, "TW16V-%06d", cardNo); }
int TV_SetAdapterParam(int paramType, int mode)
{
    if (paramType < 0 || paramType >= 16) return -1;
    adapterParams[paramType] = mode;
    return 0;
}

/* ---- hook, ring, power ---- */
void TV_OffHookCtrl(int ch) { chn(ch)->offHook = 1; }
void TV_HangUpCtrl(int ch) { chn(ch)->offHook = 0; chn(ch)->answered = 0; }
int TV_OffHookDetect(int ch) { return chn(ch)->offHook; }
/* 0: the line is ringing (low level); 1: high level. */
int TV_RingDetect(int ch) { return chn(ch)->ringing ? 0 : 1; }
void TV_RingCtrl(int ch) { chn(ch)->ringCtrl = !chn(ch)->ringCtrl; }
void TV_PowerCtrl(int ch) { chn(ch)->powerCtrl = !chn(ch)->powerCtrl; }
void TV_StartMonitor(int ch) { chn(ch)->answered = 0; }
int TV_MonitorOffHook(int ch, int ringTimeCount) { (void)ringTimeCount; return chn(ch)->answered; }

/* ---- calling number and DTMF ---- */
int TV_ReceiveCallingID(int ch, char *callFromId, int length)
{
    Channel *c = chn(ch);
    int n = (int)strlen(c->callingId);
    if (n > length - 1) n = length - 1;
    memcpy(callFromId, c->callingId, n);
    callFromId[n] = 0;
    c->callingId[0] = 0;
    return n > 0; /* 1: a number was received, 0: none */
}
void TV_FlushDTMF(int ch) { chn(ch)->dtmf[0] = 0; chn(ch)->dtmfHead = 0; }
int TV_GetDTMFChar(int ch)
{
    Channel *c = chn(ch);
    if (c->dtmf[c->dtmfHead] == 0) return 0; /* no key pressed */
    int digit = (unsigned char)c->dtmf[c->dtmfHead++];
    if (c->dtmf[c->dtmfHead] == 0) TV_FlushDTMF(ch); /* all read: the queue starts over */
    return digit;
}

/* ---- tones ---- */
int TV_CheckSignal(int ch, int *signalNum, int *signalLength)
{
    Channel *c = chn(ch);
    *signalNum = c->signalNum;
    *signalLength = c->signalLength;
    return c->signal;
}
int TV_MonitorBusy(int ch, int busySignalType, int busySignalCount)
{
    Channel *c = chn(ch);
    (void)busySignalType;
    return (c->signal == 1 || c->signal == 2) && c->signalNum >= busySignalCount ? c->signalNum : 0;
}

/* ---- dialling: one digit goes on the line at each DialRest ---- */
int TV_StartDial(int ch, const char *telCode)
{
    Channel *c = chn(ch);
    if (c->dialPos < c->dialLen) return 1;
    snprintf(c->dial, sizeof(c->dial), "%s", telCode);
    c->dialLen = (int)strlen(c->dial);
    c->dialPos = 0;
    c->dialed[0] = 0;
    return 0;
}
int TV_DialRest(int ch)
{
    Channel *c = chn(ch);
    if (c->dialPos < c->dialLen) {
        size_t n = strlen(c->dialed);
        c->dialed[n] = c->dial[c->dialPos++];
        c->dialed[n + 1] = 0;
    }
    return c->dialLen - c->dialPos;
}
int TV_StopDial(int ch)
{
    Channel *c = chn(ch);
    int sent = c->dialPos;
    c->dialLen = c->dialPos = 0;
    return sent;
}

/* ---- timer, in seconds ---- */
void TV_StartTimer(int ch, int secondCount) { chn(ch)->timerEnd = time(NULL) + secondCount; chn(ch)->timerStarted = 1; }
int64_t TV_TimerElapsed(int ch)
{
    Channel *c = chn(ch);
    return c->timerStarted && time(NULL) < c->timerEnd ? 0 : -1;
}

/* ---- recording: the line's audio goes to the file or buffer as it arrives ---- */
int TV_StartRecordFile(int ch, const char *fileName, int fileStartPosition, int recordByte)
{
    Channel *c = chn(ch);
    FILE *f = fopen(fileName, fileStartPosition > 0 ? "r+b" : "wb");
    if (f == NULL) return -1;
    fseek(f, fileStartPosition, SEEK_SET);
    c->recordFile = f;
    c->recordLeft = recordByte;
    c->recorded = 0;
    return 0;
}
int64_t TV_RecordFileRest(int ch) { return chn(ch)->recordFile ? chn(ch)->recordLeft : 0; }
int64_t TV_StopRecordFile(int ch)
{
    Channel *c = chn(ch);
    if (c->recordFile) fclose(c->recordFile);
    c->recordFile = NULL;
    return c->recorded;
}
int TV_StartRecord(int ch, unsigned char *buffer, int size)
{
    Channel *c = chn(ch);
    if (buffer == NULL || size <= 0) return -1;
    c->recordBuffer = buffer;
    c->recordSize = size;
    c->recordUsed = 0;
    c->recording = 1;
    return 0;
}
int TV_RecordRest(int ch) { return chn(ch)->recording ? chn(ch)->recordSize - chn(ch)->recordUsed : 0; }
int TV_StopRecord(int ch) { chn(ch)->recording = 0; return 0; }

/* ---- playing a file: each PlayFileRest plays the next chunk ---- */
int TV_StartPlayFile(int ch, const char *fileName, int fileStartPosition, int playByte)
{
    Channel *c = chn(ch);
    FILE *f = fopen(fileName, "rb");
    if (f == NULL) return -1;
    fseek(f, 0, SEEK_END);
    long size = ftell(f) - fileStartPosition;
    fseek(f, fileStartPosition, SEEK_SET);
    if (c->playFile) fclose(c->playFile);
    c->playFile = f;
    c->playLeft = size < 0 ? 0 : (size < playByte ? (int)size : playByte);
    return 0;
}
int TV_PlayFileRest(int ch)
{
    Channel *c = chn(ch);
    unsigned char chunk[PLAY_CHUNK];
    if (c->playFile == NULL) return 0;
    int n = c->playLeft < PLAY_CHUNK ? c->playLeft : PLAY_CHUNK;
    c->playLeft -= (int)fread(chunk, 1, n, c->playFile);
    return c->playLeft;
}
int TV_StopPlayFile(int ch)
{
    Channel *c = chn(ch);
    if (c->playFile) fclose(c->playFile);
    c->playFile = NULL;
    c->playLeft = 0;
    return 0;
}

/* ---- what the stand-in's tests set from the line side ---- */
void TWStub_SetInstalled(int count) { installed = count; }
int TWStub_IsInitialized(void) { return initialized; }
int TWStub_GetAdapterParam(int paramType) { return adapterParams[paramType & 15]; }
void TWStub_Ring(int ch, int on) { chn(ch)->ringing = on; }
void TWStub_SetOffHook(int ch, int on) { chn(ch)->offHook = on; }
void TWStub_Answer(int ch) { chn(ch)->answered = 1; }
void TWStub_SetCallingID(int ch, const char *number) { snprintf(chn(ch)->callingId, sizeof(chn(ch)->callingId), "%s", number); }
void TWStub_PushDTMF(int ch, const char *digits)
{
    Channel *c = chn(ch);
    strncat(c->dtmf, digits, sizeof(c->dtmf) - strlen(c->dtmf) - 1);
}
void TWStub_SetSignal(int ch, int code, int count, int length)
{
    chn(ch)->signal = code;
    chn(ch)->signalNum = count;
    chn(ch)->signalLength = length;
}
void TWStub_PushAudio(int ch, const unsigned char *bytes, int count)
{
    Channel *c = chn(ch);
    if (c->recordFile) {
        int n = count < c->recordLeft ? count : (int)c->recordLeft;
        c->recorded += (int64_t)fwrite(bytes, 1, n, c->recordFile);
        c->recordLeft -= n;
        fflush(c->recordFile);
    }
    if (c->recording) {
        int n = count < c->recordSize - c->recordUsed ? count : c->recordSize - c->recordUsed;
        memcpy(c->recordBuffer + c->recordUsed, bytes, n);
        c->recordUsed += n;
    }
}
const char *TWStub_GetDialed(int ch) { return chn(ch)->dialed; }
