using System;
using System.Text;
using System.Windows.Forms;
using ASCOM;
using System.Collections;
using System.Diagnostics;

namespace ASCOM.RenlaBex
{
    public partial class CameraBrowse : Form
    {
        public string SelectedCameraId = "";
        public ArrayList CameraIds = new ArrayList(0);

        public bool BrowseForFilters = false;

        public CameraBrowse()
        {
            InitializeComponent();
        }

        public void AddCamera(uint Id)
        {
            CameraIds.Add(Id);
        }

        /// <summary>
        /// For each enumerated ID this opens a short-lived handle and checks the wheel's connected
        /// flag. It lists the wheel's description only when that flag is set; IDs that fail are
        /// removed from CameraIds, so that each list index gives its own wheel's ID.
        /// </summary>
        public void CameraScanDone()
        {
            if( CameraIds.Count > 0 )
            {
                for (int cidx = 0; cidx < CameraIds.Count; cidx++ )
                {
                    uint camId = (uint)CameraIds[cidx];
                    byte connected = 0;

                    uint CameraHandle = 0xFFFFFFFF;
                    // The callers treat both 0 and 0xFFFFFFFF as "no handle".
                    CameraHandle = Driver.filtersCreate(camId);
                    if(CameraHandle != 0xFFFFFFFF && CameraHandle != 0)
                    {
                        Driver.filtersInitialize(CameraHandle);
                        Stopwatch w = new Stopwatch();
                        w.Start();
                        // This polls every 100 ms, for about one second at most, until the call
                        // succeeds and the connected flag is nonzero. A wheel that never answers
                        // just ends the wait.
                        do { System.Threading.Thread.Sleep(100); } while( w.ElapsedMilliseconds <= 1000 && (Driver.filtersGetBoolean(CameraHandle, Driver.gbConnected, out connected) == 0 || connected == 0) );
                    }
                    if(CameraHandle != 0xFFFFFFFF && CameraHandle != 0)
                    {
                        // This is a second initialize and check after the wait. A wheel that still
                        // does not report connected is released and dropped as an invalid handle.
                        Driver.filtersInitialize(CameraHandle);
                        if(Driver.filtersGetBoolean(CameraHandle, Driver.gbConnected, out connected) == 0 || connected == 0)
                        {
                            Driver.filtersUnInitialize(CameraHandle);
                            Driver.filtersRelease(CameraHandle);
                            CameraHandle = 0xFFFFFFFF;
                        }
                    }
                    if (CameraHandle != 0xFFFFFFFF && CameraHandle != 0)
                    {
                        StringBuilder name = new StringBuilder(256);
                        // The limit of 255 leaves room in the 256-char buffer for the terminator.
                        Driver.filtersGetString(CameraHandle, Driver.gsFWDescription, 255, name);
                        listBoxCameras.Items.Add(name.ToString() + " (id=" + camId.ToString() + ")");
                        // The handle is released right after reading, so a later connect creates
                        // its own.
                        Driver.filtersUnInitialize(CameraHandle);
                        Driver.filtersRelease(CameraHandle);
                    }
                    else
                    {
                        CameraIds.RemoveAt(cidx--);
                    }
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection, SelectedIndex is -1 and the indexer throws, which leaves an
                // empty ID.
                uint Id = (uint)CameraIds[listBoxCameras.SelectedIndex];
                SelectedCameraId = Id.ToString();
            }
            catch
            {
                SelectedCameraId = "";
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void listBoxCameras_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                uint Id = (uint)CameraIds[listBoxCameras.SelectedIndex];
                SelectedCameraId = Id.ToString();
            }
            catch
            {
                SelectedCameraId = "";
            }
            this.Close();
        }
    }
}
