namespace WMPplugin
{
    partial class WMPDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WMPDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPlayPause = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnVolumeUp = new System.Windows.Forms.Button();
            this.btnVolumeDown = new System.Windows.Forms.Button();
            this.btnMute = new System.Windows.Forms.Button();
            this.btnClosePlayer = new System.Windows.Forms.Button();
            this.btnLoadPlaylist = new System.Windows.Forms.Button();
            this.lstBxPlaylists = new System.Windows.Forms.ListBox();
            this.tabControlWMP = new System.Windows.Forms.TabControl();
            this.tabCommands = new System.Windows.Forms.TabPage();
            this.grpBxPlayerCmnds = new System.Windows.Forms.GroupBox();
            this.tabPlaylists = new System.Windows.Forms.TabPage();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.grpBxPluginDetails = new System.Windows.Forms.GroupBox();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDevText = new System.Windows.Forms.Label();
            this.lblVersionText = new System.Windows.Forms.Label();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.tabControlWMP.SuspendLayout();
            this.tabCommands.SuspendLayout();
            this.grpBxPlayerCmnds.SuspendLayout();
            this.tabPlaylists.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.grpBxPluginDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(162, 242);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(243, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPlayPause
            // 
            this.btnPlayPause.Location = new System.Drawing.Point(8, 20);
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.Size = new System.Drawing.Size(140, 25);
            this.btnPlayPause.TabIndex = 0;
            this.btnPlayPause.Text = "Play/Pause";
            this.btnPlayPause.Click += new System.EventHandler(this.btnPlayPause_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(159, 20);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(140, 25);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(8, 51);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(140, 25);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(159, 51);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(140, 25);
            this.btnPrevious.TabIndex = 3;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnVolumeUp
            // 
            this.btnVolumeUp.Location = new System.Drawing.Point(8, 82);
            this.btnVolumeUp.Name = "btnVolumeUp";
            this.btnVolumeUp.Size = new System.Drawing.Size(140, 25);
            this.btnVolumeUp.TabIndex = 4;
            this.btnVolumeUp.Text = "Volume Up";
            this.btnVolumeUp.Click += new System.EventHandler(this.btnVolumeUp_Click);
            // 
            // btnVolumeDown
            // 
            this.btnVolumeDown.Location = new System.Drawing.Point(159, 82);
            this.btnVolumeDown.Name = "btnVolumeDown";
            this.btnVolumeDown.Size = new System.Drawing.Size(140, 25);
            this.btnVolumeDown.TabIndex = 5;
            this.btnVolumeDown.Text = "Volume Down";
            this.btnVolumeDown.Click += new System.EventHandler(this.btnVolumeDown_Click);
            // 
            // btnMute
            // 
            this.btnMute.Location = new System.Drawing.Point(8, 113);
            this.btnMute.Name = "btnMute";
            this.btnMute.Size = new System.Drawing.Size(140, 25);
            this.btnMute.TabIndex = 6;
            this.btnMute.Text = "Mute";
            this.btnMute.Click += new System.EventHandler(this.btnMute_Click);
            // 
            // btnClosePlayer
            // 
            this.btnClosePlayer.Location = new System.Drawing.Point(159, 113);
            this.btnClosePlayer.Name = "btnClosePlayer";
            this.btnClosePlayer.Size = new System.Drawing.Size(140, 25);
            this.btnClosePlayer.TabIndex = 7;
            this.btnClosePlayer.Text = "Close Player";
            this.btnClosePlayer.Click += new System.EventHandler(this.btnClosePlayer_Click);
            // 
            // btnLoadPlaylist
            // 
            this.btnLoadPlaylist.Location = new System.Drawing.Point(6, 172);
            this.btnLoadPlaylist.Name = "btnLoadPlaylist";
            this.btnLoadPlaylist.Size = new System.Drawing.Size(96, 25);
            this.btnLoadPlaylist.TabIndex = 1;
            this.btnLoadPlaylist.Text = "Load Playlist";
            this.btnLoadPlaylist.Click += new System.EventHandler(this.btnLoadPlaylist_Click);
            // 
            // lstBxPlaylists
            // 
            this.lstBxPlaylists.Location = new System.Drawing.Point(6, 6);
            this.lstBxPlaylists.Name = "lstBxPlaylists";
            this.lstBxPlaylists.Size = new System.Drawing.Size(314, 160);
            this.lstBxPlaylists.TabIndex = 0;
            // 
            // tabControlWMP
            // 
            this.tabControlWMP.Controls.Add(this.tabCommands);
            this.tabControlWMP.Controls.Add(this.tabPlaylists);
            this.tabControlWMP.Controls.Add(this.tabAbout);
            this.tabControlWMP.Location = new System.Drawing.Point(0, 1);
            this.tabControlWMP.Name = "tabControlWMP";
            this.tabControlWMP.SelectedIndex = 0;
            this.tabControlWMP.Size = new System.Drawing.Size(334, 229);
            this.tabControlWMP.TabIndex = 0;
            this.tabControlWMP.SelectedIndexChanged += new System.EventHandler(this.tabControlWMP_SelectedIndexChanged);
            // 
            // tabCommands
            // 
            this.tabCommands.Controls.Add(this.grpBxPlayerCmnds);
            this.tabCommands.Location = new System.Drawing.Point(4, 22);
            this.tabCommands.Name = "tabCommands";
            this.tabCommands.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommands.Size = new System.Drawing.Size(326, 203);
            this.tabCommands.TabIndex = 0;
            this.tabCommands.Text = "Commands";
            this.tabCommands.UseVisualStyleBackColor = true;
            // 
            // grpBxPlayerCmnds
            // 
            this.grpBxPlayerCmnds.Controls.Add(this.btnPlayPause);
            this.grpBxPlayerCmnds.Controls.Add(this.btnStop);
            this.grpBxPlayerCmnds.Controls.Add(this.btnNext);
            this.grpBxPlayerCmnds.Controls.Add(this.btnPrevious);
            this.grpBxPlayerCmnds.Controls.Add(this.btnVolumeUp);
            this.grpBxPlayerCmnds.Controls.Add(this.btnVolumeDown);
            this.grpBxPlayerCmnds.Controls.Add(this.btnMute);
            this.grpBxPlayerCmnds.Controls.Add(this.btnClosePlayer);
            this.grpBxPlayerCmnds.Location = new System.Drawing.Point(6, 6);
            this.grpBxPlayerCmnds.Name = "grpBxPlayerCmnds";
            this.grpBxPlayerCmnds.Size = new System.Drawing.Size(310, 150);
            this.grpBxPlayerCmnds.TabIndex = 0;
            this.grpBxPlayerCmnds.TabStop = false;
            this.grpBxPlayerCmnds.Text = "Player Commands";
            // 
            // tabPlaylists
            // 
            this.tabPlaylists.Controls.Add(this.lstBxPlaylists);
            this.tabPlaylists.Controls.Add(this.btnLoadPlaylist);
            this.tabPlaylists.Location = new System.Drawing.Point(4, 22);
            this.tabPlaylists.Name = "tabPlaylists";
            this.tabPlaylists.Padding = new System.Windows.Forms.Padding(3);
            this.tabPlaylists.Size = new System.Drawing.Size(326, 203);
            this.tabPlaylists.TabIndex = 1;
            this.tabPlaylists.Text = "Playlists";
            this.tabPlaylists.UseVisualStyleBackColor = true;
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.grpBxPluginDetails);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.Size = new System.Drawing.Size(326, 203);
            this.tabAbout.TabIndex = 2;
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
            this.grpBxPluginDetails.Size = new System.Drawing.Size(314, 68);
            this.grpBxPluginDetails.TabIndex = 0;
            this.grpBxPluginDetails.TabStop = false;
            this.grpBxPluginDetails.Text = "WMP Plugin Details";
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
            this.imageListIcon.Images.SetKeyName(0, "WMP16x16.png");
            // 
            // WMPDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 272);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControlWMP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WMPDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Windows Media Player Setup";
            this.tabControlWMP.ResumeLayout(false);
            this.tabCommands.ResumeLayout(false);
            this.grpBxPlayerCmnds.ResumeLayout(false);
            this.tabPlaylists.ResumeLayout(false);
            this.tabAbout.ResumeLayout(false);
            this.grpBxPluginDetails.ResumeLayout(false);
            this.grpBxPluginDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPlayPause;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnVolumeUp;
        private System.Windows.Forms.Button btnVolumeDown;
        private System.Windows.Forms.Button btnMute;
        private System.Windows.Forms.Button btnClosePlayer;
        private System.Windows.Forms.Button btnLoadPlaylist;
        private System.Windows.Forms.ListBox lstBxPlaylists;
        private System.Windows.Forms.TabControl tabControlWMP;
        private System.Windows.Forms.TabPage tabCommands;
        private System.Windows.Forms.GroupBox grpBxPlayerCmnds;
        private System.Windows.Forms.TabPage tabPlaylists;
        private System.Windows.Forms.TabPage tabAbout;
        private System.Windows.Forms.GroupBox grpBxPluginDetails;
        private System.Windows.Forms.Label lblDeveloper;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblDevText;
        private System.Windows.Forms.Label lblVersionText;
        private System.Windows.Forms.ImageList imageListIcon;
    }
}
