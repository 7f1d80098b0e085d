/*
 * Setup form where the user types a wheel ID or picks one from a scan; the result is exposed in
 * CameraIdText. OK copies the text box into CameraIdText. Browse lists the wheels found in a
 * CameraBrowse picker and, when one is chosen, fills both the text box and CameraIdText. An empty
 * value leaves the caller's ID unchanged.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ASCOM.RenlaBex
{
	public partial class WheelSetupDialogForm : Form
	{
		public string CameraIdText = "";

		public WheelSetupDialogForm()
		{
			InitializeComponent();

			WaitPanel.Hide();
		}

		private void cmdOK_Click(object sender, EventArgs e) // OK button event handler
		{
			CameraIdText = textBoxCameraID.Text;
		}

		private void cmdCancel_Click(object sender, EventArgs e) // Cancel button event handler
		{
			this.Dispose();
		}

		private void buttonCameraBrowse_Click(object sender, EventArgs e)
		{
			CameraBrowse cb = new CameraBrowse();
            Driver.filtersConfigure(0);
			cb.CameraIds.Clear();
			// The panel covers the form during the blocking scan. If no wheel is listed, an error
			// is shown instead of the picker.
			WaitPanel.Show();
            Driver.filtersEnumerate(cb.AddCamera);
			cb.CameraScanDone();
			WaitPanel.Hide();
			if (cb.listBoxCameras.Items.Count == 0)
			{
				MessageBox.Show("No filter wheel found", "Filter Wheel", MessageBoxButtons.OK, MessageBoxIcon.Error);
				cb.Dispose();
			}
			else
			{
				cb.listBoxCameras.SelectedIndex = 0;
				cb.ShowDialog();
				if (cb.SelectedCameraId != "")
				{
					textBoxCameraID.Text = cb.SelectedCameraId;
					CameraIdText = textBoxCameraID.Text;
				}
				cb.Dispose();
				cb = null;
			}
		}

		private void WheelSetupDialogForm_Load(object sender, EventArgs e)
		{
		}

		private void button1_Click(object sender, EventArgs e)
		{
		    try
		    {
                // Starts a configuration program from a subfolder next to this assembly; a failure
                // to start it is ignored.
                Process.Start(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(CameraHandler)).Location), "gXfwcf\\GxFWConfig.exe"));
		    }
		    catch
		    {
		    }
		}
	}
}
