/*
 * Stand-in for EDSDK.dll, the camera SDK, and so for the camera itself, which this machine
 * cannot have.
 *
 * The connected cameras come from the plain text description that EDSDK_STUB_CAMERAS names
 * (see cameras.txt); unset, or no camera in it, means no camera. The description is read again
 * while the program runs: a camera that leaves it is disconnected, and a changed mounted lens
 * is reported. What the program writes to a camera (its lens list, uploaded DLO data) is kept
 * in "<description>.saved".
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#include "stub.h"

#define MAX_CAMERAS 8
#define WARNING_SECONDS 3

#define PROP_PRODUCT_NAME 0x00000002u
#define PROP_FIRMWARE_VERSION 0x00000007u
#define PROP_EVF_OUTPUT_DEVICE 0x00000500u
#define PROP_MODEL_ID 0x01000001u
#define PROP_SHUTTER_COUNTER 0x01000022u
#define PROP_LENS_ID 0x01000211u
#define PROP_EVF_SETTING 0x01000000u

#define CMD_EXTEND_SHUTDOWN_TIMER 1u
#define CMD_RECOVER_LENS_DATA 0x00000302u
#define CMD_UPLOAD_DLO_CHUNK 768u
#define CMD_STORE_DLO 769u
#define STATUS_UI_LOCK 0u
#define STATUS_UI_UNLOCK 1u

#define PROPERTY_EVENT_CHANGED 0x00000101u
#define STATE_EVENT_SHUTDOWN 0x00000301u
#define STATE_EVENT_WILL_SOON_SHUTDOWN 0x00000303u

typedef uint32_t (*PropertyEventHandler)(uint32_t event, uint32_t id, uint32_t param, void *context);
typedef uint32_t (*StateEventHandler)(uint32_t event, uint32_t param, void *context);

/* EDSDK.EdsDeviceInfo. */
typedef struct
{
    char szPortName[256];
    char szDeviceDescription[256];
    uint32_t reserved;
} DeviceInfo;

/* EDSDK.EdsSetImageRecoveryData. */
typedef struct
{
    uint32_t totalSize;
    uint32_t bufferSize;
    uint32_t offset;
    const uint8_t *data;
} ImageRecoveryData;

typedef struct
{
    /* from the description */
    char description[256];
    char port[256];
    uint32_t reserved;
    char product[64];
    char firmware[32];
    uint32_t model;
    uint32_t shutter_counter;
    char lens_name[NAME_LEN];
    uint32_t lens_id;
    uint32_t session_error;
    int dlo_status_error;
    int lock_busy;
    int auto_power_off;
    /* state */
    int connected;
    int dlo_corrupted;
    int session_open;
    time_t power_off_at;
    int warned;
    PropertyEventHandler property_handler;
    void *property_context;
    StateEventHandler state_handler;
    void *state_context;
    char names[MAX_NAMES][NAME_LEN];
    int name_count;
    int32_t dlo[MAX_DLO];
    int dlo_count;
    uint8_t *upload;
    uint32_t upload_size;
    int32_t pending_dlo[MAX_DLO];
    int pending_count;
} Camera;

static pthread_mutex_t camera_lock = PTHREAD_MUTEX_INITIALIZER;
static Camera cameras[MAX_CAMERAS];
static int camera_count;
static int camera_list;
static int initialized;
static pthread_t watcher;
static volatile int watching;

/* ---- description and saved state ------------------------------------------------------- */

static void copy_text(char *to, size_t size, const char *from)
{
    snprintf(to, size, "%s", from);
}

static const char *description_path(void)
{
    const char *path = getenv("EDSDK_STUB_CAMERAS");
    return (path != NULL && *path != '\0') ? path : NULL;
}

