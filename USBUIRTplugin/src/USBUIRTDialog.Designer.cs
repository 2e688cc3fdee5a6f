using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace USBUIRTplugin
{
    partial class USBUIRTDialog
    {
        /// <summary>
        /// Owns imageListIcon, which sits outside the Controls tree; the controls themselves are
        /// disposed through base.Dispose.
        /// </summary>
        private IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private TextBox txtBxData;
        private TabControl tabControl1;
        private TabPage tabPageGeneral;
        private TabPage tabPageSettings;
        private TabPage tabPageAbout;
        private GroupBox grpBxTxRx;
        private GroupBox grpBxOpState;
        private GroupBox grpBxConState;
        private RadioButton radioBtnEnable;
        private RadioButton radioBtnDisable;
        private PictureBox pictBxOpState;
        private PictureBox pictBxConState;
        private CheckBox checkBoxCaptureMode;
        private Label lblOpState;
        private Label lblConState;
        private GroupBox grpBxFWDetails;
        private GroupBox grpBxPluginDetails;
        private Label lblFWProtVersion;
        private Label lblAuthor;
        private Label lblPluginVersion;
        private Label lblFWVersion;
        private Label lblFWDate;
        private Label lblFWVersResult;
        private Label lblFWProtResult;
        private Label lblPlgnAuthResult;
        private Label lblPlgnVersResult;
        private Label lblFWDateResult;
        private GroupBox grpBxSettings;
        private CheckBox chkBxBlinkOnRx;
        private CheckBox chkBxBlinkOnTx;
        private Button btnApply;
        private GroupBox grpBxTransmit;
        private Label lblTransmitText;
        private NumericUpDown numUpDownRepeatCnt;
        private ImageList imageListIcon;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control's values are set before its handler is attached, so building the form
        /// raises no callbacks. The constructor reads both picture boxes' InitialImage resources as
        /// the LED images, so those entries must stay.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBUIRTDialog));

            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.txtBxData = new TextBox();
            this.tabControl1 = new TabControl();
            this.tabPageGeneral = new TabPage();
            this.grpBxOpState = new GroupBox();
            this.lblOpState = new Label();
            this.pictBxOpState = new PictureBox();
            this.grpBxConState = new GroupBox();
            this.lblConState = new Label();
            this.pictBxConState = new PictureBox();
            this.grpBxTxRx = new GroupBox();
            this.checkBoxCaptureMode = new CheckBox();
            this.radioBtnDisable = new RadioButton();
            this.radioBtnEnable = new RadioButton();
            this.tabPageSettings = new TabPage();
            this.grpBxTransmit = new GroupBox();
            this.lblTransmitText = new Label();
            this.numUpDownRepeatCnt = new NumericUpDown();
            this.grpBxSettings = new GroupBox();
            this.chkBxBlinkOnTx = new CheckBox();
            this.chkBxBlinkOnRx = new CheckBox();
            this.tabPageAbout = new TabPage();
            this.grpBxFWDetails = new GroupBox();
            this.lblFWDateResult = new Label();
            this.lblFWVersResult = new Label();
            this.lblFWProtResult = new Label();
            this.lblFWDate = new Label();
            this.lblFWVersion = new Label();
            this.lblFWProtVersion = new Label();
            this.grpBxPluginDetails = new GroupBox();
            this.lblPlgnAuthResult = new Label();
            this.lblPlgnVersResult = new Label();
            this.lblAuthor = new Label();
            this.lblPluginVersion = new Label();
            this.btnApply = new Button();
            this.imageListIcon = new ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.grpBxOpState.SuspendLayout();
            ((ISupportInitialize)(this.pictBxOpState)).BeginInit();
            this.grpBxConState.SuspendLayout();
            ((ISupportInitialize)(this.pictBxConState)).BeginInit();
            this.grpBxTxRx.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.grpBxTransmit.SuspendLayout();
            ((ISupportInitialize)(this.numUpDownRepeatCnt)).BeginInit();
            this.grpBxSettings.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            this.grpBxFWDetails.SuspendLayout();
            this.grpBxPluginDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(127, 228);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(289, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtBxData
            // 
            this.txtBxData.BackColor = System.Drawing.Color.White;
            this.txtBxData.Cursor = Cursors.IBeam;
            this.txtBxData.Dock = DockStyle.Bottom;
            this.txtBxData.Location = new System.Drawing.Point(3, 93);
            this.txtBxData.MaxLength = 1024;
            this.txtBxData.Multiline = true;
            this.txtBxData.Name = "txtBxData";
            this.txtBxData.ReadOnly = true;
            this.txtBxData.ScrollBars = ScrollBars.Vertical;
            this.txtBxData.Size = new System.Drawing.Size(357, 98);
            this.txtBxData.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageSettings);
            this.tabControl1.Controls.Add(this.tabPageAbout);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(371, 220);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.grpBxOpState);
            this.tabPageGeneral.Controls.Add(this.grpBxConState);
            this.tabPageGeneral.Controls.Add(this.grpBxTxRx);
            this.tabPageGeneral.Controls.Add(this.txtBxData);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(363, 194);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // grpBxOpState
            // 
            this.grpBxOpState.Controls.Add(this.lblOpState);
            this.grpBxOpState.Controls.Add(this.pictBxOpState);
            this.grpBxOpState.Location = new System.Drawing.Point(172, 50);
            this.grpBxOpState.Name = "grpBxOpState";
            this.grpBxOpState.Size = new System.Drawing.Size(182, 38);
            this.grpBxOpState.TabIndex = 5;
            this.grpBxOpState.TabStop = false;
            this.grpBxOpState.Text = "Operating State";
            // 
            // lblOpState
            // 
            this.lblOpState.AutoSize = true;
            this.lblOpState.Location = new System.Drawing.Point(37, 18);
            this.lblOpState.Name = "lblOpState";
            this.lblOpState.Size = new System.Drawing.Size(48, 13);
            this.lblOpState.TabIndex = 2;
            this.lblOpState.Text = "Disabled";
            // 
            // pictBxOpState
            // 
            this.pictBxOpState.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictBxOpState.InitialImage")));
            this.pictBxOpState.Location = new System.Drawing.Point(15, 16);
            this.pictBxOpState.Name = "pictBxOpState";
            this.pictBxOpState.Size = new System.Drawing.Size(16, 16);
            this.pictBxOpState.TabIndex = 1;
            this.pictBxOpState.TabStop = false;
            // 
            // grpBxConState
            // 
            this.grpBxConState.Controls.Add(this.lblConState);
            this.grpBxConState.Controls.Add(this.pictBxConState);
            this.grpBxConState.Location = new System.Drawing.Point(172, 6);
            this.grpBxConState.Name = "grpBxConState";
            this.grpBxConState.Size = new System.Drawing.Size(182, 38);
            this.grpBxConState.TabIndex = 4;
            this.grpBxConState.TabStop = false;
            this.grpBxConState.Text = "Connection State";
            // 
            // lblConState
            // 
            this.lblConState.AutoSize = true;
            this.lblConState.Location = new System.Drawing.Point(38, 18);
            this.lblConState.Name = "lblConState";
            this.lblConState.Size = new System.Drawing.Size(37, 13);
            this.lblConState.TabIndex = 1;
            this.lblConState.Text = "Offline";
            // 
            // pictBxConState
            // 
            this.pictBxConState.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictBxConState.InitialImage")));
            this.pictBxConState.Location = new System.Drawing.Point(15, 16);
            this.pictBxConState.Name = "pictBxConState";
            this.pictBxConState.Size = new System.Drawing.Size(16, 16);
            this.pictBxConState.TabIndex = 0;
            this.pictBxConState.TabStop = false;
            // 
            // grpBxTxRx
            // 
            this.grpBxTxRx.Controls.Add(this.checkBoxCaptureMode);
            this.grpBxTxRx.Controls.Add(this.radioBtnDisable);
            this.grpBxTxRx.Controls.Add(this.radioBtnEnable);
            this.grpBxTxRx.Location = new System.Drawing.Point(8, 6);
            this.grpBxTxRx.Name = "grpBxTxRx";
            this.grpBxTxRx.Size = new System.Drawing.Size(158, 82);
            this.grpBxTxRx.TabIndex = 3;
            this.grpBxTxRx.TabStop = false;
            this.grpBxTxRx.Text = "Transmit/Receive";
            // 
            // checkBoxCaptureMode
            // 
            this.checkBoxCaptureMode.AutoSize = true;
            this.checkBoxCaptureMode.Location = new System.Drawing.Point(16, 55);
            this.checkBoxCaptureMode.Name = "checkBoxCaptureMode";
            this.checkBoxCaptureMode.Size = new System.Drawing.Size(107, 17);
            this.checkBoxCaptureMode.TabIndex = 2;
            this.checkBoxCaptureMode.Text = "Capture mode on";
            this.checkBoxCaptureMode.UseVisualStyleBackColor = true;
            this.checkBoxCaptureMode.CheckedChanged += new System.EventHandler(this.checkBoxCaptureMode_CheckedChanged);
            // 
            // radioBtnDisable
            // 
            this.radioBtnDisable.AutoSize = true;
            this.radioBtnDisable.Location = new System.Drawing.Point(80, 21);
            this.radioBtnDisable.Name = "radioBtnDisable";
            this.radioBtnDisable.Size = new System.Drawing.Size(60, 17);
            this.radioBtnDisable.TabIndex = 1;
            this.radioBtnDisable.Text = "Disable";
            this.radioBtnDisable.UseVisualStyleBackColor = true;
            // 
            // radioBtnEnable
            // 
            this.radioBtnEnable.AutoSize = true;
            this.radioBtnEnable.Checked = true;
            this.radioBtnEnable.Location = new System.Drawing.Point(16, 21);
            this.radioBtnEnable.Name = "radioBtnEnable";
            this.radioBtnEnable.Size = new System.Drawing.Size(58, 17);
            this.radioBtnEnable.TabIndex = 0;
            this.radioBtnEnable.TabStop = true;
            this.radioBtnEnable.Text = "Enable";
            this.radioBtnEnable.UseVisualStyleBackColor = true;
            this.radioBtnEnable.CheckedChanged += new System.EventHandler(this.radioBtnEnable_CheckedChanged);
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.grpBxTransmit);
            this.tabPageSettings.Controls.Add(this.grpBxSettings);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Padding = new Padding(3);
            this.tabPageSettings.Size = new System.Drawing.Size(363, 194);
            this.tabPageSettings.TabIndex = 1;
            this.tabPageSettings.Text = "Settings";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // grpBxTransmit
            // 
            this.grpBxTransmit.Controls.Add(this.lblTransmitText);
            this.grpBxTransmit.Controls.Add(this.numUpDownRepeatCnt);
            this.grpBxTransmit.Location = new System.Drawing.Point(6, 83);
            this.grpBxTransmit.Name = "grpBxTransmit";
            this.grpBxTransmit.Size = new System.Drawing.Size(349, 55);
            this.grpBxTransmit.TabIndex = 1;
            this.grpBxTransmit.TabStop = false;
            this.grpBxTransmit.Text = "IR Transmit Settings";
            // 
            // lblTransmitText
            // 
            this.lblTransmitText.AutoSize = true;
            this.lblTransmitText.Location = new System.Drawing.Point(6, 26);
            this.lblTransmitText.Name = "lblTransmitText";
            this.lblTransmitText.Size = new System.Drawing.Size(113, 13);
            this.lblTransmitText.TabIndex = 1;
            this.lblTransmitText.Text = "Transmit repeat count:";
            // 
            // numUpDownRepeatCnt
            // 
            this.numUpDownRepeatCnt.Location = new System.Drawing.Point(125, 24);
            this.numUpDownRepeatCnt.Maximum = new decimal(new int[] {20,0,0,0});
            this.numUpDownRepeatCnt.Minimum = new decimal(new int[] {1,0,0,0});
            this.numUpDownRepeatCnt.Name = "numUpDownRepeatCnt";
            this.numUpDownRepeatCnt.Size = new System.Drawing.Size(53, 20);
            this.numUpDownRepeatCnt.TabIndex = 0;
            this.numUpDownRepeatCnt.Value=new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownRepeatCnt.ValueChanged += new System.EventHandler(this.numUpDownRepeatCnt_ValueChanged);
            // 
            // grpBxSettings
            // 
            this.grpBxSettings.Controls.Add(this.chkBxBlinkOnTx);
            this.grpBxSettings.Controls.Add(this.chkBxBlinkOnRx);
            this.grpBxSettings.Location = new System.Drawing.Point(8, 6);
            this.grpBxSettings.Name = "grpBxSettings";
            this.grpBxSettings.Size = new System.Drawing.Size(349, 71);
            this.grpBxSettings.TabIndex = 0;
            this.grpBxSettings.TabStop = false;
            this.grpBxSettings.Text = "LED Settings";
            // 
            // chkBxBlinkOnTx
            // 
            this.chkBxBlinkOnTx.AutoSize = true;
            this.chkBxBlinkOnTx.Location = new System.Drawing.Point(15, 45);
            this.chkBxBlinkOnTx.Name = "chkBxBlinkOnTx";
            this.chkBxBlinkOnTx.Size = new System.Drawing.Size(109, 17);
            this.chkBxBlinkOnTx.TabIndex = 1;
            this.chkBxBlinkOnTx.Text = "Blink On Transmit";
            this.chkBxBlinkOnTx.UseVisualStyleBackColor = true;
            this.chkBxBlinkOnTx.CheckedChanged += new System.EventHandler(this.chkBxBlinkOnTx_CheckedChanged);
            // 
            // chkBxBlinkOnRx
            // 
            this.chkBxBlinkOnRx.AutoSize = true;
            this.chkBxBlinkOnRx.Location = new System.Drawing.Point(15, 22);
            this.chkBxBlinkOnRx.Name = "chkBxBlinkOnRx";
            this.chkBxBlinkOnRx.Size = new System.Drawing.Size(109, 17);
            this.chkBxBlinkOnRx.TabIndex = 0;
            this.chkBxBlinkOnRx.Text = "Blink On Receive";
            this.chkBxBlinkOnRx.UseVisualStyleBackColor = true;
            this.chkBxBlinkOnRx.CheckedChanged += new System.EventHandler(this.chkBxBlinkOnRx_CheckedChanged);
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.Controls.Add(this.grpBxFWDetails);
            this.tabPageAbout.Controls.Add(this.grpBxPluginDetails);
            this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Size = new System.Drawing.Size(363, 194);
            this.tabPageAbout.TabIndex = 2;
            this.tabPageAbout.Text = "About";
            this.tabPageAbout.UseVisualStyleBackColor = true;
            // 
            // grpBxFWDetails
            // 
            this.grpBxFWDetails.Controls.Add(this.lblFWDateResult);
            this.grpBxFWDetails.Controls.Add(this.lblFWVersResult);
            this.grpBxFWDetails.Controls.Add(this.lblFWProtResult);
            this.grpBxFWDetails.Controls.Add(this.lblFWDate);
            this.grpBxFWDetails.Controls.Add(this.lblFWVersion);
            this.grpBxFWDetails.Controls.Add(this.lblFWProtVersion);
            this.grpBxFWDetails.Location = new System.Drawing.Point(8, 86);
            this.grpBxFWDetails.Name = "grpBxFWDetails";
            this.grpBxFWDetails.Size = new System.Drawing.Size(344, 97);
            this.grpBxFWDetails.TabIndex = 1;
            this.grpBxFWDetails.TabStop = false;
            this.grpBxFWDetails.Text = "USB-UIRT Firmware Details";
            // 
            // lblFWDateResult
            // 
            this.lblFWDateResult.AutoSize = true;
            this.lblFWDateResult.Location = new System.Drawing.Point(110, 71);
            this.lblFWDateResult.Name = "lblFWDateResult";
            this.lblFWDateResult.Size = new System.Drawing.Size(55, 13);
            this.lblFWDateResult.TabIndex = 7;
            this.lblFWDateResult.Text = "dd/mm/yy";
            // 
            // lblFWVersResult
            // 
            this.lblFWVersResult.AutoSize = true;
            this.lblFWVersResult.Location = new System.Drawing.Point(110, 48);
            this.lblFWVersResult.Name = "lblFWVersResult";
            this.lblFWVersResult.Size = new System.Drawing.Size(20, 13);
            this.lblFWVersResult.TabIndex = 6;
            this.lblFWVersResult.Text = "x.x";
            // 
            // lblFWProtResult
            // 
            this.lblFWProtResult.AutoSize = true;
            this.lblFWProtResult.Location = new System.Drawing.Point(110, 25);
            this.lblFWProtResult.Name = "lblFWProtResult";
            this.lblFWProtResult.Size = new System.Drawing.Size(20, 13);
            this.lblFWProtResult.TabIndex = 5;
            this.lblFWProtResult.Text = "x.x";
            // 
            // lblFWDate
            // 
            this.lblFWDate.AutoSize = true;
            this.lblFWDate.Location = new System.Drawing.Point(26, 71);
            this.lblFWDate.Name = "lblFWDate";
            this.lblFWDate.Size = new System.Drawing.Size(78, 13);
            this.lblFWDate.TabIndex = 4;
            this.lblFWDate.Text = "Firmware Date:";
            // 
            // lblFWVersion
            // 
            this.lblFWVersion.AutoSize = true;
            this.lblFWVersion.Location = new System.Drawing.Point(14, 48);
            this.lblFWVersion.Name = "lblFWVersion";
            this.lblFWVersion.Size = new System.Drawing.Size(90, 13);
            this.lblFWVersion.TabIndex = 3;
            this.lblFWVersion.Text = "Firmware Version:";
            // 
            // lblFWProtVersion
            // 
            this.lblFWProtVersion.AutoSize = true;
            this.lblFWProtVersion.Location = new System.Drawing.Point(17, 25);
            this.lblFWProtVersion.Name = "lblFWProtVersion";
            this.lblFWProtVersion.Size = new System.Drawing.Size(87, 13);
            this.lblFWProtVersion.TabIndex = 2;
            this.lblFWProtVersion.Text = "Protocol Version:";
            // 
            // grpBxPluginDetails
            // 
            this.grpBxPluginDetails.Controls.Add(this.lblPlgnAuthResult);
            this.grpBxPluginDetails.Controls.Add(this.lblPlgnVersResult);
            this.grpBxPluginDetails.Controls.Add(this.lblAuthor);
            this.grpBxPluginDetails.Controls.Add(this.lblPluginVersion);
            this.grpBxPluginDetails.Location = new System.Drawing.Point(8, 12);
            this.grpBxPluginDetails.Name = "grpBxPluginDetails";
            this.grpBxPluginDetails.Size = new System.Drawing.Size(344, 65);
            this.grpBxPluginDetails.TabIndex = 0;
            this.grpBxPluginDetails.TabStop = false;
            this.grpBxPluginDetails.Text = "USB-UIRT Plugin Details";
            // 
            // lblPlgnAuthResult
            // 
            this.lblPlgnAuthResult.AutoSize = true;
            this.lblPlgnAuthResult.Location = new System.Drawing.Point(85, 42);
            this.lblPlgnAuthResult.Name = "lblPlgnAuthResult";
            this.lblPlgnAuthResult.Size = new System.Drawing.Size(34, 13);
            this.lblPlgnAuthResult.TabIndex = 4;
            this.lblPlgnAuthResult.Text = "Vectir";
            // 
            // lblPlgnVersResult
            // 
            this.lblPlgnVersResult.AutoSize = true;
            this.lblPlgnVersResult.Location = new System.Drawing.Point(84, 20);
            this.lblPlgnVersResult.Name = "lblPlgnVersResult";
            this.lblPlgnVersResult.Size = new System.Drawing.Size(20, 13);
            this.lblPlgnVersResult.TabIndex = 3;
            this.lblPlgnVersResult.Text = "x.x";
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.Location = new System.Drawing.Point(21, 42);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(59, 13);
            this.lblAuthor.TabIndex = 1;
            this.lblAuthor.Text = "Developer:";
            // 
            // lblPluginVersion
            // 
            this.lblPluginVersion.AutoSize = true;
            this.lblPluginVersion.Location = new System.Drawing.Point(17, 20);
            this.lblPluginVersion.Name = "lblPluginVersion";
            this.lblPluginVersion.Size = new System.Drawing.Size(45, 13);
            this.lblPluginVersion.TabIndex = 0;
            this.lblPluginVersion.Text = "Version:";
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(208, 228);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "RemoteGray2.png");
            // 
            // USBUIRTDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 258);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "USBUIRTDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "USB-UIRT Setup";
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.grpBxOpState.ResumeLayout(false);
            this.grpBxOpState.PerformLayout();
            ((ISupportInitialize)(this.pictBxOpState)).EndInit();
            this.grpBxConState.ResumeLayout(false);
            this.grpBxConState.PerformLayout();
            ((ISupportInitialize)(this.pictBxConState)).EndInit();
            this.grpBxTxRx.ResumeLayout(false);
            this.grpBxTxRx.PerformLayout();
            this.tabPageSettings.ResumeLayout(false);
            this.grpBxTransmit.ResumeLayout(false);
            this.grpBxTransmit.PerformLayout();
            ((ISupportInitialize)(this.numUpDownRepeatCnt)).EndInit();
            this.grpBxSettings.ResumeLayout(false);
            this.grpBxSettings.PerformLayout();
            this.tabPageAbout.ResumeLayout(false);
            this.grpBxFWDetails.ResumeLayout(false);
            this.grpBxFWDetails.PerformLayout();
            this.grpBxPluginDetails.ResumeLayout(false);
            this.grpBxPluginDetails.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
