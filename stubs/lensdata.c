/*
 * Stand-in for EdsLRSC.dll, the maker's lens-data library, which this machine cannot have.
 *
 * It reads a small lens catalogue (lenses.txt beside this library, or the file that
 * EDSLRSC_STUB_CATALOG names; a newer one that the server check saved replaces it), decodes the
 * camera's lens list into lens names and encodes it again, accepts the camera's DLO status and
 * DLO list when they are well formed, and writes a camera DLO file from downloaded DLO data.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#include "stub.h"

#define PROP_LENS_NUMBER_OF_ENTRY 0x00001002u
#define PROP_MLUP_MODEL_ID 0x00001010u
#define PROP_DLR_LENS_COUNT 0x00003001u
#define PROP_DLR_LENS_INFO 0x00003002u
#define PROP_DLR_MAX_LENS_COUNT 0x00003003u
#define PROP_DLR_CAMERA_LENS_ID 0x00003004u
#define PROP_DLR_LENS_NAME 0x00003005u
#define PROP_DLR_DATA_UPDATE_ERROR 0x00003006u
#define PROP_DLR_DOWNLOAD_LENS_COUNT 0x00003007u
#define PROP_DLR_DOWNLOAD_LENS_INFO 0x00003008u

#define MAX_LENSES 256
#define MAX_UNSUPPORTED 32
#define REF_MAGIC 0x4C445452u

typedef struct
{
    LensInfo info;
    uint32_t lens_id;
} CatalogueLens;

typedef struct
{
    uint32_t version;
    uint32_t capacity;
    int count;
    CatalogueLens lenses[MAX_LENSES];
    int unsupported_count;
    uint32_t unsupported[MAX_UNSUPPORTED];
} Catalogue;

typedef struct Ref
{
    uint32_t magic;
    struct Ref *next;
    Catalogue catalogue;
    uint32_t model;
    char names[MAX_NAMES][NAME_LEN];
    int name_count;
    int32_t camera_dlo[MAX_DLO];
    int camera_dlo_count;
    uint32_t camera_lens_id;
} Ref;

static pthread_mutex_t lrsc_lock = PTHREAD_MUTEX_INITIALIZER;
static Ref *live_refs;

/* ---- byte formats ---------------------------------------------------------------------- */

static void put_u32(uint8_t *p, uint32_t v)
{
    memcpy(p, &v, 4);
}

static uint32_t get_u32(const uint8_t *p)
{
    uint32_t v;
    memcpy(&v, p, 4);
    return v;
}

/* "LCP1", model, count, then count names of NAME_LEN bytes. */
size_t encode_lens_list(uint8_t *out, size_t capacity, uint32_t model, char names[][NAME_LEN], int count)
{
    size_t size = 12 + (size_t)count * NAME_LEN;
    if (size > capacity)
    {
        return 0;
    }
    memcpy(out, "LCP1", 4);
    put_u32(out + 4, model);
    put_u32(out + 8, (uint32_t)count);
    for (int i = 0; i < count; i++)
    {
        memset(out + 12 + (size_t)i * NAME_LEN, 0, NAME_LEN);
        strncpy((char *)out + 12 + (size_t)i * NAME_LEN, names[i], NAME_LEN - 1);
    }
    return size;
}

int decode_lens_list(const uint8_t *data, size_t size, uint32_t *model, char names[][NAME_LEN], int *count)
{
    if (size < 12 || memcmp(data, "LCP1", 4) != 0)
    {
        return 0;
    }
    uint32_t n = get_u32(data + 8);
    if (n > MAX_NAMES || size != 12 + (size_t)n * NAME_LEN)
    {
        return 0;
    }
    *model = get_u32(data + 4);
    for (uint32_t i = 0; i < n; i++)
    {
        memcpy(names[i], data + 12 + (size_t)i * NAME_LEN, NAME_LEN);
        names[i][NAME_LEN - 1] = '\0';
    }
    *count = (int)n;
    return 1;
}

/* "DST1" and a status word. */
size_t encode_dlo_status(uint8_t *out)
{
    memcpy(out, "DST1", 4);
    put_u32(out + 4, 1);
    return 8;
}

int decode_dlo_status(const uint8_t *data, size_t size)
{
    return size == 8 && memcmp(data, "DST1", 4) == 0;
}

/* "DLS1", count, then the DLO file IDs stored on the camera. */
size_t encode_dlo_list(uint8_t *out, size_t capacity, const int32_t *ids, int count)
{
    size_t size = 8 + (size_t)count * 4;
    if (size > capacity)
    {
        return 0;
    }
    memcpy(out, "DLS1", 4);
    put_u32(out + 4, (uint32_t)count);
    memcpy(out + 8, ids, (size_t)count * 4);
    return size;
}

