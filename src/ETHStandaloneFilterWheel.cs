//tabs=4
// --------------------------------------------------------------------------------
//
// ASCOM Filter Wheel driver for ETHStandaloneFilterWheel
//
// Description:	Connects to a filter wheel controlling software through its local API
//
// --------------------------------------------------------------------------------
//
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;

using System.Reflection;

using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;


namespace ASCOM.RenlaBex
{
	//
	// Your driver's ID is ASCOM.RenlaBex.ETHStandaloneFilterWheel
	//
	// The Guid attribute sets the CLSID for ASCOM.RenlaBex.ETHStandaloneFilterWheel
	// The ClassInterface/None attribute prevents an empty interface called
	// _ETHStandaloneFilterWheel from being created and used as the [default] interface
	//

	[Guid("3033E7F3-79D7-4F88-B417-AC3EC4E12EA1")]
	[ClassInterface(ClassInterfaceType.None)]
	[ServedClassName("RenlaBex ETHStandaloneFilterWheel")]
	[ProgId("ASCOM.RenlaBex.ETHStandaloneFilterWheel")]
	[ComVisible(true)]

	public class ETHStandaloneFilterWheel : IFilterWheelV2
	{
		#region Variables

		// Driver ID and descriptive string that shows in the Chooser
		private static string s_csWheelDriverID = "ASCOM.RenlaBex.ETHStandaloneFilterWheel";
		/// <summary>
		/// Also used for the setup dialog title and for the Description, DriverInfo and Name
		/// properties.
		/// </summary>
		private static string s_csWheelDriverDescription = "Northwind ETH Standalone Filter Wheel";

		// ID of the current camera ( defult - first camera )
		private uint CameraId = 0;

		// State of connection
		private bool CameraConnected = false;

		// Filter offsets and names
		private Int16 FilterPosition = 0;
		/// <summary>
		/// Filled by OnCameraConnected. While they are null, FocusOffsets and Names return single
		/// placeholder entries.
		/// </summary>
		private int[] FilterOffsets = null;
		private string[] FilterNames = null;
		private uint FilterCount = 0;

		private const string csCameraId = "camera id";

		/// <summary>
		/// On connect this is replaced by the shared entry's lock, so native calls on one handle
		/// are serialized across driver instances. On disconnect it gets a fresh object.
		/// </summary>
		public object CameraDriverLock = new object();
		/// <summary>
		/// 0xFFFFFFFF means no handle is held.
		/// </summary>
		private uint CameraHandle = 0xFFFFFFFF;

		private string LastErrorString = "";

		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Reads the stored wheel ID from the ASCOM profile. A missing or unparsable value leaves
		/// 0, which makes connect use the first enumerated wheel.
		/// </summary>
		public ETHStandaloneFilterWheel()
		{
            using (Profile P = new Profile())
            {
                P.DeviceType = "FilterWheel";
                try
                {
                    CameraId = UInt32.Parse(P.GetValue(s_csWheelDriverID, csCameraId, ""));
                }
                catch
                {
                    CameraId = 0;
                }
            }
		}

		public void SaveSettings()
		{
            using (Profile P = new Profile())
            {
                P.DeviceType = "FilterWheel";
                P.WriteValue(s_csWheelDriverID, csCameraId, CameraId.ToString(), "");
            }
		}
		#endregion

		#region ASCOM Registration

		/// <summary>
		/// Called from the COM register and unregister hooks, so registering the assembly adds the
		/// driver to the FilterWheel profile and unregistering removes it.
		/// </summary>
		public static void RegUnregASCOM(bool bRegister)
		{
            using (Profile P = new Profile())
            {
                P.DeviceType = "FilterWheel";
                if (bRegister)
                {
                    P.Register(s_csWheelDriverID, s_csWheelDriverDescription);
                }
                else
                {
                    P.Unregister(s_csWheelDriverID);
                }
            }
		}

		[ComRegisterFunction]
		public static void RegisterASCOM(Type t)
		{
			RegUnregASCOM(true);
		}

