/*
 * Shows and edits the state of a USB-UIRT device, with the host wiring up the public delegate
 * fields to receive changes. The constructor copies the passed-in state into the controls, and
 * SetConnectedState and SetEnabledState keep the labels, LED images and usable controls consistent
 * with that state. Blink and repeat-count edits only enable Apply; ApplyChanges then pushes them
 * through RxBlinkChanged, TxBlinkChanged and TxCountChanged. The Enable/Disable radio buttons and
 * the capture checkbox instead invoke EnableChanged and CaptureChanged as soon as they change.
 */
using System;
using System.Windows.Forms;

namespace USBUIRTplugin
{
    public partial class USBUIRTDialog : Form
    {
        public SettingChangedDelegate TxBlinkChanged;
        public SettingChangedDelegate RxBlinkChanged;
        public SettingChangedDelegate EnableChanged;
        public SettingChangedDelegate CaptureChanged;
        public ValueChangedDelegate TxCountChanged;
        public System.Drawing.Image LEDRed;
        public System.Drawing.Image LEDGreen;

        public USBUIRTDialog(bool USBUIRTConnected, bool USBUIRTEnabled, bool CaptureOn, bool TxBlinkState, bool RxBlinkState, int TxCount)
        {
            InitializeComponent();

            // These must be assigned before SetConnectedState and SetEnabledState run, because
            // both copy these images into the picture boxes.
            LEDGreen = pictBxConState.InitialImage; //Green led
            LEDRed = pictBxOpState.InitialImage; //Red led

            SetConnectedState(USBUIRTConnected);

            SetEnabledState(USBUIRTEnabled);

            // Setting these check states fires the CheckedChanged handlers during construction,
            // when the delegate fields are still unassigned; the blink handlers only enable Apply,
            // and the capture handler skips the null delegate.
            if (CaptureOn)
            {
                checkBoxCaptureMode.CheckState = CheckState.Checked;
            }
            else
            {
                checkBoxCaptureMode.CheckState = CheckState.Unchecked;
            }

            if (TxBlinkState)
            {
                chkBxBlinkOnTx.CheckState = CheckState.Checked;
            }
            else
            {
                chkBxBlinkOnTx.CheckState = CheckState.Unchecked;
            }

            if (RxBlinkState)
            {
                chkBxBlinkOnRx.CheckState = CheckState.Checked;
            }
            else
            {
                chkBxBlinkOnRx.CheckState = CheckState.Unchecked;
            }

            //set the number of times to transmit
            numUpDownRepeatCnt.Value= TxCount;

            // Reset last because SetConnectedState(true), the checkbox handlers and the
            // repeat-count handler above can all enable Apply, and the dialog should open with no
            // pending changes.
            btnApply.Enabled = false;

            // Overwrites the designer placeholder with this assembly's version; a later
            // PluginVersion assignment replaces it again.
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            lblPlgnVersResult.Text = ver.ToString();
        }

        public String InfoText
        {
            set { txtBxData.Text = value; }
        }

        public String PluginVersion
        {
            set { lblPlgnVersResult.Text = value; }
        }

        public String PluginAuthor
        {
            set { lblPlgnAuthResult.Text = value; }
        }

        public String FWProtocol
        {
            set { lblFWProtResult.Text = value; }
        }

        public String FWVersion
        {
            set { lblFWVersResult.Text = value; }
        }

        public String FWDate
        {
            set { lblFWDateResult.Text = value; }
        }

        /// <summary>
        /// When offline, the blink, capture and repeat-count controls and Apply are disabled, so no
        /// pending changes can be applied; the Enable/Disable radio buttons stay usable either way.
        /// </summary>
        public void SetConnectedState(bool Connected)
        {
            if (Connected)
            {
                lblConState.Text = "Online";
                pictBxConState.Image = LEDGreen;
                chkBxBlinkOnRx.Enabled = true;
                chkBxBlinkOnTx.Enabled = true;
                checkBoxCaptureMode.Enabled = true;
                btnApply.Enabled = true;
                numUpDownRepeatCnt.Enabled = true;
            }
            else
            {
                lblConState.Text = "Offline";
                pictBxConState.Image = LEDRed;
                chkBxBlinkOnRx.Enabled = false;
                chkBxBlinkOnTx.Enabled = false;
                checkBoxCaptureMode.Enabled = false;
                btnApply.Enabled = false;
                numUpDownRepeatCnt.Enabled = false;
            }
        }

        public void SetEnabledState(bool Enabled)
        {
            if (Enabled)
            {
                lblOpState.Text = "Enabled";
                pictBxOpState.Image = LEDGreen;
                // Changing a radio button raises radioBtnEnable_CheckedChanged, which calls back
                // into this method; the repeated assignment sets an already-checked button, so the
                // recursion stops there.
                radioBtnEnable.Checked = true;
            }
            else
            {
                lblOpState.Text = "Disabled";
                pictBxOpState.Image = LEDRed;
                radioBtnDisable.Checked = true;
            }
        }
        /// <summary>
        /// Each event string is appended after a space, and the caret is moved to the end so the
        /// newest text scrolls into view.
        /// </summary>
        public void ShowEventString(String EventString)
        {
            txtBxData.Text = txtBxData.Text + " " + EventString;
            txtBxData.SelectionStart = txtBxData.Text.Length;
            txtBxData.ScrollToCaret();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An enabled Apply button means there are unapplied edits, so OK commits them before
            // closing.
            if (btnApply.Enabled)
            {
                ApplyChanges();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel drops pending blink and repeat-count edits, but enable and capture changes were
        /// already sent when they happened.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void chkBxBlinkOnRx_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkBxBlinkOnTx_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// The three settings are pushed in a fixed order: receive blink, transmit blink, then
        /// repeat count, which is sent only when a handler is assigned. The NumericUpDown limits
        /// the count to 1 through 20.
        /// </summary>
        private void ApplyChanges()
        {
            Cursor.Current = Cursors.WaitCursor;

            if (chkBxBlinkOnRx.CheckState == CheckState.Checked)
            {
                RxBlinkChanged.Invoke(true);
            }
            else
            {
                RxBlinkChanged.Invoke(false);
            }

            if (chkBxBlinkOnTx.CheckState == CheckState.Checked)
            {
                TxBlinkChanged.Invoke(true);
            }
            else
            {
                TxBlinkChanged.Invoke(false);
            }

            if(TxCountChanged != null)
            {
                TxCountChanged.Invoke((int)numUpDownRepeatCnt.Value);
            }

            Cursor.Current = Cursors.Default;

            btnApply.Enabled = false;
        }

        /// <summary>
        /// This runs for both directions, because unchecking Enable (by checking Disable) also
        /// raises this event; the host is notified before the labels and LED are updated.
        /// </summary>
        private void radioBtnEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnEnable.Checked)
            {
                if (EnableChanged != null)
                {
                    EnableChanged.Invoke(true); //Enabled changed to true
                }
                SetEnabledState(true);
            }
            else
            {
                if (EnableChanged != null)
                {
                    EnableChanged.Invoke(false); //Enabled changed to false
                }

                SetEnabledState(false);
            }
        }

        private void checkBoxCaptureMode_CheckedChanged(object sender, EventArgs e)
        {
            if (CaptureChanged != null)
            {
                if (checkBoxCaptureMode.CheckState == CheckState.Checked)
                {
                    CaptureChanged.Invoke(true); //capture state set to true
                }
                else
                {
                    CaptureChanged.Invoke(false); //capture state set to false
                }
            }
        }

        private void numUpDownRepeatCnt_ValueChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
    }
}
