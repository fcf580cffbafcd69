/*
 * Declares P/Invoke bindings for two native libraries, EdsLDLR.dll and EdsLRSC.dll, along with the
 * constants, enums and structs their calls exchange. Property calls in EdsLRSC take an IntPtr ref,
 * a uint property ID and three int parameters. The typed GetPropertyData overloads allocate an
 * unmanaged buffer, call the raw getter, copy the result into a managed value and free the buffer
 * before returning. Every native entry point returns a uint status code, and the managed helpers
 * pass it back unchanged rather than throwing. No managed state is kept, since all members are
 * static or plain data types.
 */
using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    /// <summary>
    /// Groups the EdsLDLR.dll imports and has no instance state, so it serves only as a container
    /// for static members and nested types. No DllImport in this file sets a CharSet, so string
    /// parameters such as dstFolderPath are passed as ANSI, zero-terminated strings.
    /// </summary>
    public class EdsLDLR
    {

        /* EdsLDLR.dll */
        [DllImport("EdsLDLR.dll")]
        public static extern uint EdsLdlrInitialize();

        [DllImport("EdsLDLR.dll")]
        public static extern uint EdsLdlrTerminate();

        [DllImport("EdsLDLR.dll")]
        public static extern uint EdsLdlrSetSaveFolder(string dstFolderPath);

        [DllImport("EdsLDLR.dll")]
        public static extern uint EdsLdlrConfirmUpdateLensData(out bool update);

        /// <summary>
        /// The members after ACTION_NONE take the next values implicitly: ACTION_DOWNLOAD is 1,
        /// ACTION_DELETE 2 and ACTION_UPDATE 3. These are the numbers the library receives in
        /// EdsDloAction.action.
        /// </summary>
        public enum UPDATE_ACTION : uint
        {
            ACTION_NONE = 0,
            ACTION_DOWNLOAD,
            ACTION_DELETE,
            ACTION_UPDATE,
        }

        /// <summary>
        /// Four consecutive uint fields make 16 bytes in default sequential layout. The struct is
        /// passed by value, so all 16 bytes are copied into the native call.
        /// </summary>
        public struct EDSLDLR_ENS_DATA_VIRSION
        {
            public uint ver1st;
            public uint ver2nd;
            public uint ver3rd;
            public uint ver4th;
        }

        /// <summary>
        /// Each element is 8 bytes, a 4-byte action code followed by a 4-byte file ID. An array of
        /// these is marshalled as one contiguous block.
        /// </summary>
        public struct EdsDloAction
        {
            public UPDATE_ACTION action;
            public int fileID;
        }

        [DllImport("EdsLDLR.dll")]
        public static extern uint EdsLdlrDloDataAction(int ver, int count, EdsDloAction[] fileID);

        /// <summary>
        /// This raw form takes a caller-owned buffer and its byte count. The overload below
        /// supplies a count of 256 and turns the buffer into a string.
        /// </summary>
        [DllImport("EdsLDLR.dll")]
        public static extern uint EdsLdlrGetLatesetComponent(EDSLDLR_ENS_DATA_VIRSION ver, int count, IntPtr outPropertyData);

        /// <summary>
        /// Uses a fixed 256-byte unmanaged buffer, empty and terminated beyond its end, and reads it
        /// back as an ANSI string whatever the returned code, so compoPath is meaningful only when
        /// err is EDS_ERR_OK. The buffer is freed only after the string has been copied into
        /// managed memory.
        /// </summary>
        public static uint EdsLdlrGetLatesetComponent(EDSLDLR_ENS_DATA_VIRSION ver, out string compoPath)
        {
            uint err = 0;
            // If the library fills all 256 counted bytes without writing a zero, offset 256 still
            // holds the terminator written below. PtrToStringAnsi then returns at most 256
            // characters and stops inside the allocation.
            IntPtr propertyData = Marshal.AllocHGlobal(257);
            Marshal.WriteByte(propertyData, 0, 0);
            Marshal.WriteByte(propertyData, 256, 0);
            err = EdsLdlrGetLatesetComponent(ver, 256, propertyData);
            compoPath = Marshal.PtrToStringAnsi(propertyData);
            Marshal.FreeHGlobal(propertyData);
            return err;
        }

        /// <summary>
        /// A delegate handed to native code must stay referenced from managed code for as long as
        /// the library may call it, or the garbage collector can reclaim it. The ref bool is
        /// marshalled as a 4-byte BOOL that the callback can write back through.
        /// </summary>
        public delegate uint EdsDloProgressCallback(int inPercent, uint inType, uint inFileID, IntPtr inContext, ref bool outCancel);

        /// <summary>
        /// The progress callback's inType: the order of these codes is the order of the texts
        /// that a progress dialog shows for them.
        /// </summary>
        public enum EdsLDLRDloTypes : uint
        {
            EdsDloType_Finish = 0,
            EdsDloType_DownLoading = 1,
            EdsDloType_Cancel = 2,
            EdsDloType_ServerError = 3,
            EdsDloType_CannotSave = 4,
        }

        /// <summary>
        /// The first argument of EdsLdlrDloDataAction.
        /// </summary>
        public enum EdsLDLRDloTransDetails : uint
        {
            EdsDloTransDetails_DownloadManagement = 1,
        }

        /// <summary>
        /// This takes EdsLDLR.EdsDloProgressCallback specifically. The identically shaped delegate
        /// in EdsLRSC is a different type and cannot be passed here without wrapping it in a new
        /// delegate.
        /// </summary>
        [DllImport("EdsLDLR.dll")]
        public static extern uint EdsLdlrSetProgressCallback(
            EdsDloProgressCallback inProgressFunc,
            EDSDK.EdsProgressOption inProgressOption,
            IntPtr inContext);

    }

    /// <summary>
    /// Groups the EdsLRSC.dll imports, property IDs, enums and the typed helpers built on
    /// EdsLRSCGetPropertyData. The property calls take an IntPtr inRef, the same type that
    /// EdsLRSCCreateRef and EdsLRSCCreateEmptyRef return through outRef.
    /// </summary>
    public class EdsLRSC
    {
        /* EdsLRSC.dll */
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCInitialize();

        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCTerminate();

        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCRetain(
            IntPtr inRef);

        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCRelease(
            IntPtr inRef);

        /// <summary>
        /// Reports both the data type and the byte size of a property. The string helper below
        /// calls this first so it can allocate exactly outSize bytes before fetching the data.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCGetPropertySize(
            IntPtr inRef,
            uint inPropertyID,
            int inParam1,
            int inParam2,
            int inParam3,
            out EDSDK.EdsDataType outDataType,
            out int outSize);

        /// <summary>
        /// This is the raw getter: the caller owns outPropertyData and passes its length in
        /// inPropertySize. Each typed overload below wraps it, and the compiler picks an overload
        /// by the type of its out parameter.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCGetPropertyData(
            IntPtr inRef,
            uint inPropertyID,
            int inParam1,
            int inParam2,
            int inParam3,
            int inPropertySize,
            IntPtr outPropertyData);

        /// <summary>
        /// AsAny marshals according to the runtime type of inPropertyData, so one signature accepts
        /// a boxed primitive or a formatted struct. When an argument's static type is byte[] or
        /// string[], overload resolution prefers the more specific forms below.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCSetPropertyData(
            IntPtr inRef,
            uint inPropertyID,
            int inParam1,
            int inParam2,
            int inParam3,
            int inPropertySize,
            [In, MarshalAs(UnmanagedType.AsAny)] object inPropertyData);

        /// <summary>
        /// A byte array goes through this signature, since Mono cannot pass an array as AsAny.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCSetPropertyData(
            IntPtr inRef,
            uint inPropertyID,
            int inParam1,
            int inParam2,
            int inParam3,
            int inPropertySize,
            byte[] inPropertyData);

        /// <summary>
        /// Each string is copied as an ANSI string, and the library receives an array of pointers
        /// to those copies.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCSetPropertyData(
            IntPtr inRef,
            uint inPropertyID,
            int inParam1,
            int inParam2,
            int inParam3,
            int inPropertySize,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 1)]
            string[] inPropertyData);

        /// <summary>
        /// Fills an EDSDK.EdsPropertyDesc directly as an out struct, so no unmanaged buffer is
        /// handled here.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCGetPropertyDesc(
            IntPtr inRef,
            uint inPropertyID,
            out EDSDK.EdsPropertyDesc outPropertyDesc);

        /// <summary>
        /// inFileName is passed as an ANSI string, and on success outRef receives an IntPtr handle.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCCreateRef(
            string inFileName,
            EDSDK.EdsFileCreateDisposition inCreateDisposition,
            EDSDK.EdsAccess inDesiredAccess,
            out IntPtr outRef);

        /// <summary>
        /// The TYPE value is passed as its 4-byte uint code, and param is forwarded unchanged.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCCreateEmptyRef(
            TYPE type,
            int param,
            out IntPtr outRef);

        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCReflectProperty(
            IntPtr inRef);

        public enum TYPE : uint
        {
            /// <summary>
            /// Each code packs four ASCII characters into one uint, with the first character in the
            /// top byte. For LDT, '.' is 0x2E, 'L' 0x4C, 'D' 0x44 and 'T' 0x54, which gives
            /// 0x2E4C4454. Read from the most significant byte down, the value spells ".LDT".
            /// </summary>
            LDT = (uint)'.' << 24 | (uint)'L' << 16 | (uint)'D' << 8 | (uint)'T',
            DPP = (uint)'.' << 24 | (uint)'D' << 16 | (uint)'P' << 8 | (uint)'P',
            AUM = (uint)'.' << 24 | (uint)'A' << 16 | (uint)'U' << 8 | (uint)'M',
        }


        public const uint PropID_WorkData = 0xa001;
        public const uint PropID_Copyright = 0xa002;

        public const uint PropID_SelectObject = 0xB001;

        /// <summary>
        /// Every inline name field in this class uses this as its SizeConst. Changing it changes
        /// the unmanaged size of EdsLRSCLensInfo, EdsSuportLensInfo, DLO_LENS_INFO and
        /// EdsLRSCDloLensInfo, and those sizes must match the library's layouts.
        /// </summary>
        public const int kMAX_LENSNAME_LEN = 64;

        /// <summary>
        /// Lens registration IDs: the model's catalogue, the camera's capacity, the name of a
        /// camera lens ID, the lens IDs that the last data update could not support (one a line)
        /// and the downloaded DLO lenses.
        /// </summary>
        public const uint PropID_DLR_LensCount = 0x00003001;
        public const uint PropID_DLR_LensInfo = 0x00003002;
        public const uint PropID_DLR_MaxLensCount = 0x00003003;
        public const uint PropID_DLR_CameraLensID = 0x00003004;
        public const uint PropID_DLR_LensName = 0x00003005;
        public const uint PropID_DLR_DataUpdateError = 0x00003006;
        public const uint PropID_DLR_DownloadLensCount = 0x00003007;
        public const uint PropID_DLR_DownloadLensInfo = 0x00003008;

        /// <summary>
        /// Lens correction IDs start at 0x1001, apart from the registration IDs at 0x3001 and the
        /// DLO and flash IDs at 0x2001.
        /// </summary>
        public const uint PropID_LensCorrectData = 0x00001001;
        public const uint PropID_LensNumberOfEntry = 0x00001002;
        public const uint PropID_LensInfo = 0x00001003;
        public const uint PropID_LensMaximumOfEntry = 0x00001004;
        public const uint PropID_LensRestDataCount = 0x00001005;
        /// <summary>
        /// This is a single high bit that is clear in every plain property ID here, so it can be
        /// ORed onto an ID without colliding. For example, PropID_LensInfo |
        /// PropID_FromMasterDataFlag is 0x40001003.
        /// </summary>
        public const uint PropID_FromMasterDataFlag = (0x40000000U);

        /// <summary>
        /// Each member other than UNKNOWN is a distinct single bit, so one category value can hold
        /// several bits and each can be tested with a bitwise AND. For example, 0x11 has both WIDE
        /// (0x1) and ZOOM (0x10) set, while UNKNOWN has no bit set.
        /// </summary>
        public enum EdsLensCategory : uint
        {
            UNKNOWN = 0,
            WIDE = (0x0000001),
            STANDARD = (0x0000002),
            TELEPHOTO = (0x0000004),
            MACRO = (0x0000008),
            ZOOM = (0x0000010),
            TILTSHIFT = (0x0000020),
            EFS = (0x0000040),
            CINEMA = (0x0000080),
            EFM = (0x0000100),
            D1P = (0x0000200),
            TYPE_L = (0x8000000),
            EXT14 = (0x4000000),
            EXT20 = (0x2000000),
            LENS_COMMUNI = (0x0010000),
        }

        /// <summary>
        /// Sequential layout with a 64-byte ANSI name inline gives 4 + 4 + 64 + 4 + 4 + 4 + 4 = 88
        /// bytes. This is the size that the EdsLRSCLensInfo overload of EdsLRSCGetPropertyData
        /// passes as inPropertySize.
        /// </summary>
        public struct EdsLRSCLensInfo
        {
            public UInt32 category;
            public UInt32 consumption;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = kMAX_LENSNAME_LEN)]
            public string name;
            public UInt32 extenderVersion;
            public Int32 dloID;
            public UInt32 dloStatus;
            public UInt32 dloParam;
        }

        /// <summary>
        /// The fixed-size overloads share one pattern: size the buffer with Marshal.SizeOf of the
        /// target type (4 bytes here), make the raw call, copy the value out and free the buffer.
        /// The value is copied out whatever err is, so outPropertyData is meaningful only when err
        /// is EDSDK.EDS_ERR_OK.
        /// </summary>
        public static uint EdsLRSCGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam1,
            int inParam2, int inParam3, out UInt32 outPropertyData)
        {
            int propertySize = Marshal.SizeOf(typeof(UInt32));
            IntPtr propertyData = Marshal.AllocHGlobal(propertySize);
            uint err = EdsLRSCGetPropertyData(inRef, inPropertyID, inParam1, inParam2, inParam3, propertySize, propertyData);
            outPropertyData = (uint)Marshal.PtrToStructure(propertyData, typeof(UInt32));
            Marshal.FreeHGlobal(propertyData);
            return err;
        }

        public static uint EdsLRSCGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam1,
            int inParam2, int inParam3, out byte outPropertyData)
        {
            // inPropertySize is 1, so the library is told the buffer holds a single byte.
            int propertySize = Marshal.SizeOf(typeof(byte));
            IntPtr propertyData = Marshal.AllocHGlobal(propertySize);
            uint err = EdsLRSCGetPropertyData(inRef, inPropertyID, inParam1, inParam2, inParam3, propertySize, propertyData);
            outPropertyData = (byte)Marshal.PtrToStructure(propertyData, typeof(byte));
            Marshal.FreeHGlobal(propertyData);
            return err;
        }

        public static uint EdsLRSCGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam1,
            int inParam2, int inParam3, out Int16 outPropertyData)
        {
            // The 2-byte buffer is read back as a signed value, so a stored 0xFFFF comes back as
            // -1.
            int propertySize = Marshal.SizeOf(typeof(Int16));
            IntPtr propertyData = Marshal.AllocHGlobal(propertySize);
            uint err = EdsLRSCGetPropertyData(inRef, inPropertyID, inParam1, inParam2, inParam3, propertySize, propertyData);
            outPropertyData = (Int16)Marshal.PtrToStructure(propertyData, typeof(Int16));
            Marshal.FreeHGlobal(propertyData);
            return err;
        }

        public static uint EdsLRSCGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam1,
            int inParam2, int inParam3, out EDSDK.EdsTime outPropertyData)
        {
            // The buffer size comes from the EdsTime declaration in EDSDK, so the buffer always
            // matches whatever that struct declares.
            int propertySize = Marshal.SizeOf(typeof(EDSDK.EdsTime));
            IntPtr propertyData = Marshal.AllocHGlobal(propertySize);
            uint err = EdsLRSCGetPropertyData(inRef, inPropertyID, inParam1, inParam2, inParam3, propertySize, propertyData);
            outPropertyData = (EDSDK.EdsTime)Marshal.PtrToStructure(propertyData, typeof(EDSDK.EdsTime));
            Marshal.FreeHGlobal(propertyData);
            return err;
        }

        /// <summary>
        /// Unlike the fixed-size overloads, this asks the library for the size first and then
        /// fetches exactly that many bytes. If either call fails, outPropertyData stays
        /// string.Empty and the code from the failing call is returned. No buffer is allocated when
        /// the size query fails.
        /// </summary>
        public static uint EdsLRSCGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam1,
            int inParam2, int inParam3, out string outPropertyData)
        {
            uint err = 0;
            outPropertyData = string.Empty;

            EDSDK.EdsDataType dataType;
            int propertySize;
            err = EdsLRSCGetPropertySize(inRef, inPropertyID, inParam1, inParam2, inParam3, out dataType, out propertySize);
            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr propertyData = Marshal.AllocHGlobal(propertySize);
                err = EdsLRSCGetPropertyData(inRef, inPropertyID, inParam1, inParam2, inParam3, propertySize, propertyData);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Reading stops at the first zero byte, so any bytes after it within
                    // propertySize are dropped.
                    outPropertyData = Marshal.PtrToStringAnsi(propertyData);
                }
                // The buffer is freed after both a successful and a failed data call, and only
                // once the string has been copied into managed memory.
                Marshal.FreeHGlobal(propertyData);
            }
            return err;
        }

        public static uint EdsLRSCGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam1,
            int inParam2, int inParam3, out EDSDK.EdsPoint outPropertyData)
        {
            int propertySize = Marshal.SizeOf(typeof(EDSDK.EdsPoint));
            IntPtr propertyData = Marshal.AllocHGlobal(propertySize);
            uint err = EdsLRSCGetPropertyData(inRef, inPropertyID, inParam1, inParam2, inParam3, propertySize, propertyData);
            outPropertyData = (EDSDK.EdsPoint)Marshal.PtrToStructure(propertyData, typeof(EDSDK.EdsPoint));
            Marshal.FreeHGlobal(propertyData);
            return err;
        }

        /// <summary>
        /// The buffer is 88 bytes. PtrToStructure converts the inline 64-byte name into a managed
        /// string that ends at the first zero within those bytes.
        /// </summary>
        public static uint EdsLRSCGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam1,
            int inParam2, int inParam3, out EdsLRSCLensInfo outPropertyData)
        {
            int propertySize = Marshal.SizeOf(typeof(EdsLRSCLensInfo));
            IntPtr propertyData = Marshal.AllocHGlobal(propertySize);
            uint err = EdsLRSCGetPropertyData(inRef, inPropertyID, inParam1, inParam2, inParam3, propertySize, propertyData);
            outPropertyData = (EdsLRSCLensInfo)Marshal.PtrToStructure(propertyData, typeof(EdsLRSCLensInfo));
            Marshal.FreeHGlobal(propertyData);
            return err;
        }

        /// <summary>
        /// The inline layout is 64 + 4 + 4 + 4 = 76 bytes: the name first, then category and two
        /// status fields that share the EDSLRSC_LENS_STATUS codes.
        /// </summary>
        public struct EdsSuportLensInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = kMAX_LENSNAME_LEN)]
            public string name;
            public uint category;
            public EDSLRSC_LENS_STATUS status;
            public EDSLRSC_LENS_STATUS lacStatus;
        }

        /// <summary>
        /// Both status and lacStatus in EdsSuportLensInfo take these eight codes, 0 to 7.
        /// </summary>
        public enum EDSLRSC_LENS_STATUS : uint
        {
            OFF = 0, /* OFF */
            ON = 1,  /* ON */
            UPDATE = 2,
            UPDATE_ON = 3,
            ACQUIRE = 4,
            PRESET = 5,
            IMPOSSIBLE = 6,
            NOT_SUPPORTED = 7
        }

        /// <summary>
        /// Several of these values are reused by the flash IDs below. For example, 0x2005 is both
        /// PropID_LensCategory and PropID_STRB_ZoomValue, and 0x200A is both PropID_DLOListCount
        /// and PropID_STRB_FlashOutput. The number alone cannot tell the groups apart, and a switch
        /// with cases from both groups would not compile because of duplicate case labels.
        /// </summary>
        public const uint PropID_DLOStatus = 0x00002004;
        public const uint PropID_LensCategory = 0x00002005;
        public const uint PropID_AddedLensNames = 0x00002006;
        public const uint PropID_UpdateLensNames = 0x00002007;
        public const uint PropID_DLOListCount = 0x0000200A;
        public const uint PropID_DLOLensInfo = 0x0000200B;
        public const uint PropID_DLOFileIDList = 0x0000200C;
        public const uint PropID_DLOFileVersion = 0x0000200D;
        /// <summary>
        /// Like PropID_FromMasterDataFlag, this is a single high bit that is clear in every plain
        /// ID. The two flags are different bits, so both can be set on one ID; for
        /// PropID_LensCategory that gives 0x60002005.
        /// </summary>
        public const uint PropID_HiddenDataFlag = (0x20000000U);

        public const uint PropID_PossessionLensList = 0x00002020;
        public const uint PropID_DetectPossessionLensFromCamera = 0x00002021;
        public const uint PropID_DetectPossessionLensFromDownload = 0x00002022;
        public const uint PropID_DidPossessionLensChange = 0x00002023;

        public const uint PropID_SupportLensInfoCount = 0x00002024;
        public const uint PropID_SupportLensInfo = 0x00002025;

        public const uint PropID_LensAberrationCorrectionLensNameList = 0x00002026;
        public const uint PropID_ImageRecoveryDataExLensNameList = 0x00002028;
        public const uint PropID_ImageRecoveryDataEx = 0x00002029;

        public enum DLO_STATUS : uint
        {
            NONE = 0,
            INSTALLED = 1,
            UPDATE = 2,
        }

        /// <summary>
        /// The inline layout is 4 + 4 + 4 + 64 + 4 = 80 bytes, with the name after fileID rather
        /// than first as in EdsSuportLensInfo.
        /// </summary>
        public struct DLO_LENS_INFO
        {
            public UInt32 category;
            public DLO_STATUS status;
            public Int32 fileID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = kMAX_LENSNAME_LEN)]
            public string name;
            public uint lensID;
        }


        /// <summary>
        /// info is passed by value, so the whole 88-byte EdsLRSCLensInfo is copied into the call,
        /// and dstFileName is passed as ANSI.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCGetCameraDLO(EdsLRSCLensInfo info, string dstFileName);

        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCGetDLOListCount(string dstFileName, out uint count);

        /// <summary>
        /// Fills an 80-byte DLO_LENS_INFO directly through the out parameter. index is unsigned, so
        /// an int index needs a cast.
        /// </summary>
        [DllImport("EdsLRSC.dll")]
        public static extern uint EdsLRSCGetDLOListData(uint index, out DLO_LENS_INFO info);

        /// <summary>
        /// The double at offset 16 already sits on an 8-byte boundary after four uint fields, so no
        /// padding comes before it. With the 64-byte name at offset 24 and two more 4-byte fields,
        /// the struct totals 96 bytes.
        /// </summary>
        public struct EdsLRSCDloLensInfo
        {
            public UInt32 id;
            public UInt32 tele;
            public UInt32 wide;
            public UInt32 category;
            public Double openAV;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = kMAX_LENSNAME_LEN)]
            public string name;
            public Int32 fileID;
            public UInt32 version;
        }


        /// <summary>
        /// The numbering skips 0x2004, 0x2021 and 0x2025, so these IDs cannot be generated by
        /// counting up from 0x2001. Here 0x2020 and 0x2024 also equal PropID_PossessionLensList and
        /// PropID_SupportLensInfoCount.
        /// </summary>
        public const uint PropID_StroboSettingStatus = 0x00002001;
        public const uint PropID_StroboWirelessSettingStatus = 0x00002002;

        public const uint PropID_STRB_FlashMode = 0x00002003;
        public const uint PropID_STRB_ZoomValue = 0x00002005;
        public const uint PropID_STRB_FEBValue = 0x00002006;
        public const uint PropID_STRB_FlashCompensation = 0x00002007;
        public const uint PropID_STRB_SyncroTiming = 0x00002008;
        public const uint PropID_STRB_ETTL2FlashExposureMode = 0x00002009;
        public const uint PropID_STRB_FlashOutput = 0x0000200A;
        public const uint PropID_STRB_FlashCount = 0x0000200B;
        public const uint PropID_STRB_FlashFrequency = 0x0000200C;
        public const uint PropID_STRB_ExtStroboFiring = 0x0000200D;
        public const uint PropID_STRB_WirelessSetting = 0x0000200E;
        public const uint PropID_STRB_WirelessMode = 0x0000200F;
        public const uint PropID_STRB_WirelessFunction = 0x00002010;
        public const uint PropID_STRB_MasterFiring = 0x00002011;
        public const uint PropID_STRB_GroupSetting = 0x00002012;
        public const uint PropID_STRB_ChannelSetting = 0x00002013;
        public const uint PropID_STRB_FiringRatio = 0x00002014;
        public const uint PropID_STRB_FlashCompGroupC = 0x00002015;
        public const uint PropID_STRB_FlashOutputGroupA = 0x00002016;
        public const uint PropID_STRB_FlashOutputGroupB = 0x00002017;
        public const uint PropID_STRB_FlashOutputGroupC = 0x00002018;
        public const uint PropID_STRB_FlashCompensationGroupAB = 0x00002019;
        public const uint PropID_STRB_BuiltInFlashCompensation = 0x0000201A;
        public const uint PropID_STRB_ExternalFlashCompensation = 0x0000201B;
        public const uint PropID_STRB_BuiltInExternalOutputRatio = 0x0000201C;
        public const uint PropID_STRB_ExteranalFlashOutput = 0x0000201D;
        public const uint PropID_STRB_TargetFlash = 0x0000201E;
        public const uint PropID_STRB_DataCaption = 0x0000201F;
        public const uint PropID_STRB_IsValidWirelessFunction = 0x00002020;
        public const uint PropID_STRB_ExpCompSettingStep = 0x00002022;
        public const uint PropID_STRB_ExpCompSettingStepGroupC = 0x00002023;
        public const uint PropID_STRB_RadioID = 0x00002024;
        public const uint PropID_STRB_FlashModeGroupA = 0x00002026;
        public const uint PropID_STRB_FlashCompGroupA = 0x00002027;
        public const uint PropID_STRB_FlashModeGroupB = 0x00002028;
        public const uint PropID_STRB_FlashCompGroupB = 0x00002029;
        public const uint PropID_STRB_FlashModeGroupC = 0x0000202A;
        public const uint PropID_STRB_FlashModeGroupD = 0x0000202B;
        public const uint PropID_STRB_FlashCompGroupD = 0x0000202C;
        public const uint PropID_STRB_FlashOutputGroupD = 0x0000202D;
        public const uint PropID_STRB_FlashModeGroupE = 0x0000202E;
        public const uint PropID_STRB_FlashCompGroupE = 0x0000202F;
        public const uint PropID_STRB_FlashOutputGroupE = 0x00002030;
        public const uint PropID_STRB_FlashFrequencyEx = 0x00002031;

        /// <summary>
        /// This has the same signature as EdsLDLR.EdsDloProgressCallback but is a separate delegate
        /// type. An instance of one cannot be assigned to the other without creating a new
        /// delegate.
        /// </summary>
        public delegate uint EdsDloProgressCallback(int inPercent, uint inType, uint inFileID, IntPtr inContext, ref bool outCancel);

        public enum EdsStroboSettingStatus : uint
        {
            STROBO_SETTING_STATUS_OK = 0x00000000U,
            STROBO_SETTING_STATUS_NG = 0x00000001U,
            STROBO_SETTING_STATUS_ENTER = 0x00000002U,
            STROBO_SETTING_STATUS_SET = 0x00000003U,
            STROBO_SETTING_STATUS_EXIT = 0x00000004U
        }

        public enum EdsStroboType : uint
        {
            STROBO_TYPE_LEGACY = 0x00000000U,
            STROBO_TYPE_NEW = 0x00000001U
        }


        public enum EdsStroboWirelessFunctionAvailable : uint
        {
            STROBO_WIRELESS_AVAILABLE = 0x00000000U,
            STROBO_WIRELESS_UNAVAILABLE = 0x00000001U,
        }

        /// <summary>
        /// NUM (9) equals the number of function codes, 0 through 8, so it can size a table indexed
        /// by these codes.
        /// </summary>
        public enum EdsStroboWirelessFunction : uint
        {
            STROBO_WIRELESS_FUNCTION_DISABLE = 0x00000000U,
            STROBO_WIRELESS_FUNCTION_ENABLE = 0x00000001U,
            STROBO_WIRELESS_FUNCTION_IN_EXT = 0x00000002U,
            STROBO_WIRELESS_FUNCTION_EXT = 0x00000003U,
            STROBO_WIRELESS_FUNCTION_ABC = 0x00000004U,
            STROBO_WIRELESS_FUNCTION_IN_AND_EXT = 0x00000005U,
            STROBO_WIRELESS_FUNCTION_IN_ABC = 0x00000006U,
            STROBO_WIRELESS_FUNCTION_COM_LIGHT = 0x00000007U,
            STROBO_WIRELESS_FUNCTION_COM_RADIO = 0x00000008U,
            STROBO_WIRELESS_FUNCTION_NUM = 0x00000009U
        }

        /// <summary>
        /// The BUILTIN variants follow the three plain groups at codes 3 to 5, and NUM (6) counts
        /// all six.
        /// </summary>
        public enum EdsStroboWirelessGroup : uint
        {
            STROBO_WIRELESS_GROUP_A = 0x00000000U,
            STROBO_WIRELESS_GROUP_AB = 0x00000001U,
            STROBO_WIRELESS_GROUP_ABC = 0x00000002U,
            STROBO_WIRELESS_GROUP_BUILTIN_A = 0x00000003U,
            STROBO_WIRELESS_GROUP_BUILTIN_AB = 0x00000004U,
            STROBO_WIRELESS_GROUP_BUILTIN_ABC = 0x00000005U,
            STROBO_WIRELESS_GROUP_NUM = 0x00000006U
        }

        /// <summary>
        /// Codes rise from 0 to 12 as the weight moves from the first number to the second, with
        /// the even 10:10 at 6 in the middle. NUM (13) is the number of ratios.
        /// </summary>
        public enum EdsStroboWirelessFlashRatio : uint
        {
            STROBO_FLASH_RATIO8010 = 0x00000000U, // 80:10
            STROBO_FLASH_RATIO5610 = 0x00000001U, // 56:10
            STROBO_FLASH_RATIO4010 = 0x00000002U, // 40:10
            STROBO_FLASH_RATIO2810 = 0x00000003U, // 28:10
            STROBO_FLASH_RATIO2010 = 0x00000004U, // 20:10
            STROBO_FLASH_RATIO1410 = 0x00000005U, // 14:10
            STROBO_FLASH_RATIO1010 = 0x00000006U, // 10:10
            STROBO_FLASH_RATIO1014 = 0x00000007U, // 10:14
            STROBO_FLASH_RATIO1020 = 0x00000008U, // 10:20
            STROBO_FLASH_RATIO1028 = 0x00000009U, // 10:28
            STROBO_FLASH_RATIO1040 = 0x0000000AU, // 10:40
            STROBO_FLASH_RATIO1056 = 0x0000000BU, // 10:56
            STROBO_FLASH_RATIO1080 = 0x0000000CU, // 10:80
            STROBO_FLASH_RATIO_NUM = 0x0000000DU, // num
        }

        /// <summary>
        /// NUM (2) counts the codes before it, and EdsStroboFlashFiring below follows the same
        /// rule.
        /// </summary>
        public enum EdsStroboFlashCompensation : uint
        {
            STROBO_COMP_EVALUATIVE = 0x00000000U,
            STROBO_COMP_AVERAGE = 0x00000001U,
            STROBO_COMP_NUM = 0x00000002U
        }

        public enum EdsStroboFlashFiring : uint
        {
            STROBO_FLASH_FIRING_DISABLE = 0x00000000U,
            STROBO_FLASH_FIRING_ENABLE = 0x00000001U,
            STROBO_FLASH_FIRING_NUM = 0x00000002U
        }

        /// <summary>
        /// Codes 6 and 7 are unused, so NUM (10) is one past the highest code, NONE at 9, rather
        /// than a count of the eight modes.
        /// </summary>
        public enum EdsStroboFlashMode : uint
        {
            STROBO_MODE_ETTL2 = 0x00000000U,
            STROBO_MODE_MANUAL = 0x00000001U,
            STROBO_MODE_MULTI = 0x00000002U,
            STROBO_MODE_TTL = 0x00000003U,
            STROBO_MODE_AUTO_EXTERNAL_METERING = 0x00000004U,
            STROBO_MODE_MANUAL_EXTERNAL_METERING = 0x00000005U,
            STROBO_MODE_GROUP = 0x00000008U,
            STROBO_MODE_NONE = 0x00000009U,
            STROBO_MODE_NUM = 0x0000000AU
        }

        /// <summary>
        /// Codes do not follow focal length. The short settings 14 to 20 come after AUTO at codes 9
        /// to 14, and 135 to 300 follow at 15 to 20, so sorting by focal length needs the number in
        /// the name rather than the code. NUM (21) counts every code.
        /// </summary>
        public enum EdsStroboZoomValue : uint
        {
            STROBO_ZOOM_WIDE = 0x00000000U,
            STROBO_ZOOM_24 = 0x00000001U,
            STROBO_ZOOM_28 = 0x00000002U,
            STROBO_ZOOM_35 = 0x00000003U,
            STROBO_ZOOM_50 = 0x00000004U,
            STROBO_ZOOM_70 = 0x00000005U,
            STROBO_ZOOM_80 = 0x00000006U,
            STROBO_ZOOM_105 = 0x00000007U,
            STROBO_ZOOM_AUTO = 0x00000008U,
            STROBO_ZOOM_14 = 0x00000009U,
            STROBO_ZOOM_15 = 0x0000000AU,
            STROBO_ZOOM_16 = 0x0000000BU,
            STROBO_ZOOM_17 = 0x0000000CU,
            STROBO_ZOOM_18 = 0x0000000DU,
            STROBO_ZOOM_20 = 0x0000000EU,
            STROBO_ZOOM_135 = 0x0000000FU,
            STROBO_ZOOM_150 = 0x00000010U,
            STROBO_ZOOM_180 = 0x00000011U,
            STROBO_ZOOM_200 = 0x00000012U,
            STROBO_ZOOM_250 = 0x00000013U,
            STROBO_ZOOM_300 = 0x00000014U,
            STROBO_ZOOM_NUM = 0x00000015U
        }

        /// <summary>
        /// Each whole step in a name adds 8 to the code, and the suffixes 13, 12 and 23 add 3, 4
        /// and 5: P100 is 8, P113 is 11 and P300 is 24. A negative setting is the low byte of its
        /// two's-complement value, so N013 is 0xFD (-3 as a signed byte) and N300 is 0xE8 (-24).
        /// MAX_NUM (25) counts the settings and is not a bound on the codes.
        /// </summary>
        public enum EdsStroboFEBValue : uint
        {
            STROBO_FEB_P300 = 0x00000018U,
            STROBO_FEB_P223 = 0x00000015U,
            STROBO_FEB_P212 = 0x00000014U,
            STROBO_FEB_P213 = 0x00000013U,
            STROBO_FEB_P200 = 0x00000010U,
            STROBO_FEB_P123 = 0x0000000DU,
            STROBO_FEB_P112 = 0x0000000CU,
            STROBO_FEB_P113 = 0x0000000BU,
            STROBO_FEB_P100 = 0x00000008U,
            STROBO_FEB_P023 = 0x00000005U,
            STROBO_FEB_P012 = 0x00000004U,
            STROBO_FEB_P013 = 0x00000003U,
            STROBO_FEB_P000 = 0x00000000U,
            STROBO_FEB_N013 = 0x000000FDU,
            STROBO_FEB_N012 = 0x000000FCU,
            STROBO_FEB_N023 = 0x000000FBU,
            STROBO_FEB_N100 = 0x000000F8U,
            STROBO_FEB_N113 = 0x000000F5U,
            STROBO_FEB_N112 = 0x000000F4U,
            STROBO_FEB_N123 = 0x000000F3U,
            STROBO_FEB_N200 = 0x000000F0U,
            STROBO_FEB_N213 = 0x000000EDU,
            STROBO_FEB_N212 = 0x000000ECU,
            STROBO_FEB_N223 = 0x000000EBU,
            STROBO_FEB_N300 = 0x000000E8U,
            STROBO_FEB_MAX_NUM = 0x00000019U
        }

        /// <summary>
        /// This uses the same scheme as EdsStroboFEBValue over a wider range. P600 is 0x30 (48 = 6
        /// × 8) and N600 is 0xD0 (256 − 48), and MAX_NUM (49) counts the settings.
        /// </summary>
        public enum EdsStroboFlashCompValue : uint
        {
            STROBO_FLASH_COMP_P600 = 0x00000030U,
            STROBO_FLASH_COMP_P523 = 0x0000002DU,
            STROBO_FLASH_COMP_P512 = 0x0000002CU,
            STROBO_FLASH_COMP_P513 = 0x0000002BU,
            STROBO_FLASH_COMP_P500 = 0x00000028U,
            STROBO_FLASH_COMP_P423 = 0x00000025U,
            STROBO_FLASH_COMP_P412 = 0x00000024U,
            STROBO_FLASH_COMP_P413 = 0x00000023U,
            STROBO_FLASH_COMP_P400 = 0x00000020U,
            STROBO_FLASH_COMP_P323 = 0x0000001DU,
            STROBO_FLASH_COMP_P312 = 0x0000001CU,
            STROBO_FLASH_COMP_P313 = 0x0000001BU,
            STROBO_FLASH_COMP_P300 = 0x00000018U,
            STROBO_FLASH_COMP_P223 = 0x00000015U,
            STROBO_FLASH_COMP_P212 = 0x00000014U,
            STROBO_FLASH_COMP_P213 = 0x00000013U,
            STROBO_FLASH_COMP_P200 = 0x00000010U,
            STROBO_FLASH_COMP_P123 = 0x0000000DU,
            STROBO_FLASH_COMP_P112 = 0x0000000CU,
            STROBO_FLASH_COMP_P113 = 0x0000000BU,
            STROBO_FLASH_COMP_P100 = 0x00000008U,
            STROBO_FLASH_COMP_P023 = 0x00000005U,
            STROBO_FLASH_COMP_P012 = 0x00000004U,
            STROBO_FLASH_COMP_P013 = 0x00000003U,
            STROBO_FLASH_COMP_P000 = 0x00000000U,
            STROBO_FLASH_COMP_N013 = 0x000000FDU,
            STROBO_FLASH_COMP_N012 = 0x000000FCU,
            STROBO_FLASH_COMP_N023 = 0x000000FBU,
            STROBO_FLASH_COMP_N100 = 0x000000F8U,
            STROBO_FLASH_COMP_N113 = 0x000000F5U,
            STROBO_FLASH_COMP_N112 = 0x000000F4U,
            STROBO_FLASH_COMP_N123 = 0x000000F3U,
            STROBO_FLASH_COMP_N200 = 0x000000F0U,
            STROBO_FLASH_COMP_N213 = 0x000000EDU,
            STROBO_FLASH_COMP_N212 = 0x000000ECU,
            STROBO_FLASH_COMP_N223 = 0x000000EBU,
            STROBO_FLASH_COMP_N300 = 0x000000E8U,
            STROBO_FLASH_COMP_N313 = 0x000000E5U,
            STROBO_FLASH_COMP_N312 = 0x000000E4U,
            STROBO_FLASH_COMP_N323 = 0x000000E3U,
            STROBO_FLASH_COMP_N400 = 0x000000E0U,
            STROBO_FLASH_COMP_N413 = 0x000000DDU,
            STROBO_FLASH_COMP_N412 = 0x000000DCU,
            STROBO_FLASH_COMP_N423 = 0x000000DBU,
            STROBO_FLASH_COMP_N500 = 0x000000D8U,
            STROBO_FLASH_COMP_N513 = 0x000000D5U,
            STROBO_FLASH_COMP_N512 = 0x000000D4U,
            STROBO_FLASH_COMP_N523 = 0x000000D3U,
            STROBO_FLASH_COMP_N600 = 0x000000D0U,
            STROBO_FLASH_COMP_MAX_NUM = 0x00000031U
        }

        /// <summary>
        /// The code rises by 8 each time the number after the leading 1 doubles: 1100 is 0, 1200 is
        /// 8, 1400 is 16, up to 112800 at 0x38 (56). The 23 and 13 suffixes sit 6 and 3 below each
        /// of those codes. MAX_NUM (22) counts the settings and is smaller than most codes, so it
        /// cannot serve as an upper bound in a range check.
        /// </summary>
        public enum EdsStroboFlashValue : uint
        {
            STROBO_FLASH_VALUE1100 = 0x00000000U,
            STROBO_FLASH_VALUE1223 = 0x00000002U,
            STROBO_FLASH_VALUE1213 = 0x00000005U,
            STROBO_FLASH_VALUE1200 = 0x00000008U,
            STROBO_FLASH_VALUE1423 = 0x0000000AU,
            STROBO_FLASH_VALUE1413 = 0x0000000DU,
            STROBO_FLASH_VALUE1400 = 0x00000010U,
            STROBO_FLASH_VALUE1823 = 0x00000012U,
            STROBO_FLASH_VALUE1813 = 0x00000015U,
            STROBO_FLASH_VALUE1800 = 0x00000018U,
            STROBO_FLASH_VALUE11623 = 0x0000001AU,
            STROBO_FLASH_VALUE11613 = 0x0000001DU,
            STROBO_FLASH_VALUE11600 = 0x00000020U,
            STROBO_FLASH_VALUE13223 = 0x00000022U,
            STROBO_FLASH_VALUE13213 = 0x00000025U,
            STROBO_FLASH_VALUE13200 = 0x00000028U,
            STROBO_FLASH_VALUE16423 = 0x0000002AU,
            STROBO_FLASH_VALUE16413 = 0x0000002DU,
            STROBO_FLASH_VALUE16400 = 0x00000030U,
            STROBO_FLASH_VALUE112823 = 0x00000032U,
            STROBO_FLASH_VALUE112813 = 0x00000035U,
            STROBO_FLASH_VALUE112800 = 0x00000038U,
            STROBO_FLASH_VALUE_MAX_NUM = 0x00000016U
        }

        /// <summary>
        /// NUM (3) counts the three timings, and EdsStroboTragetFlash below follows the same rule
        /// with 2.
        /// </summary>
        public enum EdsStroboSyncroTiming : uint
        {
            STROBO_SYNCRO_TIMING_1ST_CURTAIN = 0x00000000U,
            STROBO_SYNCRO_TIMING_2ND_CURTAIN = 0x00000001U,
            STROBO_SYNCRO_TIMING_HISPEED = 0x00000002U,
            STROBO_SYNCRO_TIMING_NUM = 0x00000003U
        }

        public enum EdsStroboTragetFlash : uint
        {
            STROBO_TARGET_BUILTIN = 0x00000000U,
            STROBO_TARGET_EXTERNAL = 0x00000001U,
            STROBO_TARGET_NUM = 0x00000002U
        }
    }
}
