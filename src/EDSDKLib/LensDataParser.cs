/*
 * Wraps one native lens-data handle from EdsLRSC in parseRef and converts each property read or
 * write between managed types and native buffers. Create obtains the handle, and every Get, Set
 * and ReflectProperty call passes parseRef as it stands, so they are meant to follow Create.
 * Fixed-size structures are read into a buffer sized from the managed layout, while arrays and
 * strings first ask EdsLRSCGetPropertySize for the byte count. A static counter shared by all
 * instances initializes the native library with the first constructor and terminates it in the
 * last finalizer; Dispose releases only the handle.
 */
using System;
using System.Runtime.InteropServices;

using EDSDKLib;

namespace EDSDKLib
{
    public class LensDataParser : IDisposable
    {
        /// <summary>
        /// Number of instances constructed and not yet finalized; Dispose does not lower it.
        /// </summary>
        private static int count;
        /// <summary>
        /// Guards count together with the initialize and terminate calls it decides, since the
        /// finalizer runs on its own thread.
        /// </summary>
        private static readonly object countLock = new object();
        /// <summary>
        /// IntPtr.Zero means no handle is held; IsEmpty, Create, Dispose and the finalizer all test
        /// or reset against it.
        /// </summary>
        private IntPtr parseRef = IntPtr.Zero;

        public LensDataParser()
        {
            lock (countLock)
            {
                // Post-increment tests the old value: the first instance sees 0 and initializes,
                // raising count to 1; a second sees 1 and skips the call.
                if (0 == count++)
                {
                    EdsLRSC.EdsLRSCInitialize();
                }
            }
            parseRef = IntPtr.Zero;
        }
        /// <summary>
        /// Runs even after Dispose, since Dispose does not suppress finalization; Dispose zeroes
        /// parseRef, so the handle is released only once.
        /// </summary>
        ~LensDataParser()
        {
            if (parseRef != IntPtr.Zero)
            {
                EdsLRSC.EdsLRSCRelease(parseRef);
            }
            lock (countLock)
            {
                // Pre-decrement tests the new value, so only the instance that brings count from 1
                // to 0 terminates the library.
                if (0 == --count)
                {
                    EdsLRSC.EdsLRSCTerminate();
                }
            }
        }

        public IntPtr ParseRef
        {
            get
            {
                return parseRef;
            }
        }

