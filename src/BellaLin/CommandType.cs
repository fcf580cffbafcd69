/*
 * Lists command kinds as sequential values starting at zero, so None is the default of any unset
 * CommandType.
 */
namespace BellaLin
{
    public enum CommandType
    {
        None,
        Download,
        DownloadEvf,
        UILock,
        TakePicture,
        GetProperty,
        GetVolumeInfo,
        DirectoryObject,
        ReleaseSwitch,
        SetProperty,
        GetCtgInfo,
        GetDispInfo
    }
}