int decode_dlo_list(const uint8_t *data, size_t size, int32_t *ids, int *count)
{
    if (size < 8 || memcmp(data, "DLS1", 4) != 0)
    {
        return 0;
    }
    uint32_t n = get_u32(data + 4);
    if (n > MAX_DLO || size != 8 + (size_t)n * 4)
    {
        return 0;
    }
    memcpy(ids, data + 8, (size_t)n * 4);
    *count = (int)n;
    return 1;
}

/* A camera DLO file: "CDL1", the DLO file ID, the data size, then the downloaded data. */
int decode_dlo_file_id(const uint8_t *data, size_t size, int32_t *id)
{
    if (size < 12 || memcmp(data, "CDL1", 4) != 0 || size != 12 + (size_t)get_u32(data + 8))
    {
        return 0;
    }
    memcpy(id, data + 4, 4);
    return 1;
}

/* ---- files ----------------------------------------------------------------------------- */

void downloaded_dlo_path(char *out, int32_t file_id)
{
    snprintf(out, PATH_LEN, "%s/dlo_%d.bin", stub_save_folder, file_id);
}

int file_exists(const char *path)
{
    struct stat st;
    return stat(path, &st) == 0 && S_ISREG(st.st_mode);
}

int copy_file(const char *from, const char *to)
{
    FILE *in = fopen(from, "rb");
    if (in == NULL)
    {
        return 0;
    }
    FILE *out = fopen(to, "wb");
    if (out == NULL)
    {
        fclose(in);
        return 0;
    }
    char buffer[4096];
    size_t n;
    int ok = 1;
    while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
    {
        ok = ok && fwrite(buffer, 1, n, out) == n;
    }
    fclose(in);
    return (fclose(out) == 0) && ok;
}

/* ---- catalogue ------------------------------------------------------------------------- */

char *trim(char *s)
{
    while (*s == ' ' || *s == '\t')
    {
        s++;
    }
    char *end = s + strlen(s);
    while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\n' || end[-1] == '\r'))
    {
        *--end = '\0';
    }
    return s;
}

/* Lines: "version N", "capacity N", "unsupported LENSID" and
 * "name | category | consumption | lens ID | DLO file ID"; '#' starts a comment line. */
static int load_catalogue_file(const char *path, Catalogue *catalogue)
{
    FILE *file = fopen(path, "r");
    if (file == NULL)
    {
        return 0;
    }
    memset(catalogue, 0, sizeof *catalogue);
    catalogue->capacity = 40;
    char line[512];
    while (fgets(line, sizeof line, file) != NULL)
    {
        char *text = trim(line);
        if (*text == '#' || *text == '\0')
        {
            continue;
        }
        char *fields[5];
        int n = 0;
        for (char *field = strtok(text, "|"); field != NULL && n < 5; field = strtok(NULL, "|"))
        {
            fields[n++] = trim(field);
        }
        if (n == 5 && catalogue->count < MAX_LENSES)
        {
            CatalogueLens *lens = &catalogue->lenses[catalogue->count++];
            strncpy(lens->info.name, fields[0], NAME_LEN - 1);
            lens->info.category = (uint32_t)strtoul(fields[1], NULL, 0);
            lens->info.consumption = (uint32_t)strtoul(fields[2], NULL, 0);
            lens->lens_id = (uint32_t)strtoul(fields[3], NULL, 0);
            lens->info.dloID = (int32_t)strtol(fields[4], NULL, 0);
        }
        else if (n == 1)
        {
            unsigned long value;
            char key[32];
            if (sscanf(text, "%31s %lu", key, &value) == 2)
            {
                if (strcmp(key, "version") == 0)
                {
                    catalogue->version = (uint32_t)value;
                }
                else if (strcmp(key, "capacity") == 0)
                {
                    catalogue->capacity = (uint32_t)value;
                }
                else if (strcmp(key, "unsupported") == 0 && catalogue->unsupported_count < MAX_UNSUPPORTED)
                {
                    catalogue->unsupported[catalogue->unsupported_count++] = (uint32_t)value;
                }
            }
        }
    }
    fclose(file);
    return 1;
}