/* Blocks start with "[camera]"; the lines in them are "key = value"; '#' starts a comment. */
static int read_description(Camera *out)
{
    const char *path = description_path();
    FILE *file = path ? fopen(path, "r") : NULL;
    if (file == NULL)
    {
        return 0;
    }
    int count = 0;
    Camera *camera = NULL;
    char line[512];
    while (fgets(line, sizeof line, file) != NULL)
    {
        char *text = trim(line);
        if (*text == '#' || *text == '\0')
        {
            continue;
        }
        if (strcmp(text, "[camera]") == 0)
        {
            camera = (count < MAX_CAMERAS) ? &out[count++] : NULL;
            if (camera != NULL)
            {
                memset(camera, 0, sizeof *camera);
            }
            continue;
        }
        char *equals = strchr(text, '=');
        if (camera == NULL || equals == NULL)
        {
            continue;
        }
        *equals = '\0';
        char *key = trim(text);
        char *value = trim(equals + 1);
        unsigned long number = strtoul(value, NULL, 0);
        if (strcmp(key, "description") == 0)
            copy_text(camera->description, sizeof camera->description, value);
        else if (strcmp(key, "port") == 0)
            copy_text(camera->port, sizeof camera->port, value);
        else if (strcmp(key, "reserved") == 0)
            camera->reserved = (uint32_t)number;
        else if (strcmp(key, "product") == 0)
            copy_text(camera->product, sizeof camera->product, value);
        else if (strcmp(key, "firmware") == 0)
            copy_text(camera->firmware, sizeof camera->firmware, value);
        else if (strcmp(key, "model") == 0)
            camera->model = (uint32_t)number;
        else if (strcmp(key, "shutter_counter") == 0)
            camera->shutter_counter = (uint32_t)number;
        else if (strcmp(key, "lens_name") == 0)
            copy_text(camera->lens_name, sizeof camera->lens_name, value);
        else if (strcmp(key, "lens_id") == 0)
            camera->lens_id = (uint32_t)number;
        else if (strcmp(key, "session_error") == 0)
            camera->session_error = (uint32_t)number;
        else if (strcmp(key, "dlo_corrupted") == 0)
            camera->dlo_corrupted = (int)number;
        else if (strcmp(key, "dlo_status_error") == 0)
            camera->dlo_status_error = (int)number;
        else if (strcmp(key, "lock_busy") == 0)
            camera->lock_busy = (int)number;
        else if (strcmp(key, "auto_power_off") == 0)
            camera->auto_power_off = (int)number;
    }
    fclose(file);
    return count;
}

/* "<port>|<lens name>|<lens name>..." then "<port>|dlo|<file ID>..." lines. */
static void load_saved(Camera *camera)
{
    char path[PATH_LEN];
    snprintf(path, sizeof path, "%s.saved", description_path());
    FILE *file = fopen(path, "r");
    if (file == NULL)
    {
        return;
    }
    char line[MAX_NAMES * NAME_LEN];
    while (fgets(line, sizeof line, file) != NULL)
    {
        trim(line);
        char *field = strtok(line, "|");
        if (field == NULL || strcmp(field, camera->port) != 0)
        {
            continue;
        }
        field = strtok(NULL, "|");
        if (field != NULL && strcmp(field, "names") == 0)
        {
            camera->name_count = 0;
            while ((field = strtok(NULL, "|")) != NULL && camera->name_count < MAX_NAMES)
            {
                copy_text(camera->names[camera->name_count++], NAME_LEN, field);
            }
        }
        else if (field != NULL && strcmp(field, "dlo") == 0)
        {
            camera->dlo_count = 0;
            while ((field = strtok(NULL, "|")) != NULL && camera->dlo_count < MAX_DLO)
            {
                camera->dlo[camera->dlo_count++] = (int32_t)strtol(field, NULL, 0);
            }
        }
    }
    fclose(file);
}

/* Rewrites the saved file: this camera's lines replace its old ones, the others stay. */
static void save(const Camera *camera)
{
    char path[PATH_LEN], temp[PATH_LEN + 8];
    snprintf(path, sizeof path, "%s.saved", description_path());
    snprintf(temp, sizeof temp, "%s.tmp", path);
    FILE *out = fopen(temp, "w");
    if (out == NULL)
    {
        return;
    }
    FILE *in = fopen(path, "r");
    if (in != NULL)
    {
        char line[MAX_NAMES * NAME_LEN];
        size_t port_length = strlen(camera->port);
        while (fgets(line, sizeof line, in) != NULL)
        {
            if (strncmp(line, camera->port, port_length) != 0 || line[port_length] != '|')
            {
                fputs(line, out);
            }
        }
        fclose(in);
    }
    fprintf(out, "%s|names", camera->port);
    for (int i = 0; i < camera->name_count; i++)
    {
        fprintf(out, "|%s", camera->names[i]);
    }
    fprintf(out, "\n%s|dlo", camera->port);
    for (int i = 0; i < camera->dlo_count; i++)
    {
        fprintf(out, "|%d", camera->dlo[i]);
    }
    fprintf(out, "\n");
    fclose(out);
    rename(temp, path);
}

/* ---- events ---------------------------------------------------------------------------- */