        public bool IsEmpty()
        {
            return parseRef == IntPtr.Zero;
        }
        /// <summary>
        /// Releases any handle already held before asking for a new empty one of the given type, so
        /// an instance owns at most one handle. parseRef takes whatever the out value is, even when
        /// the returned error code is not EDS_ERR_OK.
        /// </summary>
        public uint Create( EdsLRSC.TYPE type, int param)
        {
            IntPtr inRef;
            if (parseRef != IntPtr.Zero)
            {
                EdsLRSC.EdsLRSCRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
            uint err = EdsLRSC.EdsLRSCCreateEmptyRef(type, param, out inRef);
            parseRef = inRef;

            return err;
        }
        /// <summary>
        /// Scalar and string reads pass straight through to the matching EdsLRSCGetPropertyData
        /// overload and return its error code.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, out uint outPropertyData)
        {
            return EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, out outPropertyData);
        }
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, out byte outPropertyData)
        {
            return EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, out outPropertyData);
        }
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, out short outPropertyData)
        {
            return EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, out outPropertyData);
        }
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, out string outPropertyData)
        {
            return EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, out outPropertyData);
        }
        /// <summary>
        /// Two calls: the size query decides the buffer length, then the data is copied into a new
        /// array of that many bytes. If the size query fails, propertyData stays null; the data
        /// call's result is returned, but the copy is made either way.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, out byte[] propertyData)
        {
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            int size;
            uint err;
            propertyData = null;
            err = EdsLRSC.EdsLRSCGetPropertySize(parseRef, inPropertyID, inParam1,inParam2, inParam3, out dataType, out size);

            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, ptr);
                propertyData = new byte[size];
                Marshal.Copy(ptr, propertyData, 0, propertyData.Length);
                Marshal.FreeHGlobal(ptr);
            }

            return err;

        }
        /// <summary>
        /// The buffer is sized from the managed layout of EdsPictureStyleDesc, not from a size
        /// query; the incoming value only supplies that size, and it is overwritten from the buffer
        /// whatever error code comes back.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, ref EDSDK.EdsPictureStyleDesc outPropertyData)
        {
            IntPtr ptr;
            uint err;
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
            Marshal.FreeHGlobal(ptr);
            return err;
        }
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, ref EDSDK.EdsRational outPropertyData)
        {
            IntPtr ptr;
            uint err;
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EDSDK.EdsRational)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsRational));
            Marshal.FreeHGlobal(ptr);
            return err;
        }
        /// <summary>
        /// Same fixed-size pattern as the picture style overload, for the lens info structure.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, ref EdsLRSC.EdsLRSCLensInfo outPropertyData)
        {
            IntPtr ptr;
            uint err;
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EdsLRSC.EdsLRSCLensInfo)Marshal.PtrToStructure(ptr, typeof(EdsLRSC.EdsLRSCLensInfo));
            Marshal.FreeHGlobal(ptr);
            return err;
        }
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, ref EdsLRSC.EdsLRSCDloLensInfo outPropertyData)
        {
            IntPtr ptr;
            uint err;
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EdsLRSC.EdsLRSCDloLensInfo)Marshal.PtrToStructure(ptr, typeof(EdsLRSC.EdsLRSCDloLensInfo));
            Marshal.FreeHGlobal(ptr);
            return err;
        }
        /// <summary>
        /// The element count is the byte size divided by four, so a 12-byte property gives three
        /// ints and a 10-byte one gives two, with the last two bytes not copied.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, out int[] propertyData)
        {
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            int size;
            uint err;
            propertyData = null;
            err = EdsLRSC.EdsLRSCGetPropertySize(parseRef, inPropertyID, inParam1,inParam2, inParam3, out dataType, out size);

            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, ptr);

                int num = size / sizeof(int);
                propertyData = new int[num];

                Marshal.Copy(ptr, propertyData, 0, propertyData.Length);
                Marshal.FreeHGlobal(ptr);
            }

            return err;
        }
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, out string[] outPropertyData)
        {
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            int size;
            uint err;

            outPropertyData = null;
            err = EdsLRSC.EdsLRSCGetPropertySize(parseRef, inPropertyID, inParam1, inParam2, inParam3, out dataType, out size);

            if (err == EDSDK.EDS_ERR_OK)
            {
                // A zero size returns an empty array without allocating a buffer or requesting the
                // data.
                if (size == 0)
                {
                    outPropertyData = new string[] { };
                    return err;
                }

                // Get pointer
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, ptr);

                // Convert Pointer to String-Array
                int p_size = Marshal.SizeOf(typeof(IntPtr));//pointerのサイズ
                // The buffer holds one native pointer per string: with 8-byte pointers a size of
                // 24 gives three strings, each read as a null-terminated ANSI string.
                int num = size / p_size;

                outPropertyData = new string[num];

                IntPtr ptrString;

                for (int i = 0; i < num; i++)
                {
                    ptrString = Marshal.ReadIntPtr(ptr, i * p_size);
                    outPropertyData[i] = Marshal.PtrToStringAnsi(ptrString);
                }
                Marshal.FreeHGlobal(ptr);
            }

            return err;
        }
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, ref EdsLRSC.EdsSuportLensInfo outPropertyData)
        {
            IntPtr ptr;
            uint err;
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EdsLRSC.EdsSuportLensInfo)Marshal.PtrToStructure(ptr, typeof(EdsLRSC.EdsSuportLensInfo));
            Marshal.FreeHGlobal(ptr);
            return err;
        }
        /// <summary>
        /// Reads into a caller-sized array: its length sets the buffer size, so it must hold at
        /// least one element because element 0 is read for that size. The bytes are copied back
        /// whatever error code is returned.
        /// </summary>
        public uint GetPropertyBytes(uint inPropertyID, int inParam1, int inParam2, int inParam3, ref byte[] propertyData)
        {
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            IntPtr ptr;
            uint err;

            ptr = Marshal.AllocHGlobal(size);
            err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, ptr);
            Marshal.Copy(ptr, propertyData, 0, propertyData.Length);
            Marshal.FreeHGlobal(ptr);

            return err;
        }
        /// <summary>
        /// propertyData is replaced only when both the size query and the data call succeed;
        /// otherwise it keeps the value passed in. The buffer is decoded by
        /// EDSDK.MarshalPtrToUsersetData before being freed.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, ref EDSDK.EdsUsersetData propertyData)
        {
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            int size;
            uint err;
            IntPtr ptr;

            err = EdsLRSC.EdsLRSCGetPropertySize(parseRef, inPropertyID, inParam1, inParam2, inParam3, out dataType, out size);

            if (err == EDSDK.EDS_ERR_OK)
            {
                ptr = Marshal.AllocHGlobal(size);
                err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, ptr);

                if (err == EDSDK.EDS_ERR_OK)
                {
                    propertyData = EDSDK.MarshalPtrToUsersetData(ptr);
                }
                Marshal.FreeHGlobal(ptr);
            }

            return err;
        }

        /// <summary>
        /// Exposes the same size query the array overloads use internally.
        /// </summary>
        public uint GetPropertySize(uint inPropertyID, int inParam1, int inParam2, int inParam3, out EDSDK.EdsDataType outDataType, out int outSize)
        {
            return EdsLRSC.EdsLRSCGetPropertySize(parseRef, inPropertyID, inParam1, inParam2, inParam3, out outDataType, out outSize);
        }
        public uint GetPropertyDesc(uint inPropertyID, out EDSDK.EdsPropertyDesc outPropertyDesc)
        {
            return EdsLRSC.EdsLRSCGetPropertyDesc(parseRef, inPropertyID, out outPropertyDesc);
        }
        /// <summary>
        /// Size is four bytes per element; the array must be non-empty since element 0 is measured.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, int[] propertyData)
        {
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;

            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, (object)propertyData);
        }
        public uint SetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, string propertyData)
        {
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, propertyData.Length + 1, (object)propertyData);	// Add 1 to terminate character
        }
        public uint SetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, byte[] propertyData)
        {
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, propertyData);
        }
        /// <summary>
        /// Size is the array length times the pointer size, matching the pointer-array layout the
        /// string[] read expects.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, string[] propertyData)
        {
            int size = propertyData.Length * Marshal.SizeOf(typeof(IntPtr));
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, propertyData);
        }
        /// <summary>
        /// Marshal.SizeOf on a boxed value gives the unmanaged size of its type, so this overload
        /// takes structures with a marshalable layout and throws for a type without one.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, object propertyData)
        {
            int size = Marshal.SizeOf(propertyData);

            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, propertyData);
        }
        /// <summary>
        /// The structure is first converted by EDSDK.CnvUsersetData, and overload resolution on
        /// that result picks which SetProperty runs.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, EDSDK.EdsUsersetData userdata)
        {
            return SetProperty(inPropertyID, inParam1, inParam2, inParam3, EDSDK.CnvUsersetData(userdata));
        }
        /// <summary>
        /// Marshal.SizeOf gives 1 for a byte and 2 for a short, so only that many bytes are
        /// declared to the native call.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, byte propertyData)
        {
            int size = Marshal.SizeOf(propertyData);

            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, (object)propertyData);
        }
        public uint SetProperty(uint inPropertyID, int inParam1, int inParam2, int inParam3, short propertyData)
        {
            int size = Marshal.SizeOf(propertyData);

            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam1, inParam2, inParam3, size, (object)propertyData);
        }
        public uint ReflectProperty()
        {
            return EdsLRSC.EdsLRSCReflectProperty(parseRef);
        }

		/// <summary>
		/// Releases the handle and zeroes parseRef so neither the finalizer nor a later Create
		/// releases it again; the instance stays usable because Create can obtain a new handle. The
		/// library count is lowered only by the finalizer.
		/// </summary>
		public void Dispose()
        {
            if (parseRef != IntPtr.Zero)
            {
                EdsLRSC.EdsLRSCRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
        }
	}
}