/* The catalogue shipped beside this library unless EDSLRSC_STUB_CATALOG names another. */
static void base_catalogue_path(char *out)
{
    const char *path = getenv("EDSLRSC_STUB_CATALOG");
    if (path != NULL && *path != '\0')
    {
        snprintf(out, PATH_LEN, "%s", path);
        return;
    }
    Dl_info info;
    char dir[PATH_LEN] = ".";
    if (dladdr((void *)base_catalogue_path, &info) != 0 && info.dli_fname != NULL)
    {
        char resolved[PATH_LEN];
        if (realpath(info.dli_fname, resolved) != NULL)
        {
            snprintf(dir, sizeof dir, "%s", resolved);
            char *slash = strrchr(dir, '/');
            if (slash != NULL)
            {
                *slash = '\0';
            }
        }
    }
    snprintf(out, PATH_LEN, "%s/lenses.txt", dir);
}

/* The downloaded catalogue in the save folder wins when its version is newer. Returns 0 when
 * no catalogue can be read. */
static int load_catalogue(Catalogue *catalogue)
{
    char path[PATH_LEN];
    base_catalogue_path(path);
    int loaded = load_catalogue_file(path, catalogue);
    if (stub_save_folder[0] != '\0')
    {
        static Catalogue downloaded;
        snprintf(path, sizeof path, "%s/lenses.txt", stub_save_folder);
        if (load_catalogue_file(path, &downloaded) && (!loaded || downloaded.version > catalogue->version))
        {
            *catalogue = downloaded;
            loaded = 1;
        }
    }
    return loaded;
}

/* Version of the catalogue that the program uses now, for the server check. */
uint32_t current_catalogue_version(void)
{
    static Catalogue catalogue;
    pthread_mutex_lock(&lrsc_lock);
    uint32_t version = load_catalogue(&catalogue) ? catalogue.version : 0;
    pthread_mutex_unlock(&lrsc_lock);
    return version;
}

/* 1 on the camera, 2 downloaded but not on the camera, 0 no DLO data here. */
static uint32_t dlo_status(const Ref *ref, int32_t file_id)
{
    if ((file_id & 0xFFFF) == 0)
    {
        return 0;
    }
    for (int i = 0; i < ref->camera_dlo_count; i++)
    {
        if (ref->camera_dlo[i] == file_id)
        {
            return 1;
        }
    }
    char path[PATH_LEN];
    downloaded_dlo_path(path, file_id);
    return file_exists(path) ? 2 : 0;
}

static LensInfo lens_info(const Ref *ref, const CatalogueLens *lens)
{
    LensInfo info = lens->info;
    info.dloStatus = dlo_status(ref, info.dloID);
    return info;
}

/* The index-th catalogue lens whose DLO data has been downloaded, or NULL. */
static const CatalogueLens *downloaded_lens(const Ref *ref, int index)
{
    for (int i = 0; i < ref->catalogue.count; i++)
    {
        const CatalogueLens *lens = &ref->catalogue.lenses[i];
        char path[PATH_LEN];
        downloaded_dlo_path(path, lens->info.dloID);
        if ((lens->info.dloID & 0xFFFF) != 0 && file_exists(path) && index-- == 0)
        {
            return lens;
        }
    }
    return NULL;
}

/* ---- properties ------------------------------------------------------------------------ */

static Ref *find_ref(void *handle)
{
    for (Ref *ref = live_refs; ref != NULL; ref = ref->next)
    {
        if (ref == handle && ref->magic == REF_MAGIC)
        {
            return ref;
        }
    }
    return NULL;
}