typedef struct
{
    int state;
    uint32_t event;
    uint32_t id;
    PropertyEventHandler property_handler;
    StateEventHandler state_handler;
    void *context;
} Event;

/* Reads the description again: a camera that left it is disconnected, a changed lens is
 * reported, and the auto power-off timer runs. Called with the lock held; the events are sent
 * after it is released. */
static int poll_cameras(Event *events, int capacity)
{
    static Camera now[MAX_CAMERAS];
    int count = read_description(now);
    int n = 0;
    time_t t = time(NULL);
    for (int i = 0; i < camera_count; i++)
    {
        Camera *camera = &cameras[i];
        if (!camera->connected)
        {
            continue;
        }
        const Camera *seen = NULL;
        for (int j = 0; j < count; j++)
        {
            if (strcmp(now[j].port, camera->port) == 0)
            {
                seen = &now[j];
            }
        }
        int power_off = camera->session_open && camera->auto_power_off > 0 && t >= camera->power_off_at;
        if (seen == NULL || power_off)
        {
            camera->connected = 0;
            camera->session_open = 0;
            if (camera->state_handler != NULL && n < capacity)
            {
                events[n++] = (Event){1, STATE_EVENT_SHUTDOWN, 0, NULL, camera->state_handler, camera->state_context};
            }
            continue;
        }
        if (camera->session_open && camera->auto_power_off > 0 && !camera->warned &&
            t >= camera->power_off_at - WARNING_SECONDS && camera->state_handler != NULL && n < capacity)
        {
            camera->warned = 1;
            events[n++] = (Event){1, STATE_EVENT_WILL_SOON_SHUTDOWN, WARNING_SECONDS, NULL, camera->state_handler, camera->state_context};
        }
        if (strcmp(seen->lens_name, camera->lens_name) != 0 || seen->lens_id != camera->lens_id)
        {
            copy_text(camera->lens_name, sizeof camera->lens_name, seen->lens_name);
            camera->lens_id = seen->lens_id;
            if (camera->property_handler != NULL && n + 2 <= capacity)
            {
                events[n++] = (Event){0, PROPERTY_EVENT_CHANGED, PROP_LENS_NAME, camera->property_handler, NULL, camera->property_context};
                events[n++] = (Event){0, PROPERTY_EVENT_CHANGED, PROP_LENS_ID, camera->property_handler, NULL, camera->property_context};
            }
        }
    }
    return n;
}

static void *watch(void *unused)
{
    (void)unused;
    while (watching)
    {
        Event events[MAX_CAMERAS * 3];
        pthread_mutex_lock(&camera_lock);
        int n = poll_cameras(events, MAX_CAMERAS * 3);
        pthread_mutex_unlock(&camera_lock);
        for (int i = 0; i < n && watching; i++)
        {
            if (events[i].state)
            {
                events[i].state_handler(events[i].event, events[i].id, events[i].context);
            }
            else
            {
                events[i].property_handler(events[i].event, events[i].id, 0, events[i].context);
            }
        }
        usleep(200000);
    }
    return NULL;
}

/* ---- handles --------------------------------------------------------------------------- */

/* The camera of a handle while it is connected, else NULL. */
static Camera *connected_camera(void *handle)
{
    if (!initialized || handle < (void *)cameras || handle >= (void *)(cameras + camera_count))
    {
        return NULL;
    }
    Camera *camera = handle;
    return camera->connected ? camera : NULL;
}

/* Finds the cameras of the description; ones already known keep their state. */
static void refresh_cameras(void)
{
    static Camera now[MAX_CAMERAS];
    int count = read_description(now);
    for (int i = 0; i < count; i++)
    {
        int known = -1;
        for (int j = 0; j < camera_count; j++)
        {
            if (strcmp(cameras[j].port, now[i].port) == 0)
            {
                known = j;
            }
        }
        if (known >= 0 && cameras[known].connected)
        {
            continue;
        }
        if (known < 0)
        {
            if (camera_count == MAX_CAMERAS)
            {
                continue;
            }
            known = camera_count++;
        }
        free(cameras[known].upload);
        cameras[known] = now[i];
        cameras[known].connected = 1;
        load_saved(&cameras[known]);
    }
}

/* ---- properties ------------------------------------------------------------------------ */

