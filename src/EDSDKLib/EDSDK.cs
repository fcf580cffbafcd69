/*
 * Declares the native EDSDK.dll surface the camera code calls: error codes and IDs as uint
 * constants, structures the marshaler lays out byte for byte, callback delegates, and extern
 * functions that return a uint error code to compare with EDS_ERR_OK. EdsSetPropertyData is the
 * one managed wrapper, routing byte arrays and other values to two imports of the same native
 * entry. The user-setting helpers build and read the variable-length setting block by hand,
 * because EdsUsersetData holds a string and an array with no fixed layout.
 */
using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    /// <summary>
    /// Static P/Invoke entry points, constants and structures of EDSDK.dll, the camera SDK.
    /// </summary>
    public class EDSDK
    {
        #region error codes

        /// <summary>
        /// Each member is repeated below as a uint constant, because the imports return plain uint
        /// and a const can be compared with them or used as a case label without a cast.
        /// </summary>
        public enum EDS_ERR : uint
        {
            EDS_ERR_OK = 0x00000000,
            EDS_ERR_INVALID_HANDLE = 0x00000061,
            EDS_ERR_DEVICE_BUSY = 0x00000081,
        }

        public const uint EDS_ERR_OK = (uint)EDS_ERR.EDS_ERR_OK;
        public const uint EDS_ERR_INVALID_HANDLE = (uint)EDS_ERR.EDS_ERR_INVALID_HANDLE;
        /// <summary>
        /// The command classes raise this code as a warning rather than an error.
        /// </summary>
        public const uint EDS_ERR_DEVICE_BUSY = (uint)EDS_ERR.EDS_ERR_DEVICE_BUSY;

        #endregion

        #region property IDs

        /// <summary>
        /// Values for the inPropertyID parameter of EdsGetPropertySize, EdsGetPropertyData,
        /// EdsSetPropertyData and EdsGetPropertyDesc.
        /// </summary>
        public const uint PropID_LensName = 0x0000040D;
        public const uint PropID_Evf_OutputDevice = 0x00000500;
        public const uint PropID_Record = 0x00000510;
        public const uint PropID_LensID = 0x01000211;
        public const uint PropID_LensControlParam = 0x0100041D;
        public const uint PropID_DloStatus = 0x01000442;
        public const uint PropID_DloListSDData = 0x01000443;
        /// <summary>
        /// Display sub mode. A nonzero value means the lens dialog is no longer usable.
        /// </summary>
        public const uint PropID_NotSupportP = 0x01000030;
        /// <summary>
        /// Lens-data parser ID: the model whose lens list the parser encodes next.
        /// </summary>
        public const uint PropID_MLUP_ModelID = 0x00001010;

        #endregion

        #region commands and events

        /// <summary>
        /// Goes to an inCommand parameter; it shares its number with StateEvent_Warning, but
        /// command IDs and state event IDs travel in separate parameters, so the equal numbers do
        /// not collide.
        /// </summary>
        public const uint EDS_CMD_RecoverLensData = 0x00000302;

        /// <summary>
        /// Event IDs for the inEvnet parameter when a handler is registered, and the values a
        /// registered callback receives in inEvent.
        /// </summary>
        public const uint PropertyEvent_All = 0x00000100;
        public const uint PropertyEvent_PropertyChanged = 0x00000101;
        public const uint PropertyEvent_PropertyDescChanged = 0x00000102;

        public const uint StateEvent_All = 0x00000300;
        public const uint StateEvent_Shutdown = 0x00000301;
        public const uint StateEvent_Warning = 0x00000302;
        public const uint StateEvent_WillSoonShutDown = 0x00000303;

        #endregion

        #region lens categories

        /// <summary>
        /// Each category is mirrored from EdsLRSC.EdsLensCategory as a uint constant so it can be
        /// combined with | and tested with &amp; against uint masks without casts.
        /// </summary>
        public const uint EdsLensCategory_Wide = (uint)EdsLRSC.EdsLensCategory.WIDE;
        public const uint EdsLensCategory_Standard = (uint)EdsLRSC.EdsLensCategory.STANDARD;
        public const uint EdsLensCategory_Telephoto = (uint)EdsLRSC.EdsLensCategory.TELEPHOTO;
        public const uint EdsLensCategory_Macro = (uint)EdsLRSC.EdsLensCategory.MACRO;
        public const uint EdsLensCategory_Zoom = (uint)EdsLRSC.EdsLensCategory.ZOOM;
        public const uint EdsLensCategory_EF_S = (uint)EdsLRSC.EdsLensCategory.EFS;
        public const uint EdsLensCategory_Cinema = (uint)EdsLRSC.EdsLensCategory.CINEMA;
        /// <summary>
        /// A bit of its own, apart from every EdsLRSC.EdsLensCategory bit.
        /// </summary>
        public const uint EdsLensCategory_UnsupportedLens = 0x00100000;

        #endregion

        #region enums

        /// <summary>
        /// Only the types this code needs are named; a value returned through outDataType that has
        /// no name here still arrives as its number, so a switch on it needs a default branch.
        /// </summary>
        public enum EdsDataType : uint
        {
            Unknown = 0,
            String = 2,
            UInt32 = 9,
            ByteBlock = 13,
        }

        public enum EdsAccess : uint
        {
            Read = 0,
            Write = 1,
            ReadWrite = 2,
            Error = 0xFFFFFFFF,
        }

        public enum EdsFileCreateDisposition : uint
        {
            CreateNew = 0,
            CreateAlways,
            OpenExisting,
            OpenAlways,
            TruncateExsisting,
        }

        public enum EdsProgressOption : uint
        {
            NoReport = 0,
            Done,
            Periodically,
        }

        public enum EdsEvfViewType : uint
        {
            Edsevfviewtype_normal = 0,
            Edsevfviewtype_largemovie = 1,
        }

        /// <summary>
        /// Implicit numbering gives TV 1 through AEB 7; these numbers go to native code as
        /// inDispInfoID, so inserting or reordering members changes what is sent.
        /// </summary>
        public enum EdsDispInfoID : uint
        {
            STATE = 0,
            TV,
            AV,
            ISO,
            MESCOMP,
            COMPDOT,
            COWNTDOWN,
            AEB,
        }

        public enum EdsDispInfoType : uint
        {
            UInt32 = 0,
            Standard = 1,
        }

        #endregion

        #region structures

        /// <summary>
        /// With the default ANSI character set each ByValTStr field is an inline 256-byte buffer,
        /// so the native struct is 256 + 256 + 4 = 516 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsDeviceInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szPortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szDeviceDescription;
            /// <summary>
            /// CameraFactory decodes the camera model from this value.
            /// </summary>
            public uint reserved;
        }

        /// <summary>
        /// propDesc is an inline array of exactly 128 ints, making the struct 3 × 4 + 512 = 524
        /// bytes; the returned array has 128 elements whatever numElements holds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsPropertyDesc
        {
            public int form;
            public int access;
            public int numElements;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public int[] propDesc;
        }

        /// <summary>
        /// A user setting: a caption and a variable data block. In memory it is valid, dataSize and
        /// a 32-byte caption, followed by dataSize bytes.
        /// </summary>
        public struct EdsUsersetData
        {
            public uint valid;
            public uint dataSize;
            public string szCaption;
            /// <summary>
            /// Holds only the payload; CnvUsersetData writes this array's length as the size, not
            /// the dataSize field.
            /// </summary>
            public byte[] data;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsPictureStyleDesc
        {
            public int contrast;
            public uint sharpness;
            public int saturation;
            public int colorTone;
            public uint filterEffect;
            public uint toningEffect;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsDispInfo_Standard
        {
            public uint value;
            public uint status;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsTime
        {
            public int Year;
            public int Month;
            public int Day;
            public int Hour;
            public int Minute;
            public int Second;
            public int Milliseconds;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsPoint
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsRational
        {
            public int Numerator;
            public uint Denominator;
        }

        /// <summary>
        /// StorageType and Access fill 8 bytes, so both ulongs sit on 8-byte boundaries at offsets
        /// 8 and 16 with no padding, and the 256-byte label starts at 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsVolumeInfo
        {
            public uint StorageType;
            public EdsAccess Access;
            public ulong MaxCapacity;
            public ulong FreeSpaceInBytes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szVolumeLabel;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsLensExchangeHistory
        {
            public uint count;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] lensID;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsHDRSetting
        {
            public uint mode;
            public uint effect;
            public uint autoAlign;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsFocusInfo
        {
            public EdsPoint imagePoint;
            public EdsPoint imageSize;
            public uint pointNumber;
            public uint executeMode;
        }

        /// <summary>
        /// One chunk of an upload: 3 uints, padding to the pointer's alignment, and the pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsSetImageRecoveryData
        {
            public uint totalSize;
            public uint bufferSize;
            public uint offset;
            /// <summary>
            /// Padding puts this pointer at offset 12 in a 32-bit process and 16 in a 64-bit one,
            /// so the struct is 16 or 24 bytes; Marshal.SizeOf follows the process bitness.
            /// </summary>
            public IntPtr data;
        }

        #endregion

        #region callbacks

        /// <summary>
        /// Native code keeps only a function pointer to a delegate passed to a registration
        /// function, so the caller must keep the delegate instance referenced while it stays
        /// registered, or the garbage collector can reclaim it.
        /// </summary>
        public delegate uint EdsPropertyEventHandler(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext);

        public delegate uint EdsStateEventHandler(uint inEvent, uint inParameter, IntPtr inContext);

        #endregion

        #region functions

        [DllImport("EDSDK.dll")]
        public static extern uint EdsInitializeSDK();

        [DllImport("EDSDK.dll")]
        public static extern uint EdsTerminateSDK();

        [DllImport("EDSDK.dll")]
        public static extern uint EdsRelease(IntPtr inRef);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetCameraList(out IntPtr outCameraListRef);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetChildCount(IntPtr inRef, out int outCount);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetDeviceInfo(IntPtr inCameraRef, out EdsDeviceInfo outDeviceInfo);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsOpenSession(IntPtr inCameraRef);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsCloseSession(IntPtr inCameraRef);

        /// <summary>
        /// Reports the type and byte size of a property; EdsGetPropertyData then needs an unmanaged
        /// buffer of at least that many bytes, which the caller allocates and frees.
        /// </summary>
        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetPropertySize(IntPtr inRef, uint inPropertyID, int inParam,
            out EdsDataType outDataType, out int outSize);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam,
            int inPropertySize, IntPtr outPropertyData);

        /// <summary>
        /// AsAny marshals a boxed primitive or formatted struct as a pointer to its bytes, laid out
        /// as the marshaler lays out that type.
        /// </summary>
        [DllImport("EDSDK.dll", EntryPoint = "EdsSetPropertyData")]
        private static extern uint EdsSetPropertyDataAny(IntPtr inRef, uint inPropertyID, int inParam,
            int inPropertySize, [In, MarshalAs(UnmanagedType.AsAny)] object inPropertyData);

        [DllImport("EDSDK.dll", EntryPoint = "EdsSetPropertyData")]
        private static extern uint EdsSetPropertyDataBytes(IntPtr inRef, uint inPropertyID, int inParam,
            int inPropertySize, byte[] inPropertyData);

        /// <summary>
        /// A byte array goes through its own signature, since Mono cannot pass an array as AsAny;
        /// any other value goes as AsAny.
        /// </summary>
        public static uint EdsSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam,
            int inPropertySize, object inPropertyData)
        {
            // The as cast yields null for every other type and for a null argument, which
            // therefore go through the AsAny import; a uint value takes that path, while the array
            // from CnvUsersetData takes the byte path.
            byte[] bytes = inPropertyData as byte[];
            if (bytes != null)
            {
                return EdsSetPropertyDataBytes(inRef, inPropertyID, inParam, inPropertySize, bytes);
            }
            return EdsSetPropertyDataAny(inRef, inPropertyID, inParam, inPropertySize, inPropertyData);
        }

        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetPropertyDesc(IntPtr inRef, uint inPropertyID, out EdsPropertyDesc outPropertyDesc);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsSendCommand(IntPtr inCameraRef, uint inCommand, int inParam);

        /// <summary>
        /// inParam points to inParamSize bytes of unmanaged memory that must stay valid for the
        /// call.
        /// </summary>
        [DllImport("EDSDK.dll")]
        public static extern uint EdsSendCommandEx(IntPtr inCameraRef, uint inCommand, int inParamSize, IntPtr inParam);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsSendStatusCommand(IntPtr inCameraRef, uint inStatusCommand, int inParam);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsSetPropertyEventHandler(IntPtr inCameraRef, uint inEvnet,
            EdsPropertyEventHandler inPropertyEventHandler, IntPtr inContext);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsSetCameraStateEventHandler(IntPtr inCameraRef, uint inEvnet,
            EdsStateEventHandler inStateEventHandler, IntPtr inContext);

        /// <summary>
        /// Same size-then-data order as the property functions: the type and size reported here go
        /// back to EdsGetDispInfoData with a buffer of that size.
        /// </summary>
        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetDispInfoSize(IntPtr inCameraRef, uint inDispInfoID,
            out EdsDispInfoType outDispInfoType, out int outSize);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsGetDispInfoData(IntPtr inCameraRef, uint inDispInfoID,
            EdsDispInfoType inDispInfoType, int inSize, IntPtr outData);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsSetLvPcFlavoreditMode(IntPtr inCameraRef, int inParam, uint inMode);

        [DllImport("EDSDK.dll")]
        public static extern uint EdsSetLvPcFlavoreditParam(IntPtr inCameraRef, int inParam,
            [In, MarshalAs(UnmanagedType.AsAny)] object inData, uint inDataSize);

        #endregion

        #region user setting helpers

        /// <summary>
        /// The caption is a fixed 32-byte ANSI field, and the header is two uints plus that field:
        /// 8 + 32 = 40 bytes before the data.
        /// </summary>
        private const int UsersetCaptionSize = 32;
        private const int UsersetHeaderSize = 8 + UsersetCaptionSize;

        /// <summary>
        /// Lays out a user setting the way the camera holds it: header, caption, then the data.
        /// </summary>
        public static byte[] CnvUsersetData(EdsUsersetData data)
        {
            // A null data array counts as empty, giving a 40-byte block with size 0.
            int dataSize = (data.data == null) ? 0 : data.data.Length;
            byte[] converted = new byte[UsersetHeaderSize + dataSize];
            // BitConverter writes in the machine's byte order, which Marshal.ReadInt32 reads back
            // the same way. Example: valid 1, caption "Std" and 10 data bytes give 50 bytes: valid
            // at 0–3, 10 at 4–7, caption at 8–10, zeros to 39, data at 40–49.
            BitConverter.GetBytes(data.valid).CopyTo(converted, 0);
            BitConverter.GetBytes((uint)dataSize).CopyTo(converted, 4);
            if (data.szCaption != null)
            {
                byte[] caption = System.Text.Encoding.ASCII.GetBytes(data.szCaption);
                // At most 31 bytes are copied, so byte 39 always stays zero and terminates the
                // caption when the block is read back.
                Array.Copy(caption, 0, converted, 8, Math.Min(caption.Length, UsersetCaptionSize - 1));
            }
            if (dataSize > 0)
            {
                data.data.CopyTo(converted, UsersetHeaderSize);
            }
            return converted;
        }

        /// <summary>
        /// Reads a user setting laid out as CnvUsersetData writes it.
        /// </summary>
        public static EdsUsersetData MarshalPtrToUsersetData(IntPtr ptr)
        {
            EdsUsersetData data = new EdsUsersetData();
            // ptr must point to at least 40 + dataSize readable bytes laid out as CnvUsersetData
            // writes them.
            data.valid = (uint)Marshal.ReadInt32(ptr, 0);
            data.dataSize = (uint)Marshal.ReadInt32(ptr, 4);
            // PtrToStringAnsi reads from offset 8 up to the first zero byte, which CnvUsersetData
            // places within the 32-byte field.
            data.szCaption = Marshal.PtrToStringAnsi(new IntPtr(ptr.ToInt64() + 8));
            data.data = new byte[data.dataSize];
            Marshal.Copy(new IntPtr(ptr.ToInt64() + UsersetHeaderSize), data.data, 0, (int)data.dataSize);
            return data;
        }

        #endregion
    }

    /// <summary>
    /// Named values that CameraModel sends to or compares with the camera.
    /// </summary>
    public class EnumEDSDK
    {
        public enum StatusCommand : uint
        {
            UI_LOCK = 0,
            UI_UNLOCK = 1,
            UI_ENTER_DIRECT_TRANSFER_MODE = 2,
            UI_EXIT_DIRECT_TRANSFER_MODE = 3,
            UI_Start_DownLoad_Sequence = 4,
            UI_End_DownLoad_Sequence = 5,
        }

        public enum Error : uint
        {
            /// <summary>
            /// 129 is 0x81, the same number as EDSDK.EDS_ERR_DEVICE_BUSY, so a returned error can
            /// be compared with either.
            /// </summary>
            DEVICE_BUSY = 129,
        }

        public enum EvfMode : uint
        {
            CAPTURE = 2,
        }

        public enum Tv : uint
        {
            BULB = 0x0C,
        }

        public enum EvfOutputDevice : uint
        {
            OFF = 0,
        }
    }
}
