/*
 * Shows a fixed-size setup window with General, Playlists and About tabs whose buttons drive
 * another application through window messages. At construction it looks up a top-level window by
 * its exact title, keeps the handle in hwndVectir, and shows that title in a message box if no
 * window matched. Each command button then calls Module1.SendMessageA on that handle with message
 * 1024, a one-letter code as wParam and a number as lParam, so the shared handle is the state all
 * the command handlers depend on. The About tab shows the running assembly's version, which is set
 * after InitializeComponent has built the labels. Ok closes with DialogResult.OK and Cancel just
 * closes the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace irSiTunes
{
    #region iTunes Interface Class

    #region VectirDialog Class

    /// <summary>
    /// Setup dialog for the iTunes plugin.
    /// </summary>
    public partial class irSiTunesDialog : System.Windows.Forms.Form
    {
        #region Attributes - Private

        /// <summary>
        /// These controls are created and laid out only in InitializeComponent, so they are null
        /// until the constructor has called it.
        /// </summary>
        private TabControl tabCntrlItunes;
        private TabPage tabiTunesGeneral;
        private TabPage tabiTunesPlaylists;
        private Button btnCancel;
        private Button btnStop;
        private Button btnPlayPause;
        private Button btnBackTrack;
        private Button btnToggleRepeat;
        private Button bntVolumeUp;
        private Button btnVolumeDown;
        private Button btnMute;
        private Button btnCloseITunes;
        private Button btnITunesPresetVolume2;
        private Button btnPresetVolume1;
        private Button btnNextTrack;
        private Button btnWinMinMax;
        private Button btnToggleVisuals;
        private Button btnNextPlaylist;
        private Button btnPrevPlaylist;
        private Button btnToggleShuffle;
        private Button btnPlaylist;
        private Button btnOk;
        private TabPage tabPageAbout;
        private GroupBox grpBxPluginDetails;
        private Label lblDevText;
        private Label lblVersionText;
        private Label lblDeveloper;
        private Label lblVersion;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// The ANSI entry point is used, so the title passed to it must be an ANSI buffer like the
        /// one built in the constructor.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern unsafe HWND__* FindWindowA(sbyte* lpClassName, sbyte* lpWindowName);

        #endregion

        #region Attributes - Public
        /// <summary>
        /// The owning interface passed to the constructor; the dialog stores this reference and
        /// does not create the object itself.
        /// </summary>
        public irSiTunesInterface iTunesIntrfcObjPtr;
        /// <summary>
        /// Set once in the constructor and never reassigned, so every command handler sends to the
        /// window found at construction, or to null when none matched.
        /// </summary>
        public unsafe HWND__* hwndVectir;
        public ArrayList PlaylistText;
        /// <summary>
        /// Public so the owner can read or change it after construction; the constructor starts it
        /// at 500.
        /// </summary>
        public uint EnableDelay;
        /// <summary>
        /// Public flag for the owner to read; the constructor resets it to false after the controls
        /// are built.
        /// </summary>
        public bool ChangeMade;

        #endregion
        #region Private Methods
        
        #region Constructor

        /// <summary>
        /// Constructs the Dialog
        /// </summary>
        /// <param name="Playlists">Playlist names</param>
        /// <param name="iTunesIntObj">The owning iTunes interface</param>
        public unsafe irSiTunesDialog(
            ArrayList Playlists,                          //in
            irSiTunesInterface iTunesIntObj               //in
            )
        {
            this.iTunesIntrfcObjPtr = iTunesIntObj;
            EnableDelay = 500;
            // FindWindowA needs a native ANSI string, so the title is copied into unmanaged memory
            // and must be freed with FreeHGlobal.
            IntPtr windowText = Marshal.StringToHGlobalAnsi(VectirInterface.ConstLib.VectirWindowText);
            // A null class name matches windows by title alone. A null return means no top-level
            // window has that exact title.
            hwndVectir = FindWindowA(null, (sbyte*)windowText);
            // The buffer is freed right after the call, so it must not be kept or reused.
            Marshal.FreeHGlobal(windowText);
            
            // Construction goes on after the message box, so hwndVectir can stay null for the life
            // of the dialog. Code that uses it must check for null.
            if( hwndVectir == null )	
            {
                // The box shows only the searched-for title with no other text, and it is the only
                // sign in this class that the lookup failed.
                MessageBox.Show( VectirInterface.ConstLib.VectirWindowText );
            }
            
            // This stores the caller's ArrayList reference. Changes made through either reference
            // are seen by both.
            PlaylistText = Playlists;

            // This must run before lblVersion is used below, because the label is created here.
            // Moving the version line above it throws NullReferenceException.
            InitializeComponent();

            ChangeMade = false;

            lblVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when called from Dispose(), not from the
            // finalizer.
            if( disposing )
            {
                // InitializeComponent here never assigns components, so it stays null, and this
                // check keeps Dispose from throwing.
                if(components != null)
                    components.Dispose();
            }
            // The base call disposes the child controls in Controls, so the tabs, buttons and
            // labels need no disposal of their own here.
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds a TabControl docked at the top with three pages, and puts Ok and Cancel below it
        /// at y = 250 inside a 340 by 280 client area. Layout is suspended while controls are added
        /// and resumed at the end, so positions are worked out once. Each button's Click is bound
        /// here by handler name, so renaming a handler means changing its binding here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabCntrlItunes = new System.Windows.Forms.TabControl();
            this.tabiTunesGeneral = new System.Windows.Forms.TabPage();
            this.btnToggleShuffle = new System.Windows.Forms.Button();
            this.btnToggleVisuals = new System.Windows.Forms.Button();
            this.btnWinMinMax = new System.Windows.Forms.Button();
            this.btnITunesPresetVolume2 = new System.Windows.Forms.Button();
            this.btnPresetVolume1 = new System.Windows.Forms.Button();
            this.btnCloseITunes = new System.Windows.Forms.Button();
            this.btnMute = new System.Windows.Forms.Button();
            this.btnVolumeDown = new System.Windows.Forms.Button();
            this.bntVolumeUp = new System.Windows.Forms.Button();
            this.btnToggleRepeat = new System.Windows.Forms.Button();
            this.btnBackTrack = new System.Windows.Forms.Button();
            this.btnNextTrack = new System.Windows.Forms.Button();
            this.btnPlayPause = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.tabiTunesPlaylists = new System.Windows.Forms.TabPage();
            this.btnPrevPlaylist = new System.Windows.Forms.Button();
            this.btnNextPlaylist = new System.Windows.Forms.Button();
            this.btnPlaylist = new System.Windows.Forms.Button();
            this.tabPageAbout = new System.Windows.Forms.TabPage();
            this.grpBxPluginDetails = new System.Windows.Forms.GroupBox();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDevText = new System.Windows.Forms.Label();
            this.lblVersionText = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tabCntrlItunes.SuspendLayout();
            this.tabiTunesGeneral.SuspendLayout();
            this.tabiTunesPlaylists.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            this.grpBxPluginDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCntrlItunes
            // 
            this.tabCntrlItunes.Controls.Add(this.tabiTunesGeneral);
            this.tabCntrlItunes.Controls.Add(this.tabiTunesPlaylists);
            this.tabCntrlItunes.Controls.Add(this.tabPageAbout);
            this.tabCntrlItunes.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabCntrlItunes.Location = new System.Drawing.Point(0, 0);
            this.tabCntrlItunes.Name = "tabCntrlItunes";
            this.tabCntrlItunes.SelectedIndex = 0;
            this.tabCntrlItunes.Size = new System.Drawing.Size(340, 240);
            this.tabCntrlItunes.TabIndex = 0;
            // 
            // tabiTunesGeneral
            // 
            this.tabiTunesGeneral.BackColor = System.Drawing.Color.Transparent;
            this.tabiTunesGeneral.Controls.Add(this.btnToggleShuffle);
            this.tabiTunesGeneral.Controls.Add(this.btnToggleVisuals);
            this.tabiTunesGeneral.Controls.Add(this.btnWinMinMax);
            this.tabiTunesGeneral.Controls.Add(this.btnITunesPresetVolume2);
            this.tabiTunesGeneral.Controls.Add(this.btnPresetVolume1);
            this.tabiTunesGeneral.Controls.Add(this.btnCloseITunes);
            this.tabiTunesGeneral.Controls.Add(this.btnMute);
            this.tabiTunesGeneral.Controls.Add(this.btnVolumeDown);
            this.tabiTunesGeneral.Controls.Add(this.bntVolumeUp);
            this.tabiTunesGeneral.Controls.Add(this.btnToggleRepeat);
            this.tabiTunesGeneral.Controls.Add(this.btnBackTrack);
            this.tabiTunesGeneral.Controls.Add(this.btnNextTrack);
            this.tabiTunesGeneral.Controls.Add(this.btnPlayPause);
            this.tabiTunesGeneral.Controls.Add(this.btnStop);
            this.tabiTunesGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabiTunesGeneral.Name = "tabiTunesGeneral";
            this.tabiTunesGeneral.Size = new System.Drawing.Size(332, 214);
            this.tabiTunesGeneral.TabIndex = 0;
            this.tabiTunesGeneral.Text = "General";
            this.tabiTunesGeneral.UseVisualStyleBackColor = true;
            this.tabiTunesGeneral.Click += new System.EventHandler(this.tabiTunesGeneral_Click);
            // 
            // btnToggleShuffle
            // 
            this.btnToggleShuffle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnToggleShuffle.Location = new System.Drawing.Point(8, 176);
            this.btnToggleShuffle.Name = "btnToggleShuffle";
            this.btnToggleShuffle.Size = new System.Drawing.Size(100, 25);
            this.btnToggleShuffle.TabIndex = 8;
            this.btnToggleShuffle.Text = "Toggle Shuffle";
            this.btnToggleShuffle.Click += new System.EventHandler(this.btnShufflePlaylist_Click);
            // 
            // btnToggleVisuals
            // 
            this.btnToggleVisuals.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnToggleVisuals.Location = new System.Drawing.Point(116, 176);
            this.btnToggleVisuals.Name = "btnToggleVisuals";
            this.btnToggleVisuals.Size = new System.Drawing.Size(100, 25);
            this.btnToggleVisuals.TabIndex = 14;
            this.btnToggleVisuals.Text = "Toggle Visuals";
            this.btnToggleVisuals.Click += new System.EventHandler(this.btnToggleVisuals_Click);
            // 
            // btnWinMinMax
            // 
            this.btnWinMinMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinMinMax.Location = new System.Drawing.Point(223, 16);
            this.btnWinMinMax.Name = "btnWinMinMax";
            this.btnWinMinMax.Size = new System.Drawing.Size(100, 25);
            this.btnWinMinMax.TabIndex = 15;
            this.btnWinMinMax.Text = "Window Min/Max";
            this.btnWinMinMax.Click += new System.EventHandler(this.btnWinMinMax_Click);
            // 
            // btnITunesPresetVolume2
            // 
            this.btnITunesPresetVolume2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnITunesPresetVolume2.Location = new System.Drawing.Point(116, 112);
            this.btnITunesPresetVolume2.Name = "btnITunesPresetVolume2";
            this.btnITunesPresetVolume2.Size = new System.Drawing.Size(100, 25);
            this.btnITunesPresetVolume2.TabIndex = 12;
            this.btnITunesPresetVolume2.Text = "Preset Volume 2";
            this.btnITunesPresetVolume2.Click += new System.EventHandler(this.btnITunesPresetVolume2_Click);
            // 
            // btnPresetVolume1
            // 
            this.btnPresetVolume1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPresetVolume1.Location = new System.Drawing.Point(116, 80);
            this.btnPresetVolume1.Name = "btnPresetVolume1";
            this.btnPresetVolume1.Size = new System.Drawing.Size(100, 25);
            this.btnPresetVolume1.TabIndex = 11;
            this.btnPresetVolume1.Text = "Preset Volume 1";
            this.btnPresetVolume1.Click += new System.EventHandler(this.btnPresetVolume1_Click);
            // 
            // btnCloseITunes
            // 
            this.btnCloseITunes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCloseITunes.Location = new System.Drawing.Point(223, 48);
            this.btnCloseITunes.Name = "btnCloseITunes";
            this.btnCloseITunes.Size = new System.Drawing.Size(100, 25);
            this.btnCloseITunes.TabIndex = 16;
            this.btnCloseITunes.Text = "Close iTunes";
            this.btnCloseITunes.Click += new System.EventHandler(this.btnCloseITunes_Click);
            // 
            // btnMute
            // 
            this.btnMute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMute.Location = new System.Drawing.Point(116, 144);
            this.btnMute.Name = "btnMute";
            this.btnMute.Size = new System.Drawing.Size(100, 25);
            this.btnMute.TabIndex = 13;
            this.btnMute.Text = "Mute";
            this.btnMute.Click += new System.EventHandler(this.btnMute_Click);
            // 
            // btnVolumeDown
            // 
            this.btnVolumeDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnVolumeDown.Location = new System.Drawing.Point(116, 48);
            this.btnVolumeDown.Name = "btnVolumeDown";
            this.btnVolumeDown.Size = new System.Drawing.Size(100, 25);
            this.btnVolumeDown.TabIndex = 10;
            this.btnVolumeDown.Text = "Volume Down";
            this.btnVolumeDown.Click += new System.EventHandler(this.btnVolumeDown_Click);
            // 
            // bntVolumeUp
            // 
            this.bntVolumeUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bntVolumeUp.Location = new System.Drawing.Point(116, 16);
            this.bntVolumeUp.Name = "bntVolumeUp";
            this.bntVolumeUp.Size = new System.Drawing.Size(100, 25);
            this.bntVolumeUp.TabIndex = 9;
            this.bntVolumeUp.Text = "Volume Up";
            this.bntVolumeUp.Click += new System.EventHandler(this.bntVolumeUp_Click);
            // 
            // btnToggleRepeat
            // 
            this.btnToggleRepeat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnToggleRepeat.Location = new System.Drawing.Point(8, 144);
            this.btnToggleRepeat.Name = "btnToggleRepeat";
            this.btnToggleRepeat.Size = new System.Drawing.Size(100, 25);
            this.btnToggleRepeat.TabIndex = 7;
            this.btnToggleRepeat.Text = "Toggle Repeat";
            this.btnToggleRepeat.Click += new System.EventHandler(this.btnToggleRepeat_Click);
            // 
            // btnBackTrack
            // 
            this.btnBackTrack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBackTrack.Location = new System.Drawing.Point(8, 112);
            this.btnBackTrack.Name = "btnBackTrack";
            this.btnBackTrack.Size = new System.Drawing.Size(100, 25);
            this.btnBackTrack.TabIndex = 6;
            this.btnBackTrack.Text = "Prev Track";
            this.btnBackTrack.Click += new System.EventHandler(this.btnBackTrack_Click);
            // 
            // btnNextTrack
            // 
            this.btnNextTrack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNextTrack.Location = new System.Drawing.Point(8, 80);
            this.btnNextTrack.Name = "btnNextTrack";
            this.btnNextTrack.Size = new System.Drawing.Size(100, 25);
            this.btnNextTrack.TabIndex = 5;
            this.btnNextTrack.Text = "Next Track";
            this.btnNextTrack.Click += new System.EventHandler(this.btnNextTrack_Click);
            // 
            // btnPlayPause
            // 
            this.btnPlayPause.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPlayPause.Location = new System.Drawing.Point(8, 16);
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.Size = new System.Drawing.Size(100, 25);
            this.btnPlayPause.TabIndex = 3;
            this.btnPlayPause.Text = "Play/Pause";
            this.btnPlayPause.Click += new System.EventHandler(this.btnPlayPause_Click);
            // 
            // btnStop
            // 
            this.btnStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStop.Location = new System.Drawing.Point(8, 48);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 25);
            this.btnStop.TabIndex = 4;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // tabiTunesPlaylists
            // 
            this.tabiTunesPlaylists.BackColor = System.Drawing.Color.Transparent;
            this.tabiTunesPlaylists.Controls.Add(this.btnPrevPlaylist);
            this.tabiTunesPlaylists.Controls.Add(this.btnNextPlaylist);
            this.tabiTunesPlaylists.Controls.Add(this.btnPlaylist);
            this.tabiTunesPlaylists.Location = new System.Drawing.Point(4, 22);
            this.tabiTunesPlaylists.Name = "tabiTunesPlaylists";
            this.tabiTunesPlaylists.Size = new System.Drawing.Size(332, 214);
            this.tabiTunesPlaylists.TabIndex = 1;
            this.tabiTunesPlaylists.Text = "Playlists";
            this.tabiTunesPlaylists.UseVisualStyleBackColor = true;
            this.tabiTunesPlaylists.Click += new System.EventHandler(this.tabiTunesPlaylists_Click);
            // 
            // btnPrevPlaylist
            // 
            this.btnPrevPlaylist.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrevPlaylist.Location = new System.Drawing.Point(117, 24);
            this.btnPrevPlaylist.Name = "btnPrevPlaylist";
            this.btnPrevPlaylist.Size = new System.Drawing.Size(96, 25);
            this.btnPrevPlaylist.TabIndex = 4;
            this.btnPrevPlaylist.Text = "Previous Playlist";
            this.btnPrevPlaylist.Click += new System.EventHandler(this.btnPrevPlaylist_Click);
            // 
            // btnNextPlaylist
            // 
            this.btnNextPlaylist.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNextPlaylist.Location = new System.Drawing.Point(219, 24);
            this.btnNextPlaylist.Name = "btnNextPlaylist";
            this.btnNextPlaylist.Size = new System.Drawing.Size(96, 25);
            this.btnNextPlaylist.TabIndex = 5;
            this.btnNextPlaylist.Text = "Next Playlist";
            this.btnNextPlaylist.Click += new System.EventHandler(this.btnNextPlaylist_Click);
            // 
            // btnPlaylist
            // 
            this.btnPlaylist.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPlaylist.Location = new System.Drawing.Point(15, 24);
            this.btnPlaylist.Name = "btnPlaylist";
            this.btnPlaylist.Size = new System.Drawing.Size(96, 25);
            this.btnPlaylist.TabIndex = 3;
            this.btnPlaylist.Text = "Load Playlist";
            this.btnPlaylist.Click += new System.EventHandler(this.btnPlaylist1_Click);
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.Controls.Add(this.grpBxPluginDetails);
            this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAbout.Size = new System.Drawing.Size(332, 214);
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
            this.grpBxPluginDetails.Location = new System.Drawing.Point(8, 6);
            this.grpBxPluginDetails.Name = "grpBxPluginDetails";
            this.grpBxPluginDetails.Size = new System.Drawing.Size(316, 68);
            this.grpBxPluginDetails.TabIndex = 0;
            this.grpBxPluginDetails.TabStop = false;
            this.grpBxPluginDetails.Text = "Vectir iTunes Plugin Details";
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
            this.btnCancel.Location = new System.Drawing.Point(256, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnItunesClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(175, 250);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // irSiTunesDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(340, 280);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabCntrlItunes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(350, 350);
            this.MinimizeBox = false;
            this.Name = "irSiTunesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iTunes Setup";
            this.Load += new System.EventHandler(this.irSiTunesDialog_Load);
            this.tabCntrlItunes.ResumeLayout(false);
            this.tabiTunesGeneral.ResumeLayout(false);
            this.tabiTunesPlaylists.ResumeLayout(false);
            this.tabPageAbout.ResumeLayout(false);
            this.grpBxPluginDetails.ResumeLayout(false);
            this.grpBxPluginDetails.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
        #endregion
        #region Event Handlers

        #region Close Button Pressed

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        private void btnItunesClose_Click(
            object sender, 
            EventArgs e
            )
        {
            // No DialogResult is set first, so a caller that used ShowDialog gets Cancel when the
            // form closes this way.
            this.Close();
            
        }
        
        #endregion

       

        /// <summary>
        /// Handles the loading of the dialog.
        /// </summary>
        private void irSiTunesDialog_Load(
            object sender,
            EventArgs e
            )
        {
        }

        /// <summary>
        /// Occurs when the general tab is clicked.
        /// </summary>
        private void tabiTunesGeneral_Click(
            object sender,
            EventArgs e
            )
        {
        }

        #region Ok Button Clicked

        /// <summary>
        /// Handles the ok button clicking event.  This method sets the dialog result
        /// to OK and closes the dialog.
        /// </summary>
        private void btnOk_Click(
            object sender, 
            EventArgs e
            )
        {
            // DialogResult alone ends a modal ShowDialog. Close also covers the case where the
            // form is shown modelessly.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Play List 1 Click

        /// <summary>
        /// Selects the playlist.
        /// </summary>
        private void btnPlaylist1_Click(
            object sender,
            EventArgs e
            )
        {
            // 'z' passes the character code 122.
            SelectPlaylist( 'z', 0 );
        }

        
        #endregion

        private void btnPlaylist2_Click(
            object sender,
            EventArgs e
            )
        {
            
        }

        private void btnPlaylist3_Click(
            object sender,
            EventArgs e
            )
        {
            
        }

        private void btnPlaylist4_Click(
            object sender,
            EventArgs e
            )
        {
            
        }

        private void btnPlaylist5_Click(
            object sender,
            EventArgs e
            )
        {
            
        }

        private void btnPlaylist6_Click(
            object sender,
            EventArgs e
            )
        {
            
        }

        private void btnPlaylist7_Click(
            object sender,
            EventArgs e
            )
        {
            
        }

        private void btnPlaylist8_Click(
            object sender,
            EventArgs e
            )
        {
        
        }

        private void btnPlaylist9_Click(
            object sender,
            EventArgs e
            )
        {

        }

        private void btnPlaylist0_Click(
            object sender,
            EventArgs e
            )
        {

        }

        /// <summary>
        /// The Toggle Shuffle button on the General tab is bound to this handler in
        /// InitializeComponent.
        /// </summary>
        private unsafe void btnShufflePlaylist_Click(
        object sender, 
        EventArgs e
        )
        {
            // The char 'f' widens to its code, 102, as wParam, and lParam is 0 because no playlist
            // number goes with this command.
            Module1.SendMessageA(hwndVectir, 1024, 'f', 0);
        }

        #region Command Buttons

        // Each command button selects its command: its code goes to the host window.

        private unsafe void btnPlayPause_Click(object sender, EventArgs e)
        {
            // Across these handlers and the shuffle handler above, the codes run from 'a' to 'p'
            // with each letter used once, and 'z' is taken by the Load Playlist button. A new
            // command therefore needs a letter outside this set, or the host cannot tell the two
            // buttons apart.
            Module1.SendMessageA(hwndVectir, 1024, 'a', 0);
        }

        private unsafe void btnStop_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'b', 0);
        }

        private unsafe void btnNextTrack_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'c', 0);
        }

        private unsafe void btnBackTrack_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'd', 0);
        }

        private unsafe void btnToggleRepeat_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'e', 0);
        }

        private unsafe void bntVolumeUp_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'g', 0);
        }

        private unsafe void btnVolumeDown_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'h', 0);
        }

        private unsafe void btnPresetVolume1_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'i', 0);
        }

        private unsafe void btnITunesPresetVolume2_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'j', 0);
        }

        private unsafe void btnMute_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'k', 0);
        }

        private unsafe void btnToggleVisuals_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'l', 0);
        }

        private unsafe void btnWinMinMax_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'm', 0);
        }

        private unsafe void btnCloseITunes_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'n', 0);
        }

        private unsafe void btnPrevPlaylist_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'o', 0);
        }

        private unsafe void btnNextPlaylist_Click(object sender, EventArgs e)
        {
            Module1.SendMessageA(hwndVectir, 1024, 'p', 0);
        }

        /// <summary>
        /// Selects a playlist command: wParam the code, lParam the playlist number.
        /// </summary>
        private unsafe void SelectPlaylist(int code, int n)
        {
            // The cast changes only the type, since every code passed in is a positive char code.
            // The Load Playlist button's call therefore sends 'z' as wParam with 0 as lParam.
            Module1.SendMessageA(hwndVectir, 1024, (uint)code, n);
        }

        #endregion

        #region Prev Button Click

        /// <summary>
        /// Sets the dialog result to Abort and closes the dialog.
        /// </summary>
        private void btnBack_Click(
            object sender,
            EventArgs e
            )
        {
            // Abort lets the caller tell this button apart from both OK and Cancel.
            DialogResult = DialogResult.Abort;
            Close();
        }

        #endregion

        #region Finish Button Click

        /// <summary>
        /// Ends the same way as btnOk_Click: it sets OK first and then closes, so a modal caller
        /// sees OK.
        /// </summary>
        private void btnFinish_Click(
            object sender, 
            EventArgs e
            )
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #endregion

        /// <summary>
        /// Bound to clicks on the Playlists page body in InitializeComponent; it does nothing, so
        /// those clicks have no effect.
        /// </summary>
        private void tabiTunesPlaylists_Click( object sender, EventArgs e )
        {

        }

    }

    #endregion

    #endregion

}