/* Writes the property into buffer (at most capacity bytes) and sets its size and type. */
static uint32_t read_property(Ref *ref, uint32_t id, int32_t param, uint8_t *buffer, size_t capacity,
                              size_t *size, uint32_t *type)
{
    *type = DATA_TYPE_UINT32;
    *size = 4;
    switch (id)
    {
    case PROP_DLR_LENS_COUNT:
        put_u32(buffer, (uint32_t)ref->catalogue.count);
        return STUB_ERR_OK;
    case PROP_DLR_MAX_LENS_COUNT:
        put_u32(buffer, ref->catalogue.capacity);
        return STUB_ERR_OK;
    case PROP_LENS_NUMBER_OF_ENTRY:
        put_u32(buffer, (uint32_t)ref->name_count);
        return STUB_ERR_OK;
    case PROP_DLR_DOWNLOAD_LENS_COUNT:
    {
        uint32_t count = 0;
        while (downloaded_lens(ref, (int)count) != NULL)
        {
            count++;
        }
        put_u32(buffer, count);
        return STUB_ERR_OK;
    }
    case PROP_DLR_LENS_INFO:
    case PROP_DLR_DOWNLOAD_LENS_INFO:
    {
        const CatalogueLens *lens = NULL;
        if (id == PROP_DLR_DOWNLOAD_LENS_INFO)
        {
            lens = downloaded_lens(ref, param);
        }
        else if (param >= 0 && param < ref->catalogue.count)
        {
            lens = &ref->catalogue.lenses[param];
        }
        if (lens == NULL)
        {
            return STUB_ERR_BAD_DATA;
        }
        LensInfo info = lens_info(ref, lens);
        memcpy(buffer, &info, sizeof info);
        *size = sizeof info;
        *type = DATA_TYPE_BYTES;
        return STUB_ERR_OK;
    }
    case PROP_DLR_LENS_NAME:
        for (int i = 0; i < ref->catalogue.count; i++)
        {
            if (ref->catalogue.lenses[i].lens_id == ref->camera_lens_id)
            {
                *type = DATA_TYPE_STRING;
                *size = strlen(ref->catalogue.lenses[i].info.name) + 1;
                memcpy(buffer, ref->catalogue.lenses[i].info.name, *size);
                return STUB_ERR_OK;
            }
        }
        return STUB_ERR_NOT_SUPPORTED;
    case PROP_DLR_DATA_UPDATE_ERROR:
    {
        size_t length = 0;
        buffer[0] = '\0';
        for (int i = 0; i < ref->catalogue.unsupported_count; i++)
        {
            length += (size_t)snprintf((char *)buffer + length, capacity - length, "%u\n", ref->catalogue.unsupported[i]);
        }
        *type = DATA_TYPE_STRING;
        *size = length + 1;
        return STUB_ERR_OK;
    }
    case PROP_LENS_NAME:
        if (param < 0 || param >= ref->name_count)
        {
            return STUB_ERR_BAD_DATA;
        }
        *type = DATA_TYPE_STRING;
        *size = strlen(ref->names[param]) + 1;
        memcpy(buffer, ref->names[param], *size);
        return STUB_ERR_OK;
    case PROP_LENS_CONTROL_PARAM:
        *type = DATA_TYPE_BYTES;
        *size = encode_lens_list(buffer, capacity, ref->model, ref->names, ref->name_count);
        return STUB_ERR_OK;
    }
    return STUB_ERR_NOT_SUPPORTED;
}

static uint32_t write_property(Ref *ref, uint32_t id, int32_t param, size_t size, const uint8_t *data)
{
    switch (id)
    {
    case PROP_DLR_CAMERA_LENS_ID:
        if (size != 4)
        {
            return STUB_ERR_BAD_DATA;
        }
        ref->camera_lens_id = get_u32(data);
        return STUB_ERR_OK;
    case PROP_MLUP_MODEL_ID:
        if (size != 4)
        {
            return STUB_ERR_BAD_DATA;
        }
        ref->model = get_u32(data);
        ref->name_count = 0;
        return STUB_ERR_OK;
    case PROP_LENS_NAME:
        if (param < 0 || param >= MAX_NAMES)
        {
            return STUB_ERR_BAD_DATA;
        }
        memset(ref->names[param], 0, NAME_LEN);
        strncpy(ref->names[param], (const char *)data, NAME_LEN - 1);
        if (param >= ref->name_count)
        {
            ref->name_count = param + 1;
        }
        return STUB_ERR_OK;
    case PROP_LENS_CONTROL_PARAM:
    {
        static char names[MAX_NAMES][NAME_LEN];
        uint32_t model;
        int count;
        if (!decode_lens_list(data, size, &model, names, &count))
        {
            return STUB_ERR_BAD_DATA;
        }
        memcpy(ref->names, names, sizeof names);
        ref->name_count = count;
        return STUB_ERR_OK;
    }
    case PROP_DLO_STATUS:
        return decode_dlo_status(data, size) ? STUB_ERR_OK : STUB_ERR_BAD_DATA;
    case PROP_DLO_LIST_SD_DATA:
        return decode_dlo_list(data, size, ref->camera_dlo, &ref->camera_dlo_count) ? STUB_ERR_OK : STUB_ERR_BAD_DATA;
    }
    return STUB_ERR_NOT_SUPPORTED;
}

/* ---- exported functions ---------------------------------------------------------------- */

uint32_t EdsLRSCInitialize(void)
{
    return STUB_ERR_OK;
}

uint32_t EdsLRSCTerminate(void)
{
    return STUB_ERR_OK;
}

