using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ASCOM.RenlaBex
{
    /// <summary>
    /// These are P/Invoke entry points into the native library, all using cdecl. Callers treat a
    /// handle of 0xFFFFFFFF as a failed create.
    /// </summary>
    public class Driver
    {
        #region Definitions

        /// <summary>
        /// The DLL is resolved on the first call, so a missing DLL shows up as DllNotFoundException
        /// at that point.
        /// </summary>
        private const string CameraDriverDllName = @"sfweth.dll";
        
        #endregion

        #region callback
        /// <summary>
        /// This is invoked once per wheel ID found. Callers read their results right after
        /// filtersEnumerate returns, so the callbacks are expected during the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void EnumCallBack(UInt32 Id);
        #endregion




        [DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 filtersCreate(UInt32 Id);

        /// <summary>
        /// This is called with 0 before the setup dialog enumerates. Its result is not used.
        /// </summary>
        [DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte filtersConfigure(UInt32 Id);

        [DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void filtersInitialize(UInt32 Handle);

        [DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void filtersUnInitialize(UInt32 Handle);

        [DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void filtersRelease(UInt32 Handle);

        [DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void filtersEnumerate(EnumCallBack e);
        





        #region Constants
        // Boolean parameters
        // read only, if true, filter wheel is connected
        public const UInt32 gbpConnected = 0;

        // read only, if true, filter wheel is connected
        public const UInt32 gbConnected = 0;

        // read only, if true, filter wheel is initialized
        public const UInt32 gbInitialized = 1;

        // read only, if true, filter offsets are in micrometers
        public const UInt32 gbMicrometerFilterOffsets = 2;

        // read only, if true, configuration has been done
        public const UInt32 gbConfigured = 127;

        // Integer parameters
        // read only, driver ASCOM interface version
        public const UInt32 giVersion1 = 0;

        // read only, driver ASCOM interface version
        public const UInt32 giVersion2 = 1;

        // read only, driver ASCOM interface version
        public const UInt32 giVersion3 = 2;

        // read only, driver ASCOM interface version
        public const UInt32 giVersion4 = 3;

        // read only, filter wheel ID
        public const UInt32 giFilterWheelId = 4;

        // read only, count of filters
        public const UInt32 giFilters = 5;

        // String parameters
        // FW description
        public const UInt32 gsFWDescription = 0;

        // FW manufacturer
        public const UInt32 gsManufacturer = 1;

        // FW serial number
        public const UInt32 gsSerialNumber = 2;
        #endregion Constants



		/// <summary>
		/// Callers treat a return of 0 as failure. Index takes a gb constant, and a nonzero Value
		/// means true.
		/// </summary>
		[DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte filtersGetBoolean(UInt32 Handle, UInt32 Index, out byte Value);

		/// <summary>
		/// Index takes a gi constant. Callers use giFilters (5) to get the filter count.
		/// </summary>
		[DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte filtersGetInteger(UInt32 Handle, UInt32 Index, out UInt32 Value);

        /// <summary>
        /// String_HIGH is the most characters written. Callers pass 255 with a builder of capacity
        /// 256, marshalled as ANSI.
        /// </summary>
        [DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = false)]
        public static extern byte filtersGetString(UInt32 Handle, UInt32 Index, Int32 String_HIGH, StringBuilder String);

		/// <summary>
		/// Index is 0-based and below the giFilters count. Offest is the focus offset;
		/// gbMicrometerFilterOffsets reports whether it is in micrometers.
		/// </summary>
		[DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = false)]
		public static extern byte filtersEnumerateFilters(UInt32 Handle, UInt32 Index, Int32 String_HIGH, StringBuilder String, out UInt32 Color, out Int32 Offest);

		/// <summary>
		/// Index is the 0-based filter position.
		/// </summary>
		[DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte filtersSetFilter(UInt32 Handle, UInt32 Index);

		[DllImport(CameraDriverDllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte filtersReinitFilterWheel(UInt32 Handle);
    }
}