static uint32_t read_property(Camera *camera, uint32_t id, uint8_t *buffer, size_t capacity, size_t *size, uint32_t *type)
{
    const char *text = NULL;
    uint32_t number = 0;
    *type = DATA_TYPE_UINT32;
    *size = 4;
    switch (id)
    {
    case PROP_PRODUCT_NAME:
        text = camera->product;
        break;
    case PROP_FIRMWARE_VERSION:
        text = camera->firmware;
        break;
    case PROP_LENS_NAME:
        text = camera->lens_name;
        break;
    case PROP_MODEL_ID:
        number = camera->model;
        break;
    case PROP_SHUTTER_COUNTER:
        number = camera->shutter_counter;
        break;
    case PROP_LENS_ID:
        number = camera->lens_id;
        break;
    case PROP_EVF_OUTPUT_DEVICE:
        number = 0;
        break;
    case PROP_LENS_CONTROL_PARAM:
        *type = DATA_TYPE_BYTES;
        *size = encode_lens_list(buffer, capacity, camera->model, camera->names, camera->name_count);
        return STUB_ERR_OK;
    case PROP_DLO_STATUS:
        if (camera->dlo_status_error)
        {
            return STUB_ERR_COMM;
        }
        *type = DATA_TYPE_BYTES;
        *size = encode_dlo_status(buffer);
        return STUB_ERR_OK;
    case PROP_DLO_LIST_SD_DATA:
        if (camera->dlo_corrupted)
        {
            return STUB_ERR_DLO_CORRUPTED;
        }
        *type = DATA_TYPE_BYTES;
        *size = encode_dlo_list(buffer, capacity, camera->dlo, camera->dlo_count);
        return STUB_ERR_OK;
    default:
        return STUB_ERR_NOT_SUPPORTED;
    }
    if (text != NULL)
    {
        *type = DATA_TYPE_STRING;
        *size = strlen(text) + 1;
        memcpy(buffer, text, *size);
    }
    else
    {
        memcpy(buffer, &number, 4);
    }
    return STUB_ERR_OK;
}

/* Stores each complete uploaded DLO file's ID in the camera's DLO list. */
static void store_uploads(Camera *camera)
{
    for (int i = 0; i < camera->pending_count; i++)
    {
        int known = 0;
        for (int j = 0; j < camera->dlo_count; j++)
        {
            known = known || camera->dlo[j] == camera->pending_dlo[i];
        }
        if (!known && camera->dlo_count < MAX_DLO)
        {
            camera->dlo[camera->dlo_count++] = camera->pending_dlo[i];
        }
    }
    camera->pending_count = 0;
    save(camera);
}

/* ---- exported functions ---------------------------------------------------------------- */

uint32_t EdsInitializeSDK(void)
{
    pthread_mutex_lock(&camera_lock);
    for (int i = 0; i < camera_count; i++)
    {
        free(cameras[i].upload);
    }
    memset(cameras, 0, sizeof cameras);
    camera_count = 0;
    initialized = 1;
    pthread_mutex_unlock(&camera_lock);
    if (!watching)
    {
        watching = 1;
        pthread_create(&watcher, NULL, watch, NULL);
    }
    return STUB_ERR_OK;
}

uint32_t EdsTerminateSDK(void)
{
    if (watching)
    {
        watching = 0;
        if (!pthread_equal(pthread_self(), watcher))
        {
            pthread_join(watcher, NULL);
        }
    }
    pthread_mutex_lock(&camera_lock);
    initialized = 0;
    pthread_mutex_unlock(&camera_lock);
    return STUB_ERR_OK;
}

uint32_t EdsRelease(void *handle)
{
    (void)handle;
    return STUB_ERR_OK;
}

uint32_t EdsGetCameraList(void **outList)
{
    pthread_mutex_lock(&camera_lock);
    uint32_t err = STUB_ERR_INVALID_HANDLE;
    *outList = NULL;
    if (initialized)
    {
        refresh_cameras();
        *outList = &camera_list;
        err = STUB_ERR_OK;
    }
    pthread_mutex_unlock(&camera_lock);
    return err;
}

uint32_t EdsGetChildCount(void *list, int32_t *outCount)
{
    pthread_mutex_lock(&camera_lock);
    int count = 0;
    for (int i = 0; i < camera_count; i++)
    {
        count += cameras[i].connected;
    }
    pthread_mutex_unlock(&camera_lock);
    *outCount = count;
    return list == &camera_list ? STUB_ERR_OK : STUB_ERR_INVALID_HANDLE;
}

