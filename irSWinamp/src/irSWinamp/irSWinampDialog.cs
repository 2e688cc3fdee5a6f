/*
 * A dialog that sends player commands to a host window and stores a playlist folder per user. The
 * constructor looks up the host's top-level window by its title once and keeps the handle in
 * hwndVectir. Each command button's handler calls SelectCommand or SelectPlaylist, and both end in
 * one SendMessageA call on that handle with message 1024 and a code and number pair. The playlist
 * folder is kept under one registry key in HKEY_CURRENT_USER: the constructor reads it to fill
 * lblPlaylistPath, and btnPlaylistFolder_Click rewrites it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;

namespace irSWinamp
{
	public partial class irSWinampDialog : System.Windows.Forms.Form
	{
        /// <summary>
        /// Public and unsigned, so callers set it directly and it can never hold a negative value.
        /// </summary>
        public uint EnableDelay = 0;
        public bool ChangeMade = false;
		private System.Windows.Forms.Button btnWinampPrev;
		private System.Windows.Forms.Button btnWinampVolUp;
		private System.Windows.Forms.Button btnWinampVolDwn;
		private System.Windows.Forms.Button btnWinampClose;
		private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnWinampNext;
        private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabPlaylists;
		private System.Windows.Forms.Button btnToggleRepeat;
		private System.Windows.Forms.Button btnToggleShuffle;
		private System.Windows.Forms.Button btnPresetVol1;
		private System.Windows.Forms.Button btnPresetVol2;
		private System.Windows.Forms.Button btnMute;
		private System.Windows.Forms.Button btnVisualizations;
		private System.Windows.Forms.Button btnWindowMinMax;
        private System.Windows.Forms.Button btnPrevPlaylist;
		private System.Windows.Forms.Button btnNextPlaylist;
		private System.Windows.Forms.Button btnPlaylistFolder;
		private System.Windows.Forms.Button btnFwd10;
		private System.Windows.Forms.Button btnBack10;
		private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnPlaylist;
		private System.Windows.Forms.Label lblPlaylistPath;
		private System.Windows.Forms.Button btnFullScreen;
		private System.Windows.Forms.GroupBox grpBxPlaylistFolder;
		private System.Windows.Forms.GroupBox grpBxPlaylistCommands;
        private System.Windows.Forms.TabPage tabPageAbout;
		private System.Windows.Forms.GroupBox grpBxPluginDetails;
		private System.Windows.Forms.Label lblDeveloper;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblDevText;
		private System.Windows.Forms.Label lblVersionText;
		private System.Windows.Forms.ImageList imageListIcon;
        /// <summary>
        /// A raw window handle pointer, so this field can only be read or written from unsafe code.
        /// </summary>
        public unsafe HWND__* hwndVectir;
		private byte BtnCfgState;

        private System.Windows.Forms.Button btnWinampPlay;
        private System.Windows.Forms.Button btnWinampStop;
		private System.ComponentModel.IContainer components;

		unsafe public irSWinampDialog()
		{
			// This must run first, because lblVersion and lblPlaylistPath are created here and the
			// lines below set their Text.
			InitializeComponent();
			//Setup Vectir window handle
			IntPtr WindowText = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(VectirInterface.ConstLib.VectirWindowText);
			// Passing 0 as the class name matches a window of any class, so the lookup relies on
			// the title alone. If no window has that exact title, the result is null.
			hwndVectir = Module1.FindWindowA(0,(sbyte*)WindowText.ToPointer());
			System.Runtime.InteropServices.Marshal.FreeHGlobal(WindowText);
			// When no window is found, the box shows the title that was searched for. Construction
			// still completes and hwndVectir stays null, and every later SendMessageA call
			// receives that null handle unchanged.
			if(hwndVectir==null)
			{
				MessageBox.Show(VectirInterface.ConstLib.VectirWindowText);
			}
			//Setup About Window Version
			lblVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			//Show the saved playlist folder
			Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Application\WinampPlugin");
			// If no folder has been saved, the default is an empty string, so the label reads just
			// "Path: ".
			lblPlaylistPath.Text = "Path: " + RegKey.GetValue("PlaylistFolder", "");
			RegKey.Close();
		}

		/// <summary>
		/// Disposing components also releases imageListIcon, which was created in that container;
		/// base.Dispose runs last so the form's own handles are released after it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false the call comes from the finalizer, so managed components are
			// left alone and only the base class cleans up.
			if( disposing )
			{
				if(components != null)
				{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(irSWinampDialog));
            this.btnWinampPlay = new System.Windows.Forms.Button();
            this.btnWinampStop = new System.Windows.Forms.Button();
            this.btnWindowMinMax = new System.Windows.Forms.Button();
            this.btnWinampPrev = new System.Windows.Forms.Button();
            this.btnWinampVolUp = new System.Windows.Forms.Button();
            this.btnWinampVolDwn = new System.Windows.Forms.Button();
            this.btnWinampClose = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.btnFullScreen = new System.Windows.Forms.Button();
            this.btnBack10 = new System.Windows.Forms.Button();
            this.btnFwd10 = new System.Windows.Forms.Button();
            this.btnVisualizations = new System.Windows.Forms.Button();
            this.btnMute = new System.Windows.Forms.Button();
            this.btnPresetVol2 = new System.Windows.Forms.Button();
            this.btnPresetVol1 = new System.Windows.Forms.Button();
            this.btnToggleShuffle = new System.Windows.Forms.Button();
            this.btnToggleRepeat = new System.Windows.Forms.Button();
            this.btnWinampNext = new System.Windows.Forms.Button();
            this.tabPlaylists = new System.Windows.Forms.TabPage();
            this.grpBxPlaylistFolder = new System.Windows.Forms.GroupBox();
            this.btnPlaylistFolder = new System.Windows.Forms.Button();
            this.lblPlaylistPath = new System.Windows.Forms.Label();
            this.grpBxPlaylistCommands = new System.Windows.Forms.GroupBox();
            this.btnPlaylist = new System.Windows.Forms.Button();
            this.btnPrevPlaylist = new System.Windows.Forms.Button();
            this.btnNextPlaylist = new System.Windows.Forms.Button();
            this.tabPageAbout = new System.Windows.Forms.TabPage();
            this.grpBxPluginDetails = new System.Windows.Forms.GroupBox();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDevText = new System.Windows.Forms.Label();
            this.lblVersionText = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabPlaylists.SuspendLayout();
            this.grpBxPlaylistFolder.SuspendLayout();
            this.grpBxPlaylistCommands.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            this.grpBxPluginDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnWinampPlay
            // 
            this.btnWinampPlay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinampPlay.Location = new System.Drawing.Point(8, 16);
            this.btnWinampPlay.Name = "btnWinampPlay";
            this.btnWinampPlay.Size = new System.Drawing.Size(100, 25);
            this.btnWinampPlay.TabIndex = 3;
            this.btnWinampPlay.Text = "Play/Pause";
            this.btnWinampPlay.Click += new System.EventHandler(this.btnWinampPlay_Click);
            // 
            // btnWinampStop
            // 
            this.btnWinampStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinampStop.Location = new System.Drawing.Point(8, 48);
            this.btnWinampStop.Name = "btnWinampStop";
            this.btnWinampStop.Size = new System.Drawing.Size(100, 25);
            this.btnWinampStop.TabIndex = 4;
            this.btnWinampStop.Text = "Stop";
            this.btnWinampStop.Click += new System.EventHandler(this.btnWinampStop_Click);
            // 
            // btnWindowMinMax
            // 
            this.btnWindowMinMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWindowMinMax.Location = new System.Drawing.Point(224, 80);
            this.btnWindowMinMax.Name = "btnWindowMinMax";
            this.btnWindowMinMax.Size = new System.Drawing.Size(100, 25);
            this.btnWindowMinMax.TabIndex = 17;
            this.btnWindowMinMax.Text = "Window Min/Max";
            this.btnWindowMinMax.Click += new System.EventHandler(this.btnWindowMinMax_Click);
            // 
            // btnWinampPrev
            // 
            this.btnWinampPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinampPrev.Location = new System.Drawing.Point(8, 112);
            this.btnWinampPrev.Name = "btnWinampPrev";
            this.btnWinampPrev.Size = new System.Drawing.Size(100, 25);
            this.btnWinampPrev.TabIndex = 6;
            this.btnWinampPrev.Text = "Previous Track";
            this.btnWinampPrev.Click += new System.EventHandler(this.btnWinampPrev_Click);
            // 
            // btnWinampVolUp
            // 
            this.btnWinampVolUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinampVolUp.Location = new System.Drawing.Point(116, 16);
            this.btnWinampVolUp.Name = "btnWinampVolUp";
            this.btnWinampVolUp.Size = new System.Drawing.Size(100, 25);
            this.btnWinampVolUp.TabIndex = 9;
            this.btnWinampVolUp.Text = "Volume Up";
            this.btnWinampVolUp.Click += new System.EventHandler(this.btnWinampVolUp_Click);
            // 
            // btnWinampVolDwn
            // 
            this.btnWinampVolDwn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinampVolDwn.Location = new System.Drawing.Point(116, 48);
            this.btnWinampVolDwn.Name = "btnWinampVolDwn";
            this.btnWinampVolDwn.Size = new System.Drawing.Size(100, 25);
            this.btnWinampVolDwn.TabIndex = 10;
            this.btnWinampVolDwn.Text = "Volume Down";
            this.btnWinampVolDwn.Click += new System.EventHandler(this.btnWinampVolDwn_Click);
            // 
            // btnWinampClose
            // 
            this.btnWinampClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinampClose.Location = new System.Drawing.Point(224, 145);
            this.btnWinampClose.Name = "btnWinampClose";
            this.btnWinampClose.Size = new System.Drawing.Size(100, 25);
            this.btnWinampClose.TabIndex = 19;
            this.btnWinampClose.Text = "Close Winamp";
            this.btnWinampClose.Click += new System.EventHandler(this.btnWinampClose_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabPlaylists);
            this.tabControl1.Controls.Add(this.tabPageAbout);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(344, 248);
            this.tabControl1.TabIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.Color.Transparent;
            this.tabGeneral.Controls.Add(this.btnFullScreen);
            this.tabGeneral.Controls.Add(this.btnBack10);
            this.tabGeneral.Controls.Add(this.btnFwd10);
            this.tabGeneral.Controls.Add(this.btnVisualizations);
            this.tabGeneral.Controls.Add(this.btnMute);
            this.tabGeneral.Controls.Add(this.btnPresetVol2);
            this.tabGeneral.Controls.Add(this.btnPresetVol1);
            this.tabGeneral.Controls.Add(this.btnToggleShuffle);
            this.tabGeneral.Controls.Add(this.btnToggleRepeat);
            this.tabGeneral.Controls.Add(this.btnWinampNext);
            this.tabGeneral.Controls.Add(this.btnWinampStop);
            this.tabGeneral.Controls.Add(this.btnWindowMinMax);
            this.tabGeneral.Controls.Add(this.btnWinampClose);
            this.tabGeneral.Controls.Add(this.btnWinampPrev);
            this.tabGeneral.Controls.Add(this.btnWinampVolUp);
            this.tabGeneral.Controls.Add(this.btnWinampVolDwn);
            this.tabGeneral.Controls.Add(this.btnWinampPlay);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(336, 222);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // btnFullScreen
            // 
            this.btnFullScreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFullScreen.Location = new System.Drawing.Point(224, 113);
            this.btnFullScreen.Name = "btnFullScreen";
            this.btnFullScreen.Size = new System.Drawing.Size(100, 25);
            this.btnFullScreen.TabIndex = 18;
            this.btnFullScreen.Text = "Full Screen On/Off";
            this.btnFullScreen.Click += new System.EventHandler(this.btnFullScreen_Click);
            // 
            // btnBack10
            // 
            this.btnBack10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBack10.Location = new System.Drawing.Point(8, 176);
            this.btnBack10.Name = "btnBack10";
            this.btnBack10.Size = new System.Drawing.Size(100, 25);
            this.btnBack10.TabIndex = 8;
            this.btnBack10.Text = "Back 10 Tracks";
            this.btnBack10.Click += new System.EventHandler(this.btnBack10_Click);
            // 
            // btnFwd10
            // 
            this.btnFwd10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFwd10.Location = new System.Drawing.Point(8, 144);
            this.btnFwd10.Name = "btnFwd10";
            this.btnFwd10.Size = new System.Drawing.Size(100, 25);
            this.btnFwd10.TabIndex = 7;
            this.btnFwd10.Text = "Fwd 10 Tracks";
            this.btnFwd10.Click += new System.EventHandler(this.btnFwd10_Click);
            // 
            // btnVisualizations
            // 
            this.btnVisualizations.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnVisualizations.Location = new System.Drawing.Point(224, 48);
            this.btnVisualizations.Name = "btnVisualizations";
            this.btnVisualizations.Size = new System.Drawing.Size(100, 25);
            this.btnVisualizations.TabIndex = 16;
            this.btnVisualizations.Text = "Toggle Visuals";
            this.btnVisualizations.Click += new System.EventHandler(this.btnVisualizations_Click);
            // 
            // btnMute
            // 
            this.btnMute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMute.Location = new System.Drawing.Point(224, 16);
            this.btnMute.Name = "btnMute";
            this.btnMute.Size = new System.Drawing.Size(100, 25);
            this.btnMute.TabIndex = 15;
            this.btnMute.Text = "Mute";
            this.btnMute.Click += new System.EventHandler(this.btnMute_Click);
            // 
            // btnPresetVol2
            // 
            this.btnPresetVol2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPresetVol2.Location = new System.Drawing.Point(116, 112);
            this.btnPresetVol2.Name = "btnPresetVol2";
            this.btnPresetVol2.Size = new System.Drawing.Size(100, 25);
            this.btnPresetVol2.TabIndex = 12;
            this.btnPresetVol2.Text = "Preset Volume 2";
            this.btnPresetVol2.Click += new System.EventHandler(this.btnPresetVol2_Click);
            // 
            // btnPresetVol1
            // 
            this.btnPresetVol1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPresetVol1.Location = new System.Drawing.Point(116, 80);
            this.btnPresetVol1.Name = "btnPresetVol1";
            this.btnPresetVol1.Size = new System.Drawing.Size(100, 25);
            this.btnPresetVol1.TabIndex = 11;
            this.btnPresetVol1.Text = "Preset Volume 1";
            this.btnPresetVol1.Click += new System.EventHandler(this.btnPresetVol1_Click);
            // 
            // btnToggleShuffle
            // 
            this.btnToggleShuffle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnToggleShuffle.Location = new System.Drawing.Point(116, 176);
            this.btnToggleShuffle.Name = "btnToggleShuffle";
            this.btnToggleShuffle.Size = new System.Drawing.Size(100, 25);
            this.btnToggleShuffle.TabIndex = 14;
            this.btnToggleShuffle.Text = "Toggle Shuffle";
            this.btnToggleShuffle.Click += new System.EventHandler(this.btnToggleShuffle_Click);
            // 
            // btnToggleRepeat
            // 
            this.btnToggleRepeat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnToggleRepeat.Location = new System.Drawing.Point(116, 144);
            this.btnToggleRepeat.Name = "btnToggleRepeat";
            this.btnToggleRepeat.Size = new System.Drawing.Size(100, 25);
            this.btnToggleRepeat.TabIndex = 13;
            this.btnToggleRepeat.Text = "Toggle Repeat";
            this.btnToggleRepeat.Click += new System.EventHandler(this.btnToggleRepeat_Click);
            // 
            // btnWinampNext
            // 
            this.btnWinampNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinampNext.Location = new System.Drawing.Point(8, 80);
            this.btnWinampNext.Name = "btnWinampNext";
            this.btnWinampNext.Size = new System.Drawing.Size(100, 25);
            this.btnWinampNext.TabIndex = 5;
            this.btnWinampNext.Text = "Next Track";
            this.btnWinampNext.Click += new System.EventHandler(this.btnWinampNext_Click);
            // 
            // tabPlaylists
            // 
            this.tabPlaylists.BackColor = System.Drawing.Color.Transparent;
            this.tabPlaylists.Controls.Add(this.grpBxPlaylistFolder);
            this.tabPlaylists.Controls.Add(this.grpBxPlaylistCommands);
            this.tabPlaylists.Location = new System.Drawing.Point(4, 22);
            this.tabPlaylists.Name = "tabPlaylists";
            this.tabPlaylists.Size = new System.Drawing.Size(336, 222);
            this.tabPlaylists.TabIndex = 1;
            this.tabPlaylists.Text = "Playlist Commands";
            this.tabPlaylists.UseVisualStyleBackColor = true;
            this.tabPlaylists.Click += new System.EventHandler(this.tabPlaylists_Click);
            // 
            // grpBxPlaylistFolder
            // 
            this.grpBxPlaylistFolder.Controls.Add(this.btnPlaylistFolder);
            this.grpBxPlaylistFolder.Controls.Add(this.lblPlaylistPath);
            this.grpBxPlaylistFolder.Location = new System.Drawing.Point(3, 110);
            this.grpBxPlaylistFolder.Name = "grpBxPlaylistFolder";
            this.grpBxPlaylistFolder.Size = new System.Drawing.Size(328, 96);
            this.grpBxPlaylistFolder.TabIndex = 23;
            this.grpBxPlaylistFolder.TabStop = false;
            this.grpBxPlaylistFolder.Text = "Playlist Folder";
            // 
            // btnPlaylistFolder
            // 
            this.btnPlaylistFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPlaylistFolder.Location = new System.Drawing.Point(11, 21);
            this.btnPlaylistFolder.Name = "btnPlaylistFolder";
            this.btnPlaylistFolder.Size = new System.Drawing.Size(142, 25);
            this.btnPlaylistFolder.TabIndex = 6;
            this.btnPlaylistFolder.Text = "Set Playlists Folder";
            this.btnPlaylistFolder.Click += new System.EventHandler(this.btnPlaylistFolder_Click);
            // 
            // lblPlaylistPath
            // 
            this.lblPlaylistPath.Location = new System.Drawing.Point(11, 67);
            this.lblPlaylistPath.Name = "lblPlaylistPath";
            this.lblPlaylistPath.Size = new System.Drawing.Size(312, 16);
            this.lblPlaylistPath.TabIndex = 18;
            this.lblPlaylistPath.Text = "Path:";
            // 
            // grpBxPlaylistCommands
            // 
            this.grpBxPlaylistCommands.Controls.Add(this.btnPlaylist);
            this.grpBxPlaylistCommands.Controls.Add(this.btnPrevPlaylist);
            this.grpBxPlaylistCommands.Controls.Add(this.btnNextPlaylist);
            this.grpBxPlaylistCommands.Location = new System.Drawing.Point(3, 13);
            this.grpBxPlaylistCommands.Name = "grpBxPlaylistCommands";
            this.grpBxPlaylistCommands.Size = new System.Drawing.Size(328, 88);
            this.grpBxPlaylistCommands.TabIndex = 22;
            this.grpBxPlaylistCommands.TabStop = false;
            this.grpBxPlaylistCommands.Text = "Playlist Commands";
            // 
            // btnPlaylist
            // 
            this.btnPlaylist.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPlaylist.Location = new System.Drawing.Point(12, 20);
            this.btnPlaylist.Name = "btnPlaylist";
            this.btnPlaylist.Size = new System.Drawing.Size(142, 25);
            this.btnPlaylist.TabIndex = 3;
            this.btnPlaylist.Text = "Load Playlist";
            this.btnPlaylist.Click += new System.EventHandler(this.btnPlaylist_Click_1);
            // 
            // btnPrevPlaylist
            // 
            this.btnPrevPlaylist.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrevPlaylist.Location = new System.Drawing.Point(161, 51);
            this.btnPrevPlaylist.Name = "btnPrevPlaylist";
            this.btnPrevPlaylist.Size = new System.Drawing.Size(142, 25);
            this.btnPrevPlaylist.TabIndex = 5;
            this.btnPrevPlaylist.Text = "Previous Playlist";
            this.btnPrevPlaylist.Click += new System.EventHandler(this.btnPrevPlaylist_Click);
            // 
            // btnNextPlaylist
            // 
            this.btnNextPlaylist.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNextPlaylist.Location = new System.Drawing.Point(161, 20);
            this.btnNextPlaylist.Name = "btnNextPlaylist";
            this.btnNextPlaylist.Size = new System.Drawing.Size(142, 25);
            this.btnNextPlaylist.TabIndex = 4;
            this.btnNextPlaylist.Text = "Next Playlist";
            this.btnNextPlaylist.Click += new System.EventHandler(this.btnNextPlaylist_Click);
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.Controls.Add(this.grpBxPluginDetails);
            this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAbout.Size = new System.Drawing.Size(336, 222);
            this.tabPageAbout.TabIndex = 2;
            this.tabPageAbout.Text = "About";
            this.tabPageAbout.UseVisualStyleBackColor = true;
            // 
            // grpBxPluginDetails
            // 
            this.grpBxPluginDetails.Controls.Add(this.lblDeveloper);
            this.grpBxPluginDetails.Controls.Add(this.lblVersion);
            this.grpBxPluginDetails.Controls.Add(this.lblDevText);
            this.grpBxPluginDetails.Controls.Add(this.lblVersionText);
            this.grpBxPluginDetails.Location = new System.Drawing.Point(3, 6);
            this.grpBxPluginDetails.Name = "grpBxPluginDetails";
            this.grpBxPluginDetails.Size = new System.Drawing.Size(327, 68);
            this.grpBxPluginDetails.TabIndex = 1;
            this.grpBxPluginDetails.TabStop = false;
            this.grpBxPluginDetails.Text = "Vectir Winamp Plugin Details";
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
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(256, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(175, 260);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "Winamp16x16.png");
            // 
            // irSWinampDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(342, 290);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "irSWinampDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Winamp Setup";
            this.tabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabPlaylists.ResumeLayout(false);
            this.grpBxPlaylistFolder.ResumeLayout(false);
            this.grpBxPlaylistCommands.ResumeLayout(false);
            this.tabPageAbout.ResumeLayout(false);
            this.grpBxPluginDetails.ResumeLayout(false);
            this.grpBxPluginDetails.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			// DialogResult is not set here, and WinForms reports Cancel when a form shown with
			// ShowDialog is closed this way.
			Close();
		}

		private void btnWinampNext_Click(object sender, System.EventArgs e)
		{
			// The char widens to uint in SelectCommand, so 'c' arrives at the host as wParam 99
			// with lParam 0.
			SelectCommand('c');
        }
        private void btnWinampMinimize_Click(object sender, System.EventArgs e)
        {
        }
        private void btnWinampMaximize_Click(object sender, System.EventArgs e)
        {
        }
		/// <summary>
		/// The "OK" button (btnOk) is wired here, while the "Cancel" button (btnCancel) is wired
		/// to BtnClose_Click.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set before Close so that a caller using ShowDialog reads OK.
			this.DialogResult = DialogResult.OK;
			Close();
		}
		/// <summary>
		/// The numbered playlist handlers all pass the same first argument and differ only in the
		/// second, which matches the number in the handler's name.
		/// </summary>
		private void btnPlaylist1_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 1);
		}
		private void btnPlaylist2_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 2);
		}
		private void btnPlaylist3_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 3);
		}
		private void btnPlaylist4_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 4);
		}
		private void btnPlaylist5_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 5);
		}

		private void btnPlaylist6_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 6);
		}

		private void btnPlaylist7_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 7);
		}

		private void btnPlaylist8_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 8);
		}

		private void btnPlaylist9_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 9);
		}

		/// <summary>
		/// Playlist 0 sends 0, not 10, as the second argument.
		/// </summary>
		private void btnPlaylist0_Click(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 0);
		}
		/// <summary>
		/// Abort, unlike OK, lets the caller tell this exit apart from a confirmed one.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Abort;
			Close();
		}

		/// <summary>
		/// This has the same effect as btnOk_Click: OK is set before the form closes.
		/// </summary>
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}
		private void tabPlaylists_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The "Load Playlist" button is wired here, so it sends the same arguments as
		/// btnPlaylist1_Click.
		/// </summary>
		private void btnPlaylist_Click_1(object sender, System.EventArgs e)
		{
			SelectPlaylist(116, 1);
		}

		//Selects a command for the host: wParam the command's code, lParam the playlist number.
		private unsafe void SelectPlaylist(uint Code, int Number)
		{
			// 1024 is the value of WM_USER, the first message number Windows leaves free for
			// private use. SendMessageA waits until the host's window procedure returns, so a slow
			// host stalls this dialog's UI thread. For example, SelectPlaylist(116, 3) sends
			// wParam 116 with lParam 3.
			Module1.SendMessageA(hwndVectir, 1024, Code, Number);
		}

		private void SelectCommand(char Code)
		{
			// Commands differ only in wParam, and lParam is always 0. For example, Play sends 97
			// ('a') and Previous Track sends 100 ('d').
			SelectPlaylist(Code, 0);
		}

		private void btnWinampPlay_Click(object sender, System.EventArgs e)
		{
			// Each button has its own letter from 'a' to 's', and that letter is the only thing
			// that tells the host which button was pressed. Changing a letter changes the command
			// the host receives.
			SelectCommand('a');
		}
		private void btnWinampStop_Click(object sender, System.EventArgs e)
		{
			SelectCommand('b');
		}
		private void btnWinampPrev_Click(object sender, System.EventArgs e)
		{
			SelectCommand('d');
		}
		private void btnFwd10_Click(object sender, System.EventArgs e)
		{
			SelectCommand('e');
		}
		private void btnBack10_Click(object sender, System.EventArgs e)
		{
			SelectCommand('f');
		}
		private void btnWinampVolUp_Click(object sender, System.EventArgs e)
		{
			SelectCommand('g');
		}
		private void btnWinampVolDwn_Click(object sender, System.EventArgs e)
		{
			SelectCommand('h');
		}
		private void btnPresetVol1_Click(object sender, System.EventArgs e)
		{
			SelectCommand('i');
		}
		private void btnPresetVol2_Click(object sender, System.EventArgs e)
		{
			SelectCommand('j');
		}
		private void btnToggleRepeat_Click(object sender, System.EventArgs e)
		{
			SelectCommand('k');
		}
		private void btnToggleShuffle_Click(object sender, System.EventArgs e)
		{
			SelectCommand('l');
		}
		private void btnMute_Click(object sender, System.EventArgs e)
		{
			SelectCommand('m');
		}
		private void btnVisualizations_Click(object sender, System.EventArgs e)
		{
			SelectCommand('n');
		}
		private void btnWindowMinMax_Click(object sender, System.EventArgs e)
		{
			SelectCommand('o');
		}
		private void btnFullScreen_Click(object sender, System.EventArgs e)
		{
			SelectCommand('p');
		}
		private void btnWinampClose_Click(object sender, System.EventArgs e)
		{
			SelectCommand('q');
		}
		private void btnNextPlaylist_Click(object sender, System.EventArgs e)
		{
			SelectCommand('r');
		}
		private void btnPrevPlaylist_Click(object sender, System.EventArgs e)
		{
			SelectCommand('s');
		}

		//The chosen folder is saved as PlaylistFolder and shown.
		private void btnPlaylistFolder_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog FolderDlg = new FolderBrowserDialog();
			// If the user cancels, both the registry value and the label stay unchanged.
			if(FolderDlg.ShowDialog() == DialogResult.OK)
			{
				// This is the same key the constructor reads, so the chosen folder is shown again
				// the next time the dialog opens.
				Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Application\WinampPlugin");
				// SetValue with a string stores a string value and replaces any folder saved
				// before.
				RegKey.SetValue("PlaylistFolder", FolderDlg.SelectedPath);
				RegKey.Close();
				lblPlaylistPath.Text = "Path: " + FolderDlg.SelectedPath;
			}
		}
	}
}
