/*
 * Shows a modal setup dialog whose buttons send single-character commands to the host's main
 * window. The constructor looks up that window by its title once and keeps the handle in
 * hwndVectir. Each command button, and ShowPluginDialog after the dialog closes, sends WM_USER
 * messages to that handle. OK and Cancel only set DialogResult and close, and ShowPluginDialog
 * turns that result into its own status message.
 */
namespace VectirControlDLL
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Reflection;
using VectirInterface;

    public partial class VectirCntrlDialog : Form
    {
        /// <summary>
        /// Set once in the constructor. It is IntPtr.Zero when no window with the host's title
        /// exists, and ShowPluginDialog sends its result to it.
        /// </summary>
        public IntPtr hwndVectir;
        public RegistryKey regKey;
        private TabControl tabControlVectirCommands;
        private TabPage tabCommands;
        private TabPage tabAbout;
        private GroupBox grpBxGeneral;
        private GroupBox grpBxGroupCmnds;
        private GroupBox grpBxPluginDetails;
        private Label lblDeveloper;
        private Label lblVersion;
        private Label lblDevText;
        private Label lblVersionText;
        private ToolTip toolTipButtons;
        private ImageList imageListIcon;
        private System.ComponentModel.IContainer components;
        public bool ChangeMade;

        public VectirCntrlDialog()
        {
            // Must come first, because lblVersion and the other controls used below exist only
            // after this has run.
            InitializeComponent();
                        
            // main window handle
            IntPtr m_WindowText = Marshal.StringToHGlobalAnsi(ConstLib.VectirWindowText);
            // A null class name makes the search match on the window title alone; the title is
            // passed as an ANSI copy held in unmanaged memory.
            IntPtr m_hwndVectirWindow = NativeMethods.FindWindow(null, 
                                                                 m_WindowText);
            // Only the handle is kept, so the unmanaged copy of the title is freed as soon as the
            // search returns.
            Marshal.FreeHGlobal(m_WindowText);
            hwndVectir = m_hwndVectirWindow;;

            // A missing host window does not stop the dialog from opening. The user only sees the
            // title in a message box.
            if (m_hwndVectirWindow == IntPtr.Zero)
            {
                MessageBox.Show(ConstLib.VectirWindowText);
            }

            ChangeMade = false;

            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            lblVersion.Text = ver.ToString();
        }

        /// <summary>
        /// components owns the tooltip and the image list, so disposing it releases both before the
        /// form itself is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When this is called from the finalizer, disposing is false and the managed
            // components are left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private Button btnOk;
        private Button btnCancel;
        private Button btnEnbleDsbleVctr;
        private Button btnEnbleDsbleGrp;
        private Button btnEnableNxtGrp;
        private Button btnEnablePrevGrp;
        private Button btnShowBtnName;
        /// <summary>
        /// Builds the controls and wires each button's Click handler. It loads the image list from
        /// the same resource key the Icon property reads. Layout is suspended while children are
        /// added, so it is worked out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VectirCntrlDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEnbleDsbleVctr = new System.Windows.Forms.Button();
            this.btnEnbleDsbleGrp = new System.Windows.Forms.Button();
            this.btnEnableNxtGrp = new System.Windows.Forms.Button();
            this.btnEnablePrevGrp = new System.Windows.Forms.Button();
            this.btnShowBtnName = new System.Windows.Forms.Button();
            this.tabControlVectirCommands = new System.Windows.Forms.TabControl();
            this.tabCommands = new System.Windows.Forms.TabPage();
            this.grpBxGroupCmnds = new System.Windows.Forms.GroupBox();
            this.grpBxGeneral = new System.Windows.Forms.GroupBox();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.grpBxPluginDetails = new System.Windows.Forms.GroupBox();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDevText = new System.Windows.Forms.Label();
            this.lblVersionText = new System.Windows.Forms.Label();
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.tabControlVectirCommands.SuspendLayout();
            this.tabCommands.SuspendLayout();
            this.grpBxGroupCmnds.SuspendLayout();
            this.grpBxGeneral.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.grpBxPluginDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(162, 242);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(243, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEnbleDsbleVctr
            // 
            this.btnEnbleDsbleVctr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnbleDsbleVctr.Location = new System.Drawing.Point(8, 25);
            this.btnEnbleDsbleVctr.Name = "btnEnbleDsbleVctr";
            this.btnEnbleDsbleVctr.Size = new System.Drawing.Size(140, 25);
            this.btnEnbleDsbleVctr.TabIndex = 1;
            this.btnEnbleDsbleVctr.Text = "Enable/Disable Vectir";
            this.toolTipButtons.SetToolTip(this.btnEnbleDsbleVctr, "Toggles the enabled state of Vectir. This command will still work if Vectir is dis" +
                    "abled.");
            this.btnEnbleDsbleVctr.Click += new System.EventHandler(this.btnEnbleDsbleVctr_Click);
            // 
            // btnEnbleDsbleGrp
            // 
            this.btnEnbleDsbleGrp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnbleDsbleGrp.Location = new System.Drawing.Point(159, 27);
            this.btnEnbleDsbleGrp.Name = "btnEnbleDsbleGrp";
            this.btnEnbleDsbleGrp.Size = new System.Drawing.Size(140, 25);
            this.btnEnbleDsbleGrp.TabIndex = 2;
            this.btnEnbleDsbleGrp.Text = "Enable/Disable Group";
            this.toolTipButtons.SetToolTip(this.btnEnbleDsbleGrp, "Toggles the enabled state of a selected group.");
            this.btnEnbleDsbleGrp.Click += new System.EventHandler(this.btnEnbleDsbleGrp_Click);
            // 
            // btnEnableNxtGrp
            // 
            this.btnEnableNxtGrp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnableNxtGrp.Location = new System.Drawing.Point(8, 27);
            this.btnEnableNxtGrp.Name = "btnEnableNxtGrp";
            this.btnEnableNxtGrp.Size = new System.Drawing.Size(140, 25);
            this.btnEnableNxtGrp.TabIndex = 3;
            this.btnEnableNxtGrp.Text = "Enable Next Group";
            this.toolTipButtons.SetToolTip(this.btnEnableNxtGrp, "Finds the first enabled group, disables it then enables the next group.");
            this.btnEnableNxtGrp.Click += new System.EventHandler(this.btnEnableNxtGrp_Click);
            // 
            // btnEnablePrevGrp
            // 
            this.btnEnablePrevGrp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnablePrevGrp.Location = new System.Drawing.Point(8, 62);
            this.btnEnablePrevGrp.Name = "btnEnablePrevGrp";
            this.btnEnablePrevGrp.Size = new System.Drawing.Size(140, 25);
            this.btnEnablePrevGrp.TabIndex = 4;
            this.btnEnablePrevGrp.Text = "Enable Previous Group";
            this.toolTipButtons.SetToolTip(this.btnEnablePrevGrp, "Finds the first enabled group, disables it then enables the previous group.");
            this.btnEnablePrevGrp.Click += new System.EventHandler(this.btnEnablePrevGrp_Click);
            // 
            // btnShowBtnName
            // 
            this.btnShowBtnName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnShowBtnName.Location = new System.Drawing.Point(159, 25);
            this.btnShowBtnName.Name = "btnShowBtnName";
            this.btnShowBtnName.Size = new System.Drawing.Size(140, 25);
            this.btnShowBtnName.TabIndex = 0;
            this.btnShowBtnName.Text = "Show Button Name";
            this.toolTipButtons.SetToolTip(this.btnShowBtnName, "Shows the name of the next command received.");
            this.btnShowBtnName.Click += new System.EventHandler(this.btnShowBtnName_Click);
            // 
            // tabControlVectirCommands
            // 
            this.tabControlVectirCommands.Controls.Add(this.tabCommands);
            this.tabControlVectirCommands.Controls.Add(this.tabAbout);
            this.tabControlVectirCommands.Location = new System.Drawing.Point(0, 1);
            this.tabControlVectirCommands.Name = "tabControlVectirCommands";
            this.tabControlVectirCommands.SelectedIndex = 0;
            this.tabControlVectirCommands.Size = new System.Drawing.Size(334, 229);
            this.tabControlVectirCommands.TabIndex = 11;
            // 
            // tabCommands
            // 
            this.tabCommands.Controls.Add(this.grpBxGroupCmnds);
            this.tabCommands.Controls.Add(this.grpBxGeneral);
            this.tabCommands.Location = new System.Drawing.Point(4, 22);
            this.tabCommands.Name = "tabCommands";
            this.tabCommands.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommands.Size = new System.Drawing.Size(326, 203);
            this.tabCommands.TabIndex = 0;
            this.tabCommands.Text = "Commands";
            this.tabCommands.UseVisualStyleBackColor = true;
            // 
            // grpBxGroupCmnds
            // 
            this.grpBxGroupCmnds.Controls.Add(this.btnEnbleDsbleGrp);
            this.grpBxGroupCmnds.Controls.Add(this.btnEnablePrevGrp);
            this.grpBxGroupCmnds.Controls.Add(this.btnEnableNxtGrp);
            this.grpBxGroupCmnds.Location = new System.Drawing.Point(6, 81);
            this.grpBxGroupCmnds.Name = "grpBxGroupCmnds";
            this.grpBxGroupCmnds.Size = new System.Drawing.Size(310, 102);
            this.grpBxGroupCmnds.TabIndex = 6;
            this.grpBxGroupCmnds.TabStop = false;
            this.grpBxGroupCmnds.Text = "Group Commands";
            // 
            // grpBxGeneral
            // 
            this.grpBxGeneral.Controls.Add(this.btnEnbleDsbleVctr);
            this.grpBxGeneral.Controls.Add(this.btnShowBtnName);
            this.grpBxGeneral.Location = new System.Drawing.Point(6, 6);
            this.grpBxGeneral.Name = "grpBxGeneral";
            this.grpBxGeneral.Size = new System.Drawing.Size(310, 69);
            this.grpBxGeneral.TabIndex = 5;
            this.grpBxGeneral.TabStop = false;
            this.grpBxGeneral.Text = "General commands";
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.grpBxPluginDetails);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.Size = new System.Drawing.Size(326, 203);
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
            this.grpBxPluginDetails.Size = new System.Drawing.Size(314, 68);
            this.grpBxPluginDetails.TabIndex = 1;
            this.grpBxPluginDetails.TabStop = false;
            this.grpBxPluginDetails.Text = "Vectir Control Plugin Details";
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
            this.imageListIcon.Images.SetKeyName(0, "Vectir16x16.png");
            // 
            // VectirCntrlDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(331, 272);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControlVectirCommands);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VectirCntrlDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vectir Control Setup";
            this.tabControlVectirCommands.ResumeLayout(false);
            this.tabCommands.ResumeLayout(false);
            this.grpBxGroupCmnds.ResumeLayout(false);
            this.grpBxGeneral.ResumeLayout(false);
            this.tabAbout.ResumeLayout(false);
            this.grpBxPluginDetails.ResumeLayout(false);
            this.grpBxPluginDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            // Abort is neither OK nor Cancel, so ShowPluginDialog would send and return status 0
            // for it.
            this.DialogResult = DialogResult.Abort;
            Close();
        }

        private void chkBoxShowGrpNme_Click(object sender, System.EventArgs e)
        {
        }

        private void chkBoxShowGrpNme_CheckStateChanged(object sender, System.EventArgs e)
        {
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnApply_Click(object sender, System.EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing the window with its close box also makes ShowDialog return Cancel, so both
            // paths lead ShowPluginDialog to send 'o'.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnShowBtnName_Click(object sender, System.EventArgs e)
        {
            // Command buttons send at once while the dialog stays open, and SendMessage blocks
            // this click until the host handles the code. Here the code is 'a' (97); the buttons
            // below send 'b' to 'e' (98 to 101).
            NativeMethods.SendMessage(hwndVectir, NativeMethods.WM_USER, (IntPtr)'a', IntPtr.Zero);
        }

        private void btnEnbleDsbleVctr_Click(object sender, System.EventArgs e)
        {
            NativeMethods.SendMessage(hwndVectir, NativeMethods.WM_USER, (IntPtr)'b', IntPtr.Zero);
        }

        private void btnEnbleDsbleGrp_Click(object sender, System.EventArgs e)
        {
            NativeMethods.SendMessage(hwndVectir, NativeMethods.WM_USER, (IntPtr)'c', IntPtr.Zero);
        }

        private void btnEnableNxtGrp_Click(object sender, System.EventArgs e)
        {
            NativeMethods.SendMessage(hwndVectir, NativeMethods.WM_USER, (IntPtr)'d', IntPtr.Zero);
        }

        private void btnEnablePrevGrp_Click(object sender, System.EventArgs e)
        {
            NativeMethods.SendMessage(hwndVectir, NativeMethods.WM_USER, (IntPtr)'e', IntPtr.Zero);
        }

    }
}