uint32_t EdsGetChildAtIndex(void *list, int32_t index, void **outRef)
{
    *outRef = NULL;
    if (list != &camera_list)
    {
        return STUB_ERR_INVALID_HANDLE;
    }
    pthread_mutex_lock(&camera_lock);
    for (int i = 0; i < camera_count; i++)
    {
        if (cameras[i].connected && index-- == 0)
        {
            *outRef = &cameras[i];
        }
    }
    pthread_mutex_unlock(&camera_lock);
    return *outRef ? STUB_ERR_OK : STUB_ERR_INVALID_HANDLE;
}

uint32_t EdsGetDeviceInfo(void *handle, DeviceInfo *outInfo)
{
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    memset(outInfo, 0, sizeof *outInfo);
    if (camera != NULL)
    {
        copy_text(outInfo->szPortName, sizeof outInfo->szPortName, camera->port);
        copy_text(outInfo->szDeviceDescription, sizeof outInfo->szDeviceDescription, camera->description);
        outInfo->reserved = camera->reserved;
    }
    pthread_mutex_unlock(&camera_lock);
    return camera ? STUB_ERR_OK : STUB_ERR_DEVICE_NOT_FOUND;
}

uint32_t EdsOpenSession(void *handle)
{
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    uint32_t err = camera ? camera->session_error : STUB_ERR_DEVICE_NOT_FOUND;
    if (err == STUB_ERR_OK)
    {
        camera->session_open = 1;
        camera->power_off_at = time(NULL) + camera->auto_power_off;
        camera->warned = 0;
    }
    pthread_mutex_unlock(&camera_lock);
    return err;
}

uint32_t EdsCloseSession(void *handle)
{
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    if (camera != NULL)
    {
        camera->session_open = 0;
    }
    pthread_mutex_unlock(&camera_lock);
    return camera ? STUB_ERR_OK : STUB_ERR_DEVICE_NOT_FOUND;
}

uint32_t EdsGetPropertySize(void *handle, uint32_t id, int32_t param, uint32_t *outType, int32_t *outSize)
{
    (void)param;
    static uint8_t buffer[MAX_NAMES * NAME_LEN + 64];
    size_t size = 0;
    uint32_t type = 0;
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    uint32_t err = camera ? read_property(camera, id, buffer, sizeof buffer, &size, &type) : STUB_ERR_DEVICE_NOT_FOUND;
    pthread_mutex_unlock(&camera_lock);
    *outType = type;
    *outSize = (int32_t)size;
    return err;
}

uint32_t EdsGetPropertyData(void *handle, uint32_t id, int32_t param, int32_t size, void *outData)
{
    (void)param;
    static uint8_t buffer[MAX_NAMES * NAME_LEN + 64];
    size_t actual = 0;
    uint32_t type;
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    uint32_t err = camera ? read_property(camera, id, buffer, sizeof buffer, &actual, &type) : STUB_ERR_DEVICE_NOT_FOUND;
    if (err == STUB_ERR_OK)
    {
        memcpy(outData, buffer, actual < (size_t)size ? actual : (size_t)size);
    }
    pthread_mutex_unlock(&camera_lock);
    return err;
}

uint32_t EdsSetPropertyData(void *handle, uint32_t id, int32_t param, int32_t size, const void *data)
{
    (void)param;
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    uint32_t err = camera ? STUB_ERR_NOT_SUPPORTED : STUB_ERR_DEVICE_NOT_FOUND;
    if (camera != NULL && id == PROP_EVF_SETTING)
    {
        err = STUB_ERR_OK;
    }
    else if (camera != NULL && id == PROP_LENS_CONTROL_PARAM)
    {
        uint32_t model;
        err = decode_lens_list(data, (size_t)size, &model, camera->names, &camera->name_count) ? STUB_ERR_OK : STUB_ERR_BAD_DATA;
        if (err == STUB_ERR_OK)
        {
            save(camera);
        }
    }
    pthread_mutex_unlock(&camera_lock);
    return err;
}

uint32_t EdsGetPropertyDesc(void *handle, uint32_t id, void *outDesc)
{
    (void)handle;
    (void)id;
    (void)outDesc;
    return STUB_ERR_NOT_SUPPORTED;
}

