/*
 * Builds the plug-in's setup window and acts as its link to the host. The constructor finds the
 * host window by its title and shows this assembly's version on the About page. Each volume button
 * sends the host message 1024 carrying one command letter. These letters are the same ones
 * RunPluginCmnd switches on. Ok and Cancel only set DialogResult and close, so ShowPluginDialog
 * can turn the result into a reply code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace SoundPlugin
{
	/// <summary>
	/// Summary description for SoundDialog.
	/// </summary>
	public partial class SoundDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControlCommands;
		private System.Windows.Forms.TabPage tabCommands;
		private System.Windows.Forms.TabPage tabAbout;
		private System.Windows.Forms.GroupBox grpBxWaveVolume;
		private System.Windows.Forms.GroupBox grpBxMasterVolume;
		private System.Windows.Forms.GroupBox grpBxPluginDetails;
		private System.Windows.Forms.Label lblDeveloper;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblDevText;
		private System.Windows.Forms.Label lblVersionText;
		private System.Windows.Forms.ImageList imageListIcon;
		public bool ChangeMade;
        private Button btnOk;
        private Button btnCancel;
        private Button btnMasterVolumeUp;
        private Button btnMasterVolumeDown;
        private Button btnMasterMute;
        private Button btnWaveVolumeUp;
        private Button btnWaveVolumeDown;
        private Button btnWaveMute;
        /// <summary>
        /// Owns imageListIcon, which is created with this container, so Dispose releases both
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Host window handle, looked up by title when the dialog is built. ShowPluginDialog sends
		/// the dialog result to it.
		/// </summary>
		unsafe public HWND__* hwndVectir; //Vectir window handle

		public Microsoft.Win32.RegistryKey regKey; //Registry key

		public uint EnableDelay;

		//Constructor
		unsafe public SoundDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Stays zero unless the caller sets it after construction.
			EnableDelay = 0;
			//Setup Vectir window handle
			IntPtr WindowText = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(VectirInterface.ConstLib.VectirWindowText);
			hwndVectir = Module1.FindWindowA(0,(sbyte*)WindowText.ToPointer());  
			// Freed only after FindWindowA has returned, because the call reads this unmanaged
			// ANSI copy of the title; the handle it returns does not depend on the buffer.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(WindowText);
			// FindWindowA gives null when no top-level window has this title. Showing the title
			// tells the user which window could not be found; the dialog still opens.
			if(hwndVectir==null)
			{
				MessageBox.Show(VectirInterface.ConstLib.VectirWindowText);
			}
			//Setup Flag
			ChangeMade = false;
			//Setup About Window Version
			System.Version assemblyVersion=System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			// Replaces the designer placeholder "x.x" with this assembly's version, so the About
			// page follows the build.
			lblVersion.Text = assemblyVersion.ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					// Releases imageListIcon, the one component this form adds to the container.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoundDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnMasterVolumeUp = new System.Windows.Forms.Button();
            this.btnMasterVolumeDown = new System.Windows.Forms.Button();
            this.btnMasterMute = new System.Windows.Forms.Button();
            this.btnWaveVolumeUp = new System.Windows.Forms.Button();
            this.btnWaveVolumeDown = new System.Windows.Forms.Button();
            this.btnWaveMute = new System.Windows.Forms.Button();
            this.tabControlCommands = new System.Windows.Forms.TabControl();
            this.tabCommands = new System.Windows.Forms.TabPage();
            this.grpBxWaveVolume = new System.Windows.Forms.GroupBox();
            this.grpBxMasterVolume = new System.Windows.Forms.GroupBox();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.grpBxPluginDetails = new System.Windows.Forms.GroupBox();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDevText = new System.Windows.Forms.Label();
            this.lblVersionText = new System.Windows.Forms.Label();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.tabControlCommands.SuspendLayout();
            this.tabCommands.SuspendLayout();
            this.grpBxWaveVolume.SuspendLayout();
            this.grpBxMasterVolume.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.grpBxPluginDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(176, 267);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(257, 267);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnMasterVolumeUp
            // 
            this.btnMasterVolumeUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMasterVolumeUp.Location = new System.Drawing.Point(9, 25);
            this.btnMasterVolumeUp.Name = "btnMasterVolumeUp";
            this.btnMasterVolumeUp.Size = new System.Drawing.Size(96, 25);
            this.btnMasterVolumeUp.TabIndex = 0;
            this.btnMasterVolumeUp.Text = "Volume Up";
            this.btnMasterVolumeUp.Click += new System.EventHandler(this.btnMasterVolumeUp_Click);
            // 
            // btnMasterVolumeDown
            // 
            this.btnMasterVolumeDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMasterVolumeDown.Location = new System.Drawing.Point(113, 25);
            this.btnMasterVolumeDown.Name = "btnMasterVolumeDown";
            this.btnMasterVolumeDown.Size = new System.Drawing.Size(96, 25);
            this.btnMasterVolumeDown.TabIndex = 1;
            this.btnMasterVolumeDown.Text = "Volume Down";
            this.btnMasterVolumeDown.Click += new System.EventHandler(this.btnMasterVolumeDown_Click);
            // 
            // btnMasterMute
            // 
            this.btnMasterMute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMasterMute.Location = new System.Drawing.Point(217, 25);
            this.btnMasterMute.Name = "btnMasterMute";
            this.btnMasterMute.Size = new System.Drawing.Size(96, 25);
            this.btnMasterMute.TabIndex = 2;
            this.btnMasterMute.Text = "Mute";
            this.btnMasterMute.Click += new System.EventHandler(this.btnMasterMute_Click);
            // 
            // btnWaveVolumeUp
            // 
            this.btnWaveVolumeUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWaveVolumeUp.Location = new System.Drawing.Point(9, 25);
            this.btnWaveVolumeUp.Name = "btnWaveVolumeUp";
            this.btnWaveVolumeUp.Size = new System.Drawing.Size(96, 25);
            this.btnWaveVolumeUp.TabIndex = 3;
            this.btnWaveVolumeUp.Text = "Volume Up";
            this.btnWaveVolumeUp.Click += new System.EventHandler(this.btnWaveVolumeUp_Click);
            // 
            // btnWaveVolumeDown
            // 
            this.btnWaveVolumeDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWaveVolumeDown.Location = new System.Drawing.Point(113, 25);
            this.btnWaveVolumeDown.Name = "btnWaveVolumeDown";
            this.btnWaveVolumeDown.Size = new System.Drawing.Size(96, 25);
            this.btnWaveVolumeDown.TabIndex = 4;
            this.btnWaveVolumeDown.Text = "Volume Down";
            this.btnWaveVolumeDown.Click += new System.EventHandler(this.btnWaveVolumeDown_Click);
            // 
            // btnWaveMute
            // 
            this.btnWaveMute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWaveMute.Location = new System.Drawing.Point(217, 25);
            this.btnWaveMute.Name = "btnWaveMute";
            this.btnWaveMute.Size = new System.Drawing.Size(96, 25);
            this.btnWaveMute.TabIndex = 5;
            this.btnWaveMute.Text = "Mute";
            this.btnWaveMute.Click += new System.EventHandler(this.btnWaveMute_Click);
            // 
            // tabControlCommands
            // 
            this.tabControlCommands.Controls.Add(this.tabCommands);
            this.tabControlCommands.Controls.Add(this.tabAbout);
            this.tabControlCommands.Location = new System.Drawing.Point(0, 0);
            this.tabControlCommands.Name = "tabControlCommands";
            this.tabControlCommands.SelectedIndex = 0;
            this.tabControlCommands.Size = new System.Drawing.Size(345, 258);
            this.tabControlCommands.TabIndex = 7;
            // 
            // tabCommands
            // 
            this.tabCommands.Controls.Add(this.grpBxWaveVolume);
            this.tabCommands.Controls.Add(this.grpBxMasterVolume);
            this.tabCommands.Location = new System.Drawing.Point(4, 22);
            this.tabCommands.Name = "tabCommands";
            this.tabCommands.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommands.Size = new System.Drawing.Size(337, 232);
            this.tabCommands.TabIndex = 0;
            this.tabCommands.Text = "Commands";
            this.tabCommands.UseVisualStyleBackColor = true;
            // 
            // grpBxWaveVolume
            // 
            this.grpBxWaveVolume.Controls.Add(this.btnWaveVolumeUp);
            this.grpBxWaveVolume.Controls.Add(this.btnWaveVolumeDown);
            this.grpBxWaveVolume.Controls.Add(this.btnWaveMute);
            this.grpBxWaveVolume.Location = new System.Drawing.Point(6, 87);
            this.grpBxWaveVolume.Name = "grpBxWaveVolume";
            this.grpBxWaveVolume.Size = new System.Drawing.Size(322, 70);
            this.grpBxWaveVolume.TabIndex = 8;
            this.grpBxWaveVolume.TabStop = false;
            this.grpBxWaveVolume.Text = "Wave Volume";
            // 
            // grpBxMasterVolume
            // 
            this.grpBxMasterVolume.Controls.Add(this.btnMasterVolumeUp);
            this.grpBxMasterVolume.Controls.Add(this.btnMasterVolumeDown);
            this.grpBxMasterVolume.Controls.Add(this.btnMasterMute);
            this.grpBxMasterVolume.Location = new System.Drawing.Point(6, 7);
            this.grpBxMasterVolume.Name = "grpBxMasterVolume";
            this.grpBxMasterVolume.Size = new System.Drawing.Size(322, 70);
            this.grpBxMasterVolume.TabIndex = 7;
            this.grpBxMasterVolume.TabStop = false;
            this.grpBxMasterVolume.Text = "Master Volume";
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.grpBxPluginDetails);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.Size = new System.Drawing.Size(337, 232);
            this.tabAbout.TabIndex = 1;
            this.tabAbout.Text = "About";
            this.tabAbout.UseVisualStyleBackColor = true;
            // 
            // grpBxPluginDetails
            // 
            this.grpBxPluginDetails.Controls.Add(this.lblDeveloper);
            this.grpBxPluginDetails.Controls.Add(this.lblVersion);
            this.grpBxPluginDetails.Controls.Add(this.lblDevText);
            this.grpBxPluginDetails.Controls.Add(this.lblVersionText);
            this.grpBxPluginDetails.Location = new System.Drawing.Point(5, 6);
            this.grpBxPluginDetails.Name = "grpBxPluginDetails";
            this.grpBxPluginDetails.Size = new System.Drawing.Size(324, 68);
            this.grpBxPluginDetails.TabIndex = 4;
            this.grpBxPluginDetails.TabStop = false;
            this.grpBxPluginDetails.Text = "Vectir Sound Plugin Details";
            // 
            // lblDeveloper
            // 
            this.lblDeveloper.AutoSize = true;
            this.lblDeveloper.Location = new System.Drawing.Point(81, 39);
            this.lblDeveloper.Name = "lblDeveloper";
            this.lblDeveloper.Size = new System.Drawing.Size(34, 13);
            this.lblDeveloper.TabIndex = 3;
            this.lblDeveloper.Text = "Vectir";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(81, 20);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(20, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "x.x";
            // 
            // lblDevText
            // 
            this.lblDevText.AutoSize = true;
            this.lblDevText.Location = new System.Drawing.Point(14, 39);
            this.lblDevText.Name = "lblDevText";
            this.lblDevText.Size = new System.Drawing.Size(59, 13);
            this.lblDevText.TabIndex = 1;
            this.lblDevText.Text = "Developer:";
            // 
            // lblVersionText
            // 
            this.lblVersionText.AutoSize = true;
            this.lblVersionText.Location = new System.Drawing.Point(28, 20);
            this.lblVersionText.Name = "lblVersionText";
            this.lblVersionText.Size = new System.Drawing.Size(45, 13);
            this.lblVersionText.TabIndex = 0;
            this.lblVersionText.Text = "Version:";
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "Speaker.png");
            // 
            // SoundDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(344, 298);
            this.Controls.Add(this.tabControlCommands);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoundDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sound Setup";
            this.tabControlCommands.ResumeLayout(false);
            this.tabCommands.ResumeLayout(false);
            this.grpBxWaveVolume.ResumeLayout(false);
            this.grpBxMasterVolume.ResumeLayout(false);
            this.tabAbout.ResumeLayout(false);
            this.grpBxPluginDetails.ResumeLayout(false);
            this.grpBxPluginDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult makes ShowDialog return OK, which ShowPluginDialog turns into
            // code 109 for the host.
            this.DialogResult = DialogResult.OK; //Setup a return if ok is selected
            // Closing a modally shown form hides it without disposing it, so ShowPluginDialog can
            // still read hwndVectir and dispose the dialog itself.
            this.Close(); //Close coomand window
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // ShowDialog returns Cancel, which ShowPluginDialog reports to the host as 111.
            this.DialogResult = DialogResult.Cancel; //Setup a return if cancel is selected
            this.Close(); //Close command window
        }

        unsafe private void btnMasterVolumeUp_Click(object sender, System.EventArgs e)
        {
            // 1024 is WM_USER. The command letter travels in wParam, and SendMessageA waits until
            // the host window has handled it. With 'a', RunPluginCmnd raises each channel by
            // 0x1000, for example 0x8000 to 0x9000, capped at 0xFFFF.
            Module1.SendMessageA(hwndVectir, 1024, 'a', 0); //Select master volume up
        }

        unsafe private void btnMasterVolumeDown_Click(object sender, System.EventArgs e)
        {
            // With 'b', each channel drops by 0x1000 and stops at 0, so a channel at 0x0800 ends
            // at 0.
            Module1.SendMessageA(hwndVectir, 1024, 'b', 0); //Select master volume down
        }

        unsafe private void btnMasterMute_Click(object sender, System.EventArgs e)
        {
            // 'c' toggles: a nonzero level is saved and set to 0, and a zero level is restored
            // from the saved value.
            Module1.SendMessageA(hwndVectir, 1024, 'c', 0); //Select master mute
        }

        unsafe private void btnWaveVolumeUp_Click(object sender, System.EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'd', 0); //Select wave volume up
        }

        unsafe private void btnWaveVolumeDown_Click(object sender, System.EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'e', 0); //Select wave volume down
        }

        unsafe private void btnWaveMute_Click(object sender, System.EventArgs e)
        {
            // 'f' toggles wave mute the same way, keeping the previous wave level in
            // OldWaveVolume.
            Module1.SendMessageA(hwndVectir, 1024, 'f', 0); //Select wave mute
        }
    }
}
