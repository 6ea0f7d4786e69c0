/*
 * Stand-in for J0Note.dll, the driver of the J0 USB BLE dongle and its notebook (a device), with
 * the entry points that 011_J0NoteNet's J0NoteNetApi declares. Built by stubs/native/Native.csproj
 * into libJ0Note.so. It simulates one dongle at USB 0483:5001 and one notebook in its range:
 * a scan finds the notebook, connecting makes the pen write one stroke that GetJ0NotePoints
 * hands out, and the Get* values are those the last Request* call fetched from the devices.
 * QueryJ0DongleScanResult is served in its full form (with rssi, match and name) only.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

enum { BLE_STANDBY = 0, BLE_SCANNING = 1, BLE_CONNECTED = 3, BLE_ACTIVE_DISCONNECT = 4 };

#define STROKE_POINTS 16

typedef struct { uint32_t ID, Key, X, Y, P; } J0NOTE_POINT;

typedef struct {
    int status;
    uint32_t mode, bleVersion, mcuVersion;
    int found, reported;          /* notebooks found by the scan, results handed out */
    char name[32];                /* the notebook's name */
    uint32_t noteStatus, battery, pages, hwVersion, swVersion, strokes;
    J0NOTE_POINT points[STROKE_POINTS];
    uint32_t pointCount;
} Dongle;

/* The pen writes one stroke: a line from (1000,1000) down to the right, pen down then up. */
static void write_stroke(Dongle *d)
{
    uint32_t i;
    d->strokes++;
    for (i = 0; i < STROKE_POINTS; i++) {
        J0NOTE_POINT *p = &d->points[i];
        p->ID = d->strokes;
        p->Key = i + 1 < STROKE_POINTS;
        p->X = 1000 + i * 50;
        p->Y = 1000 + i * 30;
        p->P = i + 1 < STROKE_POINTS ? 200 + i * 10 : 0;
    }
    d->pointCount = STROKE_POINTS;
    d->pages = 1;
}

void *CreateJ0DongleObject(unsigned short vid, unsigned short pid)
{
    Dongle *d;
    if (vid != 0x0483 || pid != 0x5001) return NULL;
    d = calloc(1, sizeof *d);
    if (d) strcpy(d->name, "J0 Note");
    return d;
}

int DestoryJ0DongleObject(Dongle *d) { free(d); return d != NULL; }

int RequestJ0DongleStatusMode(Dongle *d) { if (!d) return 0; d->mode = 1; return 1; }

int RequestJ0DongleScann(Dongle *d)
{
    if (!d || d->status == BLE_CONNECTED) return 0;
    d->status = BLE_SCANNING;
    d->found = 1;
    d->reported = 0;
    return 1;
}

int RequestJ0DongleInterruptScann(Dongle *d)
{
    if (!d || d->status != BLE_SCANNING) return 0;
    d->status = BLE_STANDBY;
    return 1;
}

int RequestJ0DongleConnectNote(Dongle *d, uint32_t num)
{
    if (!d || num >= (uint32_t)d->found || d->status == BLE_CONNECTED) return 0;
    d->status = BLE_CONNECTED;
    write_stroke(d);
    return 1;
}

int RequestJ0DongleDisconectNote(Dongle *d)
{
    if (!d || d->status != BLE_CONNECTED) return 0;
    d->status = BLE_ACTIVE_DISCONNECT;
    d->pointCount = 0;
    return 1;
}

int RequestJ0DongleVersion(Dongle *d)
{
    if (!d) return 0;
    d->bleVersion = 0x0102;
    d->mcuVersion = 0x0201;
    return 1;
}

int RequestJ0NoteStatus(Dongle *d)
{
    if (!d || d->status != BLE_CONNECTED) return 0;
    d->noteStatus = 1;
    d->battery = 87;
    return 1;
}

int RequestJ0NoteSetName(Dongle *d, const char *name)
{
    if (!d || !name || d->status != BLE_CONNECTED) return 0;
    strncpy(d->name, name, sizeof d->name - 1);
    return 1;
}

int RequestJ0NoteVersion(Dongle *d)
{
    if (!d || d->status != BLE_CONNECTED) return 0;
    d->hwVersion = 0x0300;
    d->swVersion = 0x0105;
    return 1;
}

int QueryJ0DongleScanResult(Dongle *d, uint32_t *num, uint32_t *id, uint32_t *rssi, int *match, char *name)
{
    if (!d || d->status != BLE_SCANNING || d->reported >= d->found) return 0;
    *num = d->reported;
    *id = 0x0A01 + d->reported;
    *rssi = 58;
    *match = 1;
    strcpy(name, d->name);
    d->reported++;
    return 1;
}

int QueryJ0Note(Dongle *d) { return d && d->status == BLE_CONNECTED; }

int GetJ0DongleStatus(Dongle *d) { return d ? d->status : -1; }
uint32_t GetJ0DongleMode(Dongle *d) { return d ? d->mode : 0; }
uint32_t GetJ0DongleBLEVersion(Dongle *d) { return d ? d->bleVersion : 0; }
uint32_t GetJ0DongleMCUVersion(Dongle *d) { return d ? d->mcuVersion : 0; }
uint32_t GetJ0NoteStatus(Dongle *d) { return d && d->status == BLE_CONNECTED ? d->noteStatus : 0; }
uint32_t GetJ0NoteBattery(Dongle *d) { return d && d->status == BLE_CONNECTED ? d->battery : 0; }
uint32_t GetJ0NotePages(Dongle *d) { return d && d->status == BLE_CONNECTED ? d->pages : 0; }
uint32_t GetJ0NoteError(Dongle *d) { (void)d; return 0; }
uint32_t GetJ0NoteHWVersion(Dongle *d) { return d ? d->hwVersion : 0; }
uint32_t GetJ0NoteSWVersion(Dongle *d) { return d ? d->swVersion : 0; }

/* Copies the name as UTF-16 into name (size characters with the end); returns its length. */
uint32_t GetJ0NoteSetName(Dongle *d, uint16_t *name, uint32_t size)
{
    uint32_t i, n;
    if (!d || !name || size == 0) return 0;
    n = (uint32_t)strlen(d->name);
    if (n > size - 1) n = size - 1;
    for (i = 0; i < n; i++) name[i] = (unsigned char)d->name[i];
    name[n] = 0;
    return n;
}

/* Hands out up to *size waiting points and sets *size to the number given. */
int GetJ0NotePoints(Dongle *d, J0NOTE_POINT *points, uint32_t *size)
{
    uint32_t n;
    if (!d || d->status != BLE_CONNECTED) { *size = 0; return 0; }
    n = d->pointCount < *size ? d->pointCount : *size;
    memcpy(points, d->points, n * sizeof *points);
    memmove(d->points, d->points + n, (d->pointCount - n) * sizeof *points);
    d->pointCount -= n;
    *size = n;
    return 1;
}
