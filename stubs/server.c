/*
 * Stand-in for EdsLDLR.dll, the client of the maker's lens-data server, which this machine
 * cannot reach.
 *
 * The folder that EDSLDLR_STUB_SERVER names stands in for the server: a newer lens catalogue
 * (lenses.txt) and DLO data files (dlo_<file ID>.bin). Unset or missing, the server is
 * unreachable. What is "downloaded" is copied into the program's save folder.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#include "stub.h"

#define DLO_TYPE_FINISH 0u
#define DLO_TYPE_DOWNLOADING 1u
#define DLO_TYPE_CANCEL 2u
#define DLO_TYPE_SERVER_ERROR 3u
#define DLO_TYPE_CANNOT_SAVE 4u
#define ACTION_DOWNLOAD 1u

/* EdsLDLR.EdsDloProgressCallback; the BOOL out parameter is 4 bytes. */
typedef uint32_t (*ProgressCallback)(int32_t percent, uint32_t type, uint32_t fileID, void *context, int32_t *cancel);

/* EdsLDLR.EdsDloAction. */
typedef struct
{
    uint32_t action;
    int32_t fileID;
} DloAction;

char stub_save_folder[PATH_LEN];

static ProgressCallback progress_callback;
static void *progress_context;

/* The server folder, or NULL when it cannot be reached. */
static const char *server_folder(void)
{
    const char *folder = getenv("EDSLDLR_STUB_SERVER");
    struct stat st;
    if (folder == NULL || *folder == '\0' || stat(folder, &st) != 0 || !S_ISDIR(st.st_mode))
    {
        return NULL;
    }
    return folder;
}

/* Reports progress; returns nonzero when the program asks to cancel. */
static int report(int32_t percent, uint32_t type, int32_t file_id)
{
    int32_t cancel = 0;
    if (progress_callback != NULL)
    {
        progress_callback(percent, type, (uint32_t)file_id, progress_context, &cancel);
    }
    return cancel != 0;
}

uint32_t EdsLdlrInitialize(void)
{
    return STUB_ERR_OK;
}

uint32_t EdsLdlrTerminate(void)
{
    progress_callback = NULL;
    return STUB_ERR_OK;
}

uint32_t EdsLdlrSetSaveFolder(const char *dstFolderPath)
{
    struct stat st;
    if (dstFolderPath == NULL || stat(dstFolderPath, &st) != 0 || !S_ISDIR(st.st_mode))
    {
        return STUB_ERR_FILE;
    }
    snprintf(stub_save_folder, sizeof stub_save_folder, "%s", dstFolderPath);
    return STUB_ERR_OK;
}

uint32_t EdsLdlrSetProgressCallback(ProgressCallback callback, uint32_t option, void *context)
{
    (void)option;
    progress_callback = callback;
    progress_context = context;
    return STUB_ERR_OK;
}

/* Copies the server's catalogue into the save folder when it is newer than the one in use. */
uint32_t EdsLdlrConfirmUpdateLensData(int32_t *update)
{
    *update = 0;
    const char *folder = server_folder();
    if (folder == NULL)
    {
        return STUB_ERR_SERVER;
    }
    report(0, DLO_TYPE_DOWNLOADING, 0);

    char path[PATH_LEN];
    snprintf(path, sizeof path, "%s/lenses.txt", folder);
    FILE *file = fopen(path, "r");
    unsigned long version = 0;
    if (file != NULL)
    {
        char line[256];
        while (fgets(line, sizeof line, file) != NULL)
        {
            if (sscanf(line, " version %lu", &version) == 1)
            {
                break;
            }
        }
        fclose(file);
    }
    if (version > current_catalogue_version())
    {
        char saved[PATH_LEN];
        snprintf(saved, sizeof saved, "%s/lenses.txt", stub_save_folder);
        if (!copy_file(path, saved))
        {
            return STUB_ERR_FILE;
        }
        *update = 1;
    }
    report(100, DLO_TYPE_FINISH, 0);
    return STUB_ERR_OK;
}

/* Downloads each requested DLO file, reporting its progress; stops when the program cancels. */
uint32_t EdsLdlrDloDataAction(int32_t details, int32_t count, const DloAction *actions)
{
    (void)details;
    for (int i = 0; i < count; i++)
    {
        if (actions[i].action != ACTION_DOWNLOAD)
        {
            continue;
        }
        int32_t file_id = actions[i].fileID;
        const char *folder = server_folder();
        char source[PATH_LEN];
        snprintf(source, sizeof source, "%s/dlo_%d.bin", folder ? folder : "", file_id);
        if (folder == NULL || access(source, R_OK) != 0)
        {
            report(0, DLO_TYPE_SERVER_ERROR, file_id);
            continue;
        }
        for (int percent = 0; percent < 100; percent += 25)
        {
            if (report(percent, DLO_TYPE_DOWNLOADING, file_id))
            {
                report(percent, DLO_TYPE_CANCEL, file_id);
                return STUB_ERR_OK;
            }
            usleep(100000);
        }
        char target[PATH_LEN];
        downloaded_dlo_path(target, file_id);
        if (!copy_file(source, target))
        {
            report(100, DLO_TYPE_CANNOT_SAVE, file_id);
            continue;
        }
        report(100, DLO_TYPE_FINISH, file_id);
    }
    return STUB_ERR_OK;
}
