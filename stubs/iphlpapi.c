/* Stand-in for the Windows IP Helper API (iphlpapi.dll): GetIfEntry and SetIfEntry over a small
   table of interfaces (a loopback, a wired and a wireless one) that lasts as long as the process.
   The build compiles it into libiphlpapi.so, which Mono finds for [DllImport("iphlpapi.dll")]. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define NO_ERROR 0
#define ERROR_INVALID_PARAMETER 87

/* The layout of the MIB_IFROW that WifiAdminStatus marshals. */
typedef struct {
    uint8_t wszName[512];
    uint32_t dwIndex, dwType, dwMtu, dwSpeed, dwPhysAddrLen;
    uint8_t bPhysAddr[8];
    uint32_t dwAdminStatus, dwOperStatus, dwLastChange, dwInOctets, dwInUcastPkts, dwInNUcastPkts,
             dwInDiscards, dwInErrors, dwInUnknownProtos, dwOutOctets, dwOutUcastPkts,
             dwOutNUcastPkts, dwOutDiscards, dwOutErrors, dwOutQLen, dwDescrLen;
    uint8_t bDescr[256];
} MIB_IFROW;

static MIB_IFROW table[3];
static int table_ready;

static MIB_IFROW *find(uint32_t index)
{
    static const struct { uint32_t type; const char *descr; } rows[3] = {
        { 24, "Software Loopback Interface 1" },
        { 6, "Ethernet Adapter" },
        { 71, "Wireless LAN Adapter" },
    };
    if (!table_ready) {
        for (int i = 0; i < 3; i++) {
            table[i].dwIndex = i + 1;
            table[i].dwType = rows[i].type;
            table[i].dwAdminStatus = 1;
            table[i].dwOperStatus = 5;
            table[i].dwDescrLen = strlen(rows[i].descr);
            memcpy(table[i].bDescr, rows[i].descr, table[i].dwDescrLen);
        }
        table_ready = 1;
    }
    return index >= 1 && index <= 3 ? &table[index - 1] : NULL;
}

int GetIfEntry(MIB_IFROW *row)
{
    MIB_IFROW *known = find(row->dwIndex);
    if (known == NULL)
        return ERROR_INVALID_PARAMETER;
    *row = *known;
    return NO_ERROR;
}

int SetIfEntry(MIB_IFROW *row)
{
    MIB_IFROW *known = find(row->dwIndex);
    if (known == NULL)
        return ERROR_INVALID_PARAMETER;
    known->dwAdminStatus = row->dwAdminStatus;
    printf("iphlpapi: interface %u (%s) admin status %s\n", known->dwIndex, (char *)known->bDescr,
           known->dwAdminStatus == 1 ? "up" : "down");
    fflush(stdout);
    return NO_ERROR;
}