uint32_t EdsSendCommand(void *handle, uint32_t command, int32_t param)
{
    (void)param;
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    uint32_t err = camera ? STUB_ERR_OK : STUB_ERR_DEVICE_NOT_FOUND;
    if (camera != NULL)
    {
        switch (command)
        {
        case CMD_EXTEND_SHUTDOWN_TIMER:
            camera->power_off_at = time(NULL) + camera->auto_power_off;
            camera->warned = 0;
            break;
        case CMD_RECOVER_LENS_DATA:
            camera->dlo_corrupted = 0;
            break;
        case CMD_STORE_DLO:
            store_uploads(camera);
            break;
        default:
            err = STUB_ERR_NOT_SUPPORTED;
        }
    }
    pthread_mutex_unlock(&camera_lock);
    return err;
}

/* 768 carries one chunk of an uploaded DLO file; a file is complete when its last chunk
 * arrives. */
uint32_t EdsSendCommandEx(void *handle, uint32_t command, int32_t size, const void *param)
{
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    uint32_t err = camera ? STUB_ERR_NOT_SUPPORTED : STUB_ERR_DEVICE_NOT_FOUND;
    if (camera != NULL && command == CMD_UPLOAD_DLO_CHUNK && size == (int32_t)sizeof(ImageRecoveryData))
    {
        const ImageRecoveryData *chunk = param;
        err = STUB_ERR_BAD_DATA;
        if (chunk->offset == 0)
        {
            free(camera->upload);
            camera->upload = malloc(chunk->totalSize);
            camera->upload_size = chunk->totalSize;
        }
        if (camera->upload != NULL && chunk->totalSize == camera->upload_size &&
            chunk->offset + chunk->bufferSize <= camera->upload_size)
        {
            memcpy(camera->upload + chunk->offset, chunk->data, chunk->bufferSize);
            err = STUB_ERR_OK;
            int32_t id;
            if (chunk->offset + chunk->bufferSize == camera->upload_size &&
                decode_dlo_file_id(camera->upload, camera->upload_size, &id) && camera->pending_count < MAX_DLO)
            {
                camera->pending_dlo[camera->pending_count++] = id;
            }
        }
    }
    pthread_mutex_unlock(&camera_lock);
    return err;
}

/* The UI lock answers busy as many times as the description's lock_busy says. */
uint32_t EdsSendStatusCommand(void *handle, uint32_t command, int32_t param)
{
    (void)param;
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    uint32_t err = camera ? STUB_ERR_OK : STUB_ERR_DEVICE_NOT_FOUND;
    if (camera != NULL && command == STATUS_UI_LOCK && camera->lock_busy > 0)
    {
        camera->lock_busy--;
        err = STUB_ERR_DEVICE_BUSY;
    }
    pthread_mutex_unlock(&camera_lock);
    return err;
}

uint32_t EdsSetPropertyEventHandler(void *handle, uint32_t event, PropertyEventHandler handler, void *context)
{
    (void)event;
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    if (camera != NULL)
    {
        camera->property_handler = handler;
        camera->property_context = context;
    }
    pthread_mutex_unlock(&camera_lock);
    return camera ? STUB_ERR_OK : STUB_ERR_DEVICE_NOT_FOUND;
}

uint32_t EdsSetCameraStateEventHandler(void *handle, uint32_t event, StateEventHandler handler, void *context)
{
    (void)event;
    pthread_mutex_lock(&camera_lock);
    Camera *camera = connected_camera(handle);
    if (camera != NULL)
    {
        camera->state_handler = handler;
        camera->state_context = context;
    }
    pthread_mutex_unlock(&camera_lock);
    return camera ? STUB_ERR_OK : STUB_ERR_DEVICE_NOT_FOUND;
}

uint32_t EdsGetDispInfoSize(void *handle, uint32_t id, uint32_t *outType, int32_t *outSize)
{
    (void)handle;
    (void)id;
    *outType = 0;
    *outSize = 0;
    return STUB_ERR_NOT_SUPPORTED;
}

uint32_t EdsGetDispInfoData(void *handle, uint32_t id, uint32_t type, int32_t size, void *outData)
{
    (void)handle;
    (void)id;
    (void)type;
    (void)size;
    (void)outData;
    return STUB_ERR_NOT_SUPPORTED;
}

uint32_t EdsSetLvPcFlavoreditMode(void *handle, int32_t param, uint32_t mode)
{
    (void)handle;
    (void)param;
    (void)mode;
    return STUB_ERR_NOT_SUPPORTED;
}

uint32_t EdsSetLvPcFlavoreditParam(void *handle, int32_t param, const void *data, uint32_t size)
{
    (void)handle;
    (void)param;
    (void)data;
    (void)size;
    return STUB_ERR_NOT_SUPPORTED;
}