uint32_t EdsLRSCCreateEmptyRef(uint32_t type, int32_t param, void **outRef)
{
    (void)type;
    Ref *ref = calloc(1, sizeof *ref);
    if (ref == NULL)
    {
        *outRef = NULL;
        return STUB_ERR_FILE;
    }
    pthread_mutex_lock(&lrsc_lock);
    if (!load_catalogue(&ref->catalogue))
    {
        pthread_mutex_unlock(&lrsc_lock);
        free(ref);
        *outRef = NULL;
        return STUB_ERR_FILE;
    }
    ref->magic = REF_MAGIC;
    ref->model = (uint32_t)param;
    ref->next = live_refs;
    live_refs = ref;
    pthread_mutex_unlock(&lrsc_lock);
    *outRef = ref;
    return STUB_ERR_OK;
}

/* A handle released already, or never made, is answered and left alone. */
uint32_t EdsLRSCRelease(void *handle)
{
    pthread_mutex_lock(&lrsc_lock);
    for (Ref **link = &live_refs; *link != NULL; link = &(*link)->next)
    {
        if (*link == handle)
        {
            Ref *ref = *link;
            *link = ref->next;
            ref->magic = 0;
            free(ref);
            pthread_mutex_unlock(&lrsc_lock);
            return STUB_ERR_OK;
        }
    }
    pthread_mutex_unlock(&lrsc_lock);
    return STUB_ERR_INVALID_HANDLE;
}

uint32_t EdsLRSCGetPropertySize(void *handle, uint32_t id, int32_t param1, int32_t param2, int32_t param3,
                                uint32_t *outType, int32_t *outSize)
{
    (void)param2;
    (void)param3;
    static uint8_t buffer[MAX_NAMES * NAME_LEN + 64];
    size_t size = 0;
    uint32_t type = 0;
    pthread_mutex_lock(&lrsc_lock);
    Ref *ref = find_ref(handle);
    uint32_t err = ref ? read_property(ref, id, param1, buffer, sizeof buffer, &size, &type) : STUB_ERR_INVALID_HANDLE;
    pthread_mutex_unlock(&lrsc_lock);
    *outType = type;
    *outSize = (int32_t)size;
    return err;
}

uint32_t EdsLRSCGetPropertyData(void *handle, uint32_t id, int32_t param1, int32_t param2, int32_t param3,
                                int32_t size, void *outData)
{
    (void)param2;
    (void)param3;
    static uint8_t buffer[MAX_NAMES * NAME_LEN + 64];
    size_t actual = 0;
    uint32_t type;
    pthread_mutex_lock(&lrsc_lock);
    Ref *ref = find_ref(handle);
    uint32_t err = ref ? read_property(ref, id, param1, buffer, sizeof buffer, &actual, &type) : STUB_ERR_INVALID_HANDLE;
    if (err == STUB_ERR_OK)
    {
        memcpy(outData, buffer, actual < (size_t)size ? actual : (size_t)size);
    }
    pthread_mutex_unlock(&lrsc_lock);
    return err;
}

uint32_t EdsLRSCSetPropertyData(void *handle, uint32_t id, int32_t param1, int32_t param2, int32_t param3,
                                int32_t size, const void *data)
{
    (void)param2;
    (void)param3;
    pthread_mutex_lock(&lrsc_lock);
    Ref *ref = find_ref(handle);
    uint32_t err = ref ? write_property(ref, id, param1, (size_t)size, data) : STUB_ERR_INVALID_HANDLE;
    pthread_mutex_unlock(&lrsc_lock);
    return err;
}

/* Writes the camera DLO file of a lens from its downloaded DLO data. */
uint32_t EdsLRSCGetCameraDLO(LensInfo info, const char *dstFileName)
{
    char path[PATH_LEN];
    downloaded_dlo_path(path, info.dloID);
    FILE *in = fopen(path, "rb");
    if (in == NULL)
    {
        return STUB_ERR_FILE;
    }
    FILE *out = fopen(dstFileName, "wb");
    if (out == NULL)
    {
        fclose(in);
        return STUB_ERR_FILE;
    }
    fseek(in, 0, SEEK_END);
    uint32_t length = (uint32_t)ftell(in);
    fseek(in, 0, SEEK_SET);
    uint8_t header[12];
    memcpy(header, "CDL1", 4);
    memcpy(header + 4, &info.dloID, 4);
    put_u32(header + 8, length);
    int ok = fwrite(header, 1, sizeof header, out) == sizeof header;
    char buffer[4096];
    size_t n;
    while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
    {
        ok = ok && fwrite(buffer, 1, n, out) == n;
    }
    fclose(in);
    ok = (fclose(out) == 0) && ok;
    return ok ? STUB_ERR_OK : STUB_ERR_FILE;
}
