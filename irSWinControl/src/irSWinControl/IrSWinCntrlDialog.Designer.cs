namespace irSWinControl
{
    partial class irSWinCntrlDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(irSWinCntrlDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnLogOff = new System.Windows.Forms.Button();
            this.btnShutdown = new System.Windows.Forms.Button();
            this.btnSleepWake = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bntScreenSav = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCommands = new System.Windows.Forms.TabPage();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.grpBxPluginDetails = new System.Windows.Forms.GroupBox();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDevText = new System.Windows.Forms.Label();
            this.lblVersionText = new System.Windows.Forms.Label();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabCommands.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.grpBxPluginDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(150, 227);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(231, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLogOff
            // 
            this.btnLogOff.Location = new System.Drawing.Point(24, 83);
            this.btnLogOff.Name = "btnLogOff";
            this.btnLogOff.Size = new System.Drawing.Size(246, 25);
            this.btnLogOff.TabIndex = 2;
            this.btnLogOff.Text = "Log Off";
            this.btnLogOff.Click += new System.EventHandler(this.btnLogOff_Click);
            // 
            // btnShutdown
            // 
            this.btnShutdown.Location = new System.Drawing.Point(24, 21);
            this.btnShutdown.Name = "btnShutdown";
            this.btnShutdown.Size = new System.Drawing.Size(246, 25);
            this.btnShutdown.TabIndex = 0;
            this.btnShutdown.Text = "Shutdown PC";
            this.btnShutdown.Click += new System.EventHandler(this.btnShutdown_Click);
            // 
            // btnSleepWake
            // 
            this.btnSleepWake.Location = new System.Drawing.Point(24, 52);
            this.btnSleepWake.Name = "btnSleepWake";
            this.btnSleepWake.Size = new System.Drawing.Size(246, 25);
            this.btnSleepWake.TabIndex = 1;
            this.btnSleepWake.Text = "Standby";
            this.btnSleepWake.Click += new System.EventHandler(this.btnSleepWake_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bntScreenSav);
            this.groupBox1.Controls.Add(this.btnShutdown);
            this.groupBox1.Controls.Add(this.btnSleepWake);
            this.groupBox1.Controls.Add(this.btnLogOff);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(292, 153);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Command Setup";
            // 
            // bntScreenSav
            // 
            this.bntScreenSav.Location = new System.Drawing.Point(24, 114);
            this.bntScreenSav.Name = "bntScreenSav";
            this.bntScreenSav.Size = new System.Drawing.Size(246, 25);
            this.bntScreenSav.TabIndex = 3;
            this.bntScreenSav.Text = "Screen Saver On/Off";
            this.bntScreenSav.Click += new System.EventHandler(this.bntScreenSav_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabCommands);
            this.tabControl1.Controls.Add(this.tabAbout);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(321, 215);
            this.tabControl1.TabIndex = 11;
            // 
            // tabCommands
            // 
            this.tabCommands.Controls.Add(this.groupBox1);
            this.tabCommands.Location = new System.Drawing.Point(4, 22);
            this.tabCommands.Name = "tabCommands";
            this.tabCommands.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommands.Size = new System.Drawing.Size(313, 189);
            this.tabCommands.TabIndex = 0;
            this.tabCommands.Text = "Commands";
            this.tabCommands.UseVisualStyleBackColor = true;
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.grpBxPluginDetails);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.Size = new System.Drawing.Size(313, 189);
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
            this.grpBxPluginDetails.Location = new System.Drawing.Point(6, 6);
            this.grpBxPluginDetails.Name = "grpBxPluginDetails";
            this.grpBxPluginDetails.Size = new System.Drawing.Size(298, 68);
            this.grpBxPluginDetails.TabIndex = 2;
            this.grpBxPluginDetails.TabStop = false;
            this.grpBxPluginDetails.Text = "Vectir Windows Control Plugin Details";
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
            this.imageListIcon.Images.SetKeyName(0, "Windows16x16.png");
            // 
            // irSWinCntrlDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(319, 258);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "irSWinCntrlDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Windows Control Setup";
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabCommands.ResumeLayout(false);
            this.tabAbout.ResumeLayout(false);
            this.grpBxPluginDetails.ResumeLayout(false);
            this.grpBxPluginDetails.PerformLayout();
            this.ResumeLayout(false);

}
#endregion

private System.Windows.Forms.GroupBox groupBox1;
private System.Windows.Forms.TabControl tabControl1;
private System.Windows.Forms.TabPage tabCommands;
private System.Windows.Forms.TabPage tabAbout;
private System.Windows.Forms.Button bntScreenSav;
private System.Windows.Forms.GroupBox grpBxPluginDetails;
private System.Windows.Forms.Label lblDeveloper;
private System.Windows.Forms.Label lblVersion;
private System.Windows.Forms.Label lblDevText;
private System.Windows.Forms.Label lblVersionText;
private System.Windows.Forms.ImageList imageListIcon;
public bool ChangeMade;
private System.Windows.Forms.Button btnCancel;
private System.Windows.Forms.Button btnOk;
private System.Windows.Forms.Button btnShutdown;
private System.Windows.Forms.Button btnSleepWake;
private System.Windows.Forms.Button btnLogOff;
}
}
