/*
 * Keeps one process-wide table of open filter wheel handles, keyed by wheel ID, so the camera side
 * and the filters side of one wheel share a single entry and a single native handle. ConnectCamera
 * reuses an existing entry. Otherwise it first checks a named global event to see whether another
 * holder already has the wheel, then creates the entry and the handle. DisconnectCamera releases
 * the handle and frees the slot only when neither side is still connected. Freed slots are set to
 * null and reused, so every lookup skips null entries.
 */
using System;
using System.Threading;

using System.Collections;

namespace ASCOM.RenlaBex
{
	/// <summary>
	/// Per-wheel state shared by every user of one ID: which sides are connected, the native handle
	/// (0xFFFFFFFF means none), the lock callers take around native calls, the global event marking
	/// the wheel as taken, and the last position set.
	/// </summary>
	public class CameraElem
	{
		public bool CameraConnect;
		public bool FiltersConnect;
		public uint CameraHandle = 0xFFFFFFFF;
		public uint CameraId;
		public object CameraDriverLock = new object();
		public EventWaitHandle GlobalEvent;
        public Int16 Filter;
	}

	public class CameraHandler
	{
		/// <summary>
		/// Set by the enumeration callback; 0 means no wheel has been reported yet.
		/// </summary>
		static uint FirstCameraId = 0;

		/// <summary>
		/// Keeps only the first ID reported; once the field is nonzero, later callbacks leave it
		/// unchanged.
		/// </summary>
		public static void GetFirstCamera_CB(uint Id)
		{
			if (FirstCameraId == 0)
			{
				FirstCameraId = Id;
			}
		}

		/// <summary>
		/// Clears the field, runs the enumeration and reads the field after filtersEnumerate
		/// returns; with no wheel reported the result is 0.
		/// </summary>
		public static uint GetFirstCamera()
		{
			FirstCameraId = 0;
			Driver.filtersEnumerate(GetFirstCamera_CB);
			return (FirstCameraId);
		}

		/// <summary>
		/// New entries fill the first null slot before the list grows.
		/// </summary>
		private static ArrayList Cameras = new ArrayList(32);

		/// <summary>
		/// Linear search that skips null slots. On a match, i is the entry's index; otherwise the
		/// result is null and i ends equal to Cameras.Count.
		/// </summary>
		public static CameraElem FindId(uint CameraId, out int	i)
		{
			i = 0;
			while (i < Cameras.Count && (Cameras[i] == null || ((CameraElem)Cameras[i]).CameraId != CameraId))
				i++;
			if (i < Cameras.Count && Cameras[i] != null)
			{
				return (CameraElem)Cameras[i];
			}
			return null;
		}

		/// <summary>
		/// An unknown ID gives 0, not 0xFFFFFFFF.
		/// </summary>
		public static uint GetCameraHandle(uint CameraId)
		{
			int	i;
			CameraElem	ce = FindId(CameraId, out i);

			if (ce != null)
			{
				return ce.CameraHandle;
			}
			return 0;
		}

		/// <summary>
		/// Returns false when a requested side is already connected for this ID, or when another
		/// holder of the global event exists. For an existing entry it only sets the flags and
		/// returns true, without creating a handle.
		/// </summary>
		public static bool ConnectCamera(uint CameraId, bool Camera, bool Filters)
		{
			int		i;
			CameraElem	ce = FindId(CameraId, out i);

			if (ce != null)
			{
				if ((ce.CameraConnect && Camera) || (ce.FiltersConnect && Filters))
				{
					return false;
				}
				if (Camera)
				{
					ce.CameraConnect = true;
				}
				if (Filters)
				{
					ce.FiltersConnect = true;
				}
				return true;
			}
			else
			{
				// If OpenExisting succeeds, another holder has the wheel and the connect fails. If
				// it throws, no such event exists and setup goes on.
				string GlobalEventName = @"Global\CZ_MORAVIAN_INSTRUMENTS_ASCOM_CAMERA_LOCK_" + CameraId.ToString();
				try
				{
					EventWaitHandle.OpenExisting(GlobalEventName).Close();
					return false;
				}
				catch
				{
				}

				ce = new CameraElem();
				// Creating the event is what makes later OpenExisting checks see the wheel as
				// taken. It stays open until the entry is dropped.
				ce.GlobalEvent = new EventWaitHandle(false, EventResetMode.ManualReset, GlobalEventName);
				if (Camera)
				{
					ce.CameraConnect = true;
				}
				if (Filters)
				{
					ce.FiltersConnect = true;
				}
				ce.CameraId = CameraId;

				int		j;
				// Finds the first null slot; j ends at Count when there is none.
				for (j = 0; j < Cameras.Count && Cameras[j] != null; j++) ;

				if (j < Cameras.Count)
				{
					Cameras[j] = ce;
				}
				else
				{
					Cameras.Add(ce);
				}

				// The entry is already in the table here, so on failure the branch below clears
				// the requested flags and frees the slot.
				ce.CameraHandle = Driver.filtersCreate(ce.CameraId);
				if (ce.CameraHandle != 0xFFFFFFFF)
				{
					Driver.filtersInitialize(ce.CameraHandle);
					byte connected = 0;
					Driver.filtersGetBoolean(ce.CameraHandle, Driver.gbConnected, out connected);
				}
				else
				{
					ce.CameraHandle = 0xFFFFFFFF;
					// Looks the entry up again to get its slot index for clearing.
					ce = FindId(CameraId, out i);
					if (Camera)
					{
						ce.CameraConnect = false;
					}
					if (Filters)
					{
						ce.FiltersConnect = false;
					}
					if (!ce.CameraConnect && !ce.FiltersConnect)
					{
						Cameras[i] = null;
						ce.GlobalEvent.Close();
					}
				}
			}
			// Reached only for a new entry. The result is true only if filtersCreate returned a
			// handle other than 0xFFFFFFFF.
			return (ce.CameraHandle != 0xFFFFFFFF);
		}

		/// <summary>
		/// Clears the requested flags. Only when both are off does it release the native handle,
		/// free the slot and close the event, so the other side keeps the wheel open. An unknown ID
		/// is ignored.
		/// </summary>
		public static void DisconnectCamera(uint CameraId, bool Camera, bool Filters)
		{
			int	i = 0;
			CameraElem	ce = FindId(CameraId, out i);
			if (ce != null)
			{
				if (Camera)
				{
					ce.CameraConnect = false;
				}
				if (Filters)
				{
					ce.FiltersConnect = false;
				}
				if (!ce.CameraConnect && !ce.FiltersConnect)
				{
					Driver.filtersUnInitialize(ce.CameraHandle);
					Driver.filtersRelease(ce.CameraHandle);
					Cameras[i] = null;
					ce.GlobalEvent.Close();
				}
			}
		}

        /// <summary>
        /// Stores the position in the shared entry so every user of the ID sees it; an unknown ID
        /// is ignored.
        /// </summary>
        public static void SetFilterWheel(uint CameraId, Int16 Filter)
        {
            int i = 0;
            CameraElem ce = FindId(CameraId, out i);
            if (ce != null)
            {
                ce.Filter = Filter;
            }
        }

        /// <summary>
        /// Returns false with Filter set to 0 when the ID has no entry.
        /// </summary>
        public static bool GetFilterWheel(uint CameraId, out Int16 Filter)
        {
            int i = 0;
            CameraElem ce = FindId(CameraId, out i);
            if (ce != null)
            {
                Filter = ce.Filter;
                return true;
            }
            Filter = 0;
            return false;
        }
	}
}
