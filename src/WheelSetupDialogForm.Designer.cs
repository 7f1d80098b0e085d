namespace ASCOM.RenlaBex
{
	partial class WheelSetupDialogForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonCameraBrowse = new System.Windows.Forms.Button();
			this.textBoxCameraID = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.WaitPanel = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.WaitPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCameraBrowse
			// 
			this.buttonCameraBrowse.Location = new System.Drawing.Point(151, 21);
			this.buttonCameraBrowse.Name = "buttonCameraBrowse";
			this.buttonCameraBrowse.Size = new System.Drawing.Size(72, 23);
			this.buttonCameraBrowse.TabIndex = 10;
			this.buttonCameraBrowse.Text = "Browse ...";
			this.buttonCameraBrowse.UseVisualStyleBackColor = true;
			this.buttonCameraBrowse.Click += new System.EventHandler(this.buttonCameraBrowse_Click);
			// 
			// textBoxCameraID
			// 
			this.textBoxCameraID.Location = new System.Drawing.Point(15, 23);
			this.textBoxCameraID.Name = "textBoxCameraID";
			this.textBoxCameraID.Size = new System.Drawing.Size(119, 20);
			this.textBoxCameraID.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 18);
			this.label1.TabIndex = 13;
			this.label1.Text = "ID:";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(151, 88);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(15, 88);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(72, 24);
			this.cmdOK.TabIndex = 11;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// WaitPanel
			// 
			this.WaitPanel.Controls.Add(this.label8);
			this.WaitPanel.Location = new System.Drawing.Point(1, 2);
			this.WaitPanel.Name = "WaitPanel";
			this.WaitPanel.Size = new System.Drawing.Size(239, 121);
			this.WaitPanel.TabIndex = 15;
			this.WaitPanel.UseWaitCursor = true;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(84, 55);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(70, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Please wait...";
			this.label8.UseWaitCursor = true;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(15, 54);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(119, 24);
			this.button1.TabIndex = 16;
			this.button1.Text = "Configure filters ...";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// WheelSetupDialogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(240, 124);
			this.Controls.Add(this.WaitPanel);
			this.Controls.Add(this.buttonCameraBrowse);
			this.Controls.Add(this.textBoxCameraID);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WheelSetupDialogForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WheelSetupDialogForm";
			this.Load += new System.EventHandler(this.WheelSetupDialogForm_Load);
			this.WaitPanel.ResumeLayout(false);
			this.WaitPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button buttonCameraBrowse;
		public System.Windows.Forms.TextBox textBoxCameraID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Panel WaitPanel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button button1;
	}
}