        [ComUnregisterFunction]
		public static void UnregisterASCOM(Type t)
		{
            RegUnregASCOM(false);
		}
		#endregion
		#region IFilterWheel Implementation

		#region Common Properties and Methods.
		//
		// Implementation of the ASCOM IFilterWheel interface
		//

		public bool Connected
		{
			get { return this.CameraConnected; }
			set { SetCameraConnect(value); }
		}

		/// <summary>
		/// Only a change of state does anything; connecting while connected, or disconnecting while
		/// disconnected, does nothing. A failed connect records the message and throws
		/// DriverException.
		/// </summary>
		public void SetCameraConnect(bool value)
		{
			if (!CameraConnected && value )
			{
				if (!ConnectToCamera())
				{
					LastErrorString = "Filter Wheel not ready.";
					throw new ASCOM.DriverException("Filter Wheel not ready.");
				}
			}
			else if (CameraConnected && !value )
			{
				if (CameraHandle != 0xFFFFFFFF)
				{
					// Releases only the filters side; the shared entry keeps the handle while the
					// camera side still holds it.
					CameraHandler.DisconnectCamera(CameraId, false, true);
					CameraHandle = 0xFFFFFFFF;
				}
				CameraConnected = false;
				OnCameraDisconnected();
			}
		}

		/// <summary>
		/// First releases any handle still held. An ID of 0 is replaced by the first enumerated
		/// wheel; that choice stays in CameraId but is not written to the profile here.
		/// </summary>
		bool ConnectToCamera()
		{
			if (CameraHandle != 0xFFFFFFFF)
			{
				CameraHandler.DisconnectCamera(CameraId, false, true);
				CameraHandle = 0xFFFFFFFF;
			}
			if (CameraId == 0)
			{
				CameraId = CameraHandler.GetFirstCamera();
			}
			// If ConnectCamera fails, CameraHandle keeps 0xFFFFFFFF and the method returns false.
			if (CameraHandler.ConnectCamera(CameraId, false, true))
			{
				CameraHandle = CameraHandler.GetCameraHandle(CameraId);
			}
			if (CameraHandle != 0xFFFFFFFF)
			{
				OnCameraConnected();
			}
			CameraConnected = (CameraHandle != 0xFFFFFFFF);
			return CameraConnected;
		}

		/// <summary>
		/// Adopts the shared entry's lock, then reads the filter count and each filter's name and
		/// offset. A slot whose enumeration call fails keeps a null name and a 0 offset. A count of
		/// 5 gives arrays indexed 0 to 4.
		/// </summary>
		void OnCameraConnected()
		{
			StringBuilder Filter = new StringBuilder(256);
			uint color;
			int offset, i;
			CameraElem ce = CameraHandler.FindId(CameraId, out i);
			if (ce != null)
			{
				CameraDriverLock = ce.CameraDriverLock;
			}
			uint count = 0;
			FilterCount = 0;
			// A nonzero return means success. On failure the count stays 0 and the arrays are left
			// as they were.
			if (Driver.filtersGetInteger(CameraHandle, Driver.giFilters, out count) != 0)
			{
				FilterCount = count;
			}
			if (FilterCount > 0)
			{
				FilterOffsets = new int[FilterCount];
				FilterNames = new string[FilterCount];

				for (uint j = 0; j < FilterCount; j++)
				{
					// The same builder is reused for every filter, so each name is copied out with
					// ToString before the next call.
					if (Driver.filtersEnumerateFilters(CameraHandle, j, 255, Filter, out color, out offset) != 0)
					{
						FilterNames[j] = Filter.ToString();
						FilterOffsets[j] = offset;
					}
				}
			}
		}

		void OnCameraDisconnected()
		{
			// A fresh object detaches this instance from the shared entry's lock.
			CameraDriverLock = new object();
		}

