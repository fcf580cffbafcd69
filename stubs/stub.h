/*
 * Shared declarations of the stand-in for the three native libraries that this machine cannot
 * have: EDSDK.dll (the camera), EdsLRSC.dll (the lens-data library) and EdsLDLR.dll (the client
 * of the lens-data server). camera.c, lensdata.c and server.c build into one library whose
 * three names share this state.
 */
#ifndef STUB_H
#define STUB_H

#include <stdint.h>
#include <stddef.h>

#define STUB_ERR_OK 0x00000000u
#define STUB_ERR_NOT_SUPPORTED 0x00000007u
#define STUB_ERR_FILE 0x00000020u
#define STUB_ERR_BAD_DATA 0x00000060u
#define STUB_ERR_INVALID_HANDLE 0x00000061u
#define STUB_ERR_DEVICE_NOT_FOUND 0x00000080u
#define STUB_ERR_DEVICE_BUSY 0x00000081u
#define STUB_ERR_DLO_CORRUPTED 0x00000085u
#define STUB_ERR_COMM 0x000000C0u
#define STUB_ERR_SERVER 0x000000C1u

/* Property IDs that the camera and the lens-data library share. */
#define PROP_LENS_NAME 0x0000040Du
#define PROP_LENS_CONTROL_PARAM 0x0100041Du
#define PROP_DLO_STATUS 0x01000442u
#define PROP_DLO_LIST_SD_DATA 0x01000443u

#define DATA_TYPE_STRING 2u
#define DATA_TYPE_UINT32 9u
#define DATA_TYPE_BYTES 13u

#define NAME_LEN 64
#define MAX_NAMES 128
#define MAX_DLO 128
#define PATH_LEN 1024

/* EdsLRSC.EdsLRSCLensInfo, 88 bytes. */
typedef struct
{
    uint32_t category;
    uint32_t consumption;
    char name[NAME_LEN];
    uint32_t extenderVersion;
    int32_t dloID;
    uint32_t dloStatus;
    uint32_t dloParam;
} LensInfo;

/* The folder that the program saves downloaded lens data to (EdsLdlrSetSaveFolder). */
extern char stub_save_folder[PATH_LEN];

/* The camera's byte formats: its lens list, DLO status, DLO list and an uploaded DLO file. */
size_t encode_lens_list(uint8_t *out, size_t capacity, uint32_t model, char names[][NAME_LEN], int count);
int decode_lens_list(const uint8_t *data, size_t size, uint32_t *model, char names[][NAME_LEN], int *count);
size_t encode_dlo_status(uint8_t *out);
int decode_dlo_status(const uint8_t *data, size_t size);
size_t encode_dlo_list(uint8_t *out, size_t capacity, const int32_t *ids, int count);
int decode_dlo_list(const uint8_t *data, size_t size, int32_t *ids, int *count);
int decode_dlo_file_id(const uint8_t *data, size_t size, int32_t *id);

/* Version of the lens catalogue that the program uses now. */
uint32_t current_catalogue_version(void);

/* Cuts the blanks and the line end around a line of a text file. */
char *trim(char *s);

/* Paths of downloaded data in the save folder. */
void downloaded_dlo_path(char *out, int32_t file_id);
int file_exists(const char *path);
int copy_file(const char *from, const char *to);

#endif
