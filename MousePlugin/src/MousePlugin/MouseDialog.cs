using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace MousePlugin
{
	public partial class MouseDialog : System.Windows.Forms.Form
	{
		public IntPtr hwndVectir;
        public RegistryKey regKey;
        public uint EnableDelay;


        private System.Windows.Forms.ImageList imageListIcon;

		public bool ChangeMade;

		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox grpBxButtons;
		private System.Windows.Forms.TabPage tabAbout;
		private System.Windows.Forms.GroupBox grpBxCursor;
		private System.Windows.Forms.TrackBar trackBarAccel;
		private System.Windows.Forms.GroupBox grpBxPluginDetails;
		private System.Windows.Forms.Label lblDeveloper;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblDevText;
		private System.Windows.Forms.Label lblVersionText;
		private System.Windows.Forms.TabControl tabControlCommands;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnMouseLeft;
		private System.Windows.Forms.Button btnMouseRight;
		private System.Windows.Forms.Button bntMouseDown;
		private System.Windows.Forms.Button btnMouseUp;
		private System.Windows.Forms.Button btnRightDbleClick;
		private System.Windows.Forms.Button btnMiddleDbleClick;
		private System.Windows.Forms.Button btnMiddleClick;
		private System.Windows.Forms.Button btnLeftDbleClick;
		private System.Windows.Forms.Button btnLeftClick;
		private System.Windows.Forms.Button btnRightClick;
		private System.Windows.Forms.Button btnApply;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;

		public MouseDialog()
		{
			InitializeComponent();

            // The window text is marshalled as an ANSI pointer because FindWindowA takes ANSI
            // text. The handle found here is where ShowPluginDialog later sends the dialog result.
            IntPtr lPtr = Marshal.StringToHGlobalAnsi(VectirInterface.ConstLib.VectirWindowText);
            this.hwndVectir = Module1.FindWindowA(0, lPtr);
            Marshal.FreeHGlobal(lPtr);
            if (this.hwndVectir == (IntPtr)0)
            {
                MessageBox.Show(VectirInterface.ConstLib.VectirWindowText);
            }
            // CreateSubKey opens the key or creates it, so regKey is never null after this line.
            // MovePointer reads the acceleration from the same key path.
            this.regKey = Registry.CurrentUser.CreateSubKey("Software\\Vectir\\Plugins\\System\\MousePlugin");
            if (this.regKey.GetValue("CursorAcceleration") != null)
            {
                String value = regKey.GetValue("CursorAcceleration").ToString();
                // The stored value must parse as an integer from 0 to 100, the track bar range.
                // Any other value throws here, while the dialog is being built.
                this.trackBarAccel.Value = Int32.Parse(value);
            }
            EnableDelay = 500;
            this.ChangeMade = false;

            // The version shown on the About tab comes from the assembly, not from the designer
            // text "x.x".
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            this.lblVersion.Text = ver.ToString();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (regKey != null)
				{
					regKey.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MouseDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMouseLeft = new System.Windows.Forms.Button();
            this.btnMouseRight = new System.Windows.Forms.Button();
            this.bntMouseDown = new System.Windows.Forms.Button();
            this.btnMouseUp = new System.Windows.Forms.Button();
            this.btnRightDbleClick = new System.Windows.Forms.Button();
            this.btnMiddleDbleClick = new System.Windows.Forms.Button();
            this.btnMiddleClick = new System.Windows.Forms.Button();
            this.btnLeftDbleClick = new System.Windows.Forms.Button();
            this.btnLeftClick = new System.Windows.Forms.Button();
            this.btnRightClick = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.tabControlCommands = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpBxCursor = new System.Windows.Forms.GroupBox();
            this.trackBarAccel = new System.Windows.Forms.TrackBar();
            this.grpBxButtons = new System.Windows.Forms.GroupBox();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.grpBxPluginDetails = new System.Windows.Forms.GroupBox();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDevText = new System.Windows.Forms.Label();
            this.lblVersionText = new System.Windows.Forms.Label();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.tabControlCommands.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpBxCursor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAccel)).BeginInit();
            this.grpBxButtons.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.grpBxPluginDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(101, 287);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(264, 287);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(255, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 23;
            this.label4.Text = "100%";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 16);
            this.label3.TabIndex = 22;
            this.label3.Text = "OFF - 0%";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(116, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 16);
            this.label1.TabIndex = 21;
            this.label1.Text = "Cursor Acceleration";
            // 
            // btnMouseLeft
            // 
            this.btnMouseLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMouseLeft.Location = new System.Drawing.Point(14, 29);
            this.btnMouseLeft.Name = "btnMouseLeft";
            this.btnMouseLeft.Size = new System.Drawing.Size(72, 25);
            this.btnMouseLeft.TabIndex = 18;
            this.btnMouseLeft.Text = "Move Left";
            this.btnMouseLeft.Click += new System.EventHandler(this.btnMouseLeft_Click);
            // 
            // btnMouseRight
            // 
            this.btnMouseRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMouseRight.Location = new System.Drawing.Point(91, 29);
            this.btnMouseRight.Name = "btnMouseRight";
            this.btnMouseRight.Size = new System.Drawing.Size(72, 25);
            this.btnMouseRight.TabIndex = 19;
            this.btnMouseRight.Text = "Move Right";
            this.btnMouseRight.Click += new System.EventHandler(this.btnMouseRight_Click);
            // 
            // bntMouseDown
            // 
            this.bntMouseDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bntMouseDown.Location = new System.Drawing.Point(168, 29);
            this.bntMouseDown.Name = "bntMouseDown";
            this.bntMouseDown.Size = new System.Drawing.Size(72, 25);
            this.bntMouseDown.TabIndex = 17;
            this.bntMouseDown.Text = "Move Down";
            this.bntMouseDown.Click += new System.EventHandler(this.bntMouseDown_Click);
            // 
            // btnMouseUp
            // 
            this.btnMouseUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMouseUp.Location = new System.Drawing.Point(245, 29);
            this.btnMouseUp.Name = "btnMouseUp";
            this.btnMouseUp.Size = new System.Drawing.Size(72, 25);
            this.btnMouseUp.TabIndex = 16;
            this.btnMouseUp.Text = "Move Up";
            this.btnMouseUp.Click += new System.EventHandler(this.btnMouseUp_Click);
            // 
            // btnRightDbleClick
            // 
            this.btnRightDbleClick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRightDbleClick.Location = new System.Drawing.Point(221, 52);
            this.btnRightDbleClick.Name = "btnRightDbleClick";
            this.btnRightDbleClick.Size = new System.Drawing.Size(96, 25);
            this.btnRightDbleClick.TabIndex = 25;
            this.btnRightDbleClick.Text = "Right dble click";
            this.btnRightDbleClick.Click += new System.EventHandler(this.btnRightDbleClick_Click);
            // 
            // btnMiddleDbleClick
            // 
            this.btnMiddleDbleClick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMiddleDbleClick.Location = new System.Drawing.Point(117, 52);
            this.btnMiddleDbleClick.Name = "btnMiddleDbleClick";
            this.btnMiddleDbleClick.Size = new System.Drawing.Size(96, 25);
            this.btnMiddleDbleClick.TabIndex = 24;
            this.btnMiddleDbleClick.Text = "Middle dble click";
            this.btnMiddleDbleClick.Click += new System.EventHandler(this.btnMiddleDbleClick_Click);
            // 
            // btnMiddleClick
            // 
            this.btnMiddleClick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMiddleClick.Location = new System.Drawing.Point(117, 20);
            this.btnMiddleClick.Name = "btnMiddleClick";
            this.btnMiddleClick.Size = new System.Drawing.Size(96, 25);
            this.btnMiddleClick.TabIndex = 23;
            this.btnMiddleClick.Text = "Middle Click";
            this.btnMiddleClick.Click += new System.EventHandler(this.btnMiddleClick_Click);
            // 
            // btnLeftDbleClick
            // 
            this.btnLeftDbleClick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLeftDbleClick.Location = new System.Drawing.Point(13, 52);
            this.btnLeftDbleClick.Name = "btnLeftDbleClick";
            this.btnLeftDbleClick.Size = new System.Drawing.Size(96, 25);
            this.btnLeftDbleClick.TabIndex = 21;
            this.btnLeftDbleClick.Text = "Left double click";
            this.btnLeftDbleClick.Click += new System.EventHandler(this.btnLeftDbleClick_Click);
            // 
            // btnLeftClick
            // 
            this.btnLeftClick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLeftClick.Location = new System.Drawing.Point(13, 20);
            this.btnLeftClick.Name = "btnLeftClick";
            this.btnLeftClick.Size = new System.Drawing.Size(96, 25);
            this.btnLeftClick.TabIndex = 20;
            this.btnLeftClick.Text = "Left Click";
            this.btnLeftClick.Click += new System.EventHandler(this.btnLeftClick_Click);
            // 
            // btnRightClick
            // 
            this.btnRightClick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRightClick.Location = new System.Drawing.Point(221, 20);
            this.btnRightClick.Name = "btnRightClick";
            this.btnRightClick.Size = new System.Drawing.Size(96, 25);
            this.btnRightClick.TabIndex = 22;
            this.btnRightClick.Text = "Right Click";
            this.btnRightClick.Click += new System.EventHandler(this.btnRightClick_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(182, 287);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 28;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // tabControlCommands
            // 
            this.tabControlCommands.Controls.Add(this.tabPage1);
            this.tabControlCommands.Controls.Add(this.tabAbout);
            this.tabControlCommands.Location = new System.Drawing.Point(0, 1);
            this.tabControlCommands.Name = "tabControlCommands";
            this.tabControlCommands.SelectedIndex = 0;
            this.tabControlCommands.Size = new System.Drawing.Size(356, 275);
            this.tabControlCommands.TabIndex = 29;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpBxCursor);
            this.tabPage1.Controls.Add(this.grpBxButtons);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(348, 249);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Commands";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpBxCursor
            // 
            this.grpBxCursor.Controls.Add(this.label4);
            this.grpBxCursor.Controls.Add(this.btnMouseRight);
            this.grpBxCursor.Controls.Add(this.label3);
            this.grpBxCursor.Controls.Add(this.label1);
            this.grpBxCursor.Controls.Add(this.btnMouseUp);
            this.grpBxCursor.Controls.Add(this.trackBarAccel);
            this.grpBxCursor.Controls.Add(this.bntMouseDown);
            this.grpBxCursor.Controls.Add(this.btnMouseLeft);
            this.grpBxCursor.Location = new System.Drawing.Point(8, 105);
            this.grpBxCursor.Name = "grpBxCursor";
            this.grpBxCursor.Size = new System.Drawing.Size(330, 130);
            this.grpBxCursor.TabIndex = 1;
            this.grpBxCursor.TabStop = false;
            this.grpBxCursor.Text = "Cursor";
            // 
            // trackBarAccel
            // 
            this.trackBarAccel.Location = new System.Drawing.Point(78, 61);
            this.trackBarAccel.Maximum = 100;
            this.trackBarAccel.Name = "trackBarAccel";
            this.trackBarAccel.Size = new System.Drawing.Size(176, 45);
            this.trackBarAccel.TabIndex = 20;
            this.trackBarAccel.TickFrequency = 5;
            this.trackBarAccel.Scroll += new System.EventHandler(this.trackBarAccel_Scroll);
            // 
            // grpBxButtons
            // 
            this.grpBxButtons.Controls.Add(this.btnRightDbleClick);
            this.grpBxButtons.Controls.Add(this.btnMiddleDbleClick);
            this.grpBxButtons.Controls.Add(this.btnRightClick);
            this.grpBxButtons.Controls.Add(this.btnMiddleClick);
            this.grpBxButtons.Controls.Add(this.btnLeftClick);
            this.grpBxButtons.Controls.Add(this.btnLeftDbleClick);
            this.grpBxButtons.Location = new System.Drawing.Point(8, 6);
            this.grpBxButtons.Name = "grpBxButtons";
            this.grpBxButtons.Size = new System.Drawing.Size(330, 93);
            this.grpBxButtons.TabIndex = 0;
            this.grpBxButtons.TabStop = false;
            this.grpBxButtons.Text = "Mouse Buttons";
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.grpBxPluginDetails);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.Size = new System.Drawing.Size(348, 249);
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
            this.grpBxPluginDetails.Location = new System.Drawing.Point(9, 11);
            this.grpBxPluginDetails.Name = "grpBxPluginDetails";
            this.grpBxPluginDetails.Size = new System.Drawing.Size(329, 68);
            this.grpBxPluginDetails.TabIndex = 3;
            this.grpBxPluginDetails.TabStop = false;
            this.grpBxPluginDetails.Text = "Vectir Mouse Plugin Details";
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
            this.imageListIcon.Images.SetKeyName(0, "Mouse.png");
            // 
            // MouseDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 318);
            this.Controls.Add(this.tabControlCommands);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MouseDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mouse Setup";
            this.tabControlCommands.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.grpBxCursor.ResumeLayout(false);
            this.grpBxCursor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAccel)).EndInit();
            this.grpBxButtons.ResumeLayout(false);
            this.tabAbout.ResumeLayout(false);
            this.grpBxPluginDetails.ResumeLayout(false);
            this.grpBxPluginDetails.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
            // OK saves the track bar value again even if Apply already saved it. The value is
            // stored as an integer, and the pointer timer reads it back with ToString and
            // Int32.Parse.
            regKey.SetValue("CursorAcceleration", trackBarAccel.Value);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			regKey.SetValue("CursorAcceleration"
				, trackBarAccel.Value );
			// Apply stays disabled until the track bar is scrolled again, so a second Apply only
			// happens after another change.
			this.btnApply.Enabled = false;
		}

		private void trackBarAccel_Scroll(object sender, System.EventArgs e)
		{
			// Only scrolling enables Apply. Changing Value in code, as the constructor does,
			// raises no Scroll event and leaves Apply disabled.
			this.btnApply.Enabled = true;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		// Each command button selects its command: the host gets its code and the dialog stays open.
		private void btnMouseUp_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x66, 0);
		}

		private void bntMouseDown_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x67, 0);
		}

		private void btnMouseLeft_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x68, 0);
		}

		private void btnMouseRight_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x69, 0);
		}

		private void btnLeftClick_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x6A, 0);
		}

		private void btnLeftDbleClick_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x6B, 0);
		}

		private void btnRightClick_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x6C, 0);
		}

		private void btnRightDbleClick_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x6D, 0);
		}

		private void btnMiddleClick_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x6E, 0);
		}

		private void btnMiddleDbleClick_Click(object sender, System.EventArgs e)
		{
			Module1.SendMessageA(this.hwndVectir, 1024u, 0x6F, 0);
		}

	}
}
