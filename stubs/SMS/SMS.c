/*
 * Stand-in for SMS.dll, the Windows driver of a GSM modem on a COM port, which is not on these
 * machines. It acts as one modem, looped back: a message sent is stored as if it had come back
 * in, in a small fixed in-memory store. Message indexes start at 0; deleting a message moves the
 * ones after it down by one. Calls return 1 on success and 0 on failure, but SMS_Recv_Msg, which
 * returns how many messages are waiting, and SMS_GetLibVersion, which returns this version.
 *
 * The functions carry placeholder names of the same length as the driver's decorated names
 * (each '?' and '@' written as '_'); rename_symbols.py puts the real names into the built library.
 */
#include <stdint.h>
#include <string.h>

#define SMS_STORE_SIZE 16
#define SMS_LIB_VERSION 0x00010000u

typedef struct
{
    uint8_t bPhone_number[30];
    uint8_t bTime[20];
    uint8_t bMsg[512];
    uint8_t bMode;
} strEncode_Msg;

static int comOpen = 0;
static int modemReady = 0;
static int msgCount = 0;
static strEncode_Msg store[SMS_STORE_SIZE];

int32_t _SMS_Open_Com__YAHEKDDD_Z(uint8_t comPort, uint32_t baudrate, uint8_t dataBit, uint8_t parity, uint8_t stopBit)
{
    comOpen = 1;
    return 1;
}

int32_t _SMS_Close_Com__YAHE_Z(uint8_t comPort)
{
    comOpen = 0;
    modemReady = 0;
    return 1;
}

int32_t _SMS_Init_Modem__YAHXZ(void)
{
    modemReady = comOpen;
    return modemReady;
}

int32_t _SMS_Send_Msg__YAHPAUstrEncode_Msg___Z(strEncode_Msg *msg)
{
    if (!modemReady || msg == NULL || msgCount == SMS_STORE_SIZE)
        return 0;
    store[msgCount++] = *msg;
    return 1;
}

int32_t _SMS_Recv_Msg__YAHXZ(void)
{
    return modemReady ? msgCount : 0;
}

int32_t _SMS_Decode_Msg__YAHHPAUstrEncode_Msg___Z(int32_t index, strEncode_Msg *msg)
{
    if (!modemReady || msg == NULL || index < 0 || index >= msgCount)
        return 0;
    *msg = store[index];
    return 1;
}

int32_t _SMS_Delete_Msg__YAHH_Z(int32_t index)
{
    if (!modemReady || index < 0 || index >= msgCount)
        return 0;
    memmove(&store[index], &store[index + 1], (size_t)(msgCount - index - 1) * sizeof(strEncode_Msg));
    msgCount--;
    return 1;
}

uint32_t _SMS_GetLibVersion__YAIXZ(void)
{
    return SMS_LIB_VERSION;
}