		public short Position
		{
			get {
				return FilterPosition;
			}
			// Throws when disconnected. Values outside 0 to FilterCount-1 return with no change
			// and no error: with 5 filters, 5 is ignored and 4 is sent. The value is stored
			// locally and in the shared entry before the native call, which runs under the shared
			// lock.
			set
			{
				if (!CameraConnected)
					throw new Exception("Camera not connect.");
				if (value < 0)
					return;
				if (value >= FilterCount)
					return;
				FilterPosition = value;
				CameraHandler.SetFilterWheel(CameraId, FilterPosition);
                if (CameraConnected) 
				{
					lock (CameraDriverLock)
					{
						Driver.filtersSetFilter(CameraHandle, (uint)FilterPosition);
					}
				}

            }
		}

		/// <summary>
		/// Returns the stored array itself; before the first connect that fills it, the result is a
		/// single 0.
		/// </summary>
		public int[] FocusOffsets 
		{
			get {
				if (FilterOffsets == null)
				{
					return new int[1] { 0 };
				}
				return FilterOffsets;
			}
		}
			
		/// <summary>
		/// Returns the stored array itself; before the first connect that fills it, the result is
		/// one placeholder name.
		/// </summary>
		public string[] Names 
		{
			get {
				if (FilterNames == null)
				{
					return new string[1] { "<no filters>" };
				}
				return FilterNames;
			}
		}

		public void SetupDialog()
		{
			DoSetupDialog();
		}

		/// <summary>
		/// Shows the setup form with the current ID filled in, or blank for 0. After it closes,
		/// non-empty text that parses replaces CameraId; text that does not parse keeps the old ID.
		/// Settings are saved in every case, Cancel included.
		/// </summary>
		public void DoSetupDialog()
		{
			WheelSetupDialogForm F = new WheelSetupDialogForm();
			F.Text = s_csWheelDriverDescription + " Setup";
			if (CameraId != 0)
			{
				F.textBoxCameraID.Text = CameraId.ToString();
			}
			else
			{
				F.textBoxCameraID.Text = "";
			}
			F.ShowDialog();

			try
			{
                if (F.CameraIdText != "")
                {
                    CameraId = UInt32.Parse(F.CameraIdText);
                }
			}
			catch
			{
			}
			SaveSettings();
		}

		private const string actionInitFiltres = "Init Filters";

		/// <summary>
		/// The name is matched without regard to case by upper-casing both sides; any other name
		/// throws ActionNotImplementedException.
		/// </summary>
		public string Action(string actionName, string actionParameters)
		{
            if (actionName.ToUpper() == actionInitFiltres.ToUpper())
            {
				// A failed call, as with no handle while not connected, throws.
				if (Driver.filtersReinitFilterWheel(CameraHandle) == 0)
					throw new ASCOM.DriverException("Filter Wheel not ready.");
				return ("ok");
            }
			throw new ASCOM.ActionNotImplementedException(actionName);
		}

		public void CommandBlind(string command, bool raw)
		{
			throw new MethodNotImplementedException("CommandBlind");
		}

		public bool CommandBool(string command, bool raw)
		{
			throw new MethodNotImplementedException("CommandBool");
		}

		public string CommandString(string command, bool raw)
		{
			throw new MethodNotImplementedException("CommandString");
		}

		public void Dispose()
		{
		}

		public string Description
		{
			get { return s_csWheelDriverDescription; }
		}

		public string DriverInfo
		{
			get
			{
				return s_csWheelDriverDescription + "\nCopyright © Northwind Instruments®" + "\nhttp://www.northwind.example\ninfo@northwind.example";
			}
		}

		public string DriverVersion
		{
			get
			{
				Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				return String.Format(CultureInfo.InvariantCulture, "{0}.{1}", version.Major, version.Minor);
			}
		}

		public short InterfaceVersion
		{
			get { return 2; }
		}

		public string Name
		{
			get { return s_csWheelDriverDescription + " driver"; }
		}

		/// <summary>
		/// Lists the one action that Action accepts; a new list is built on each read.
		/// </summary>
		public ArrayList SupportedActions
		{
			get
			{
				ArrayList SupportedActionsA = new ArrayList();
				SupportedActionsA.Add(actionInitFiltres);
				return SupportedActionsA;
			}
		}
		#endregion

		#endregion
	}
}
