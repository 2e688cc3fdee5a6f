using System;
using System.Windows.Forms;

namespace TiraPlugin
{
    public partial class TiraDialog : Form
    {
        public delegate void ComPortNotify(int NewPort);
        public delegate void TxRepeatNotify(int NewCount);
        public delegate void EnabledNotify(bool NewState);
        public delegate void CaptureNotify(bool CaptureMode);

        public ComPortNotify ComPortChangedDelegate;
        public TxRepeatNotify TxRepeatChangedDelegate;
        /// <summary>
        /// The new modifier hides the inherited Control.EnabledChanged event.
        /// </summary>
        public new EnabledNotify EnabledChanged;
        public CaptureNotify CaptureModeDelegate;
        private System.Drawing.Image LEDRed;
        private System.Drawing.Image LEDGreen;
        private int ComPort;

        public TiraDialog(bool TiraConnected, bool TiraEnabled, bool CaptureOn, int TiraComPort, int TxRepeat, bool DriverOk)
        {
            InitializeComponent();

            // Both LED images must be read before SetConnectedState and SetEnabledState below,
            // which assign them to the picture boxes.
            LEDRed = imageListTira.Images[0]; //Red led
            LEDGreen = imageListTira.Images[1]; //Green led

            SetConnectedState(TiraConnected);
            if (!DriverOk)
            {
                // This must follow SetConnectedState, which would otherwise overwrite the label
                // with Online or Offline.
                lblConState.Text = "Driver error";
            }

            // The notify delegates are still null here, so setting the radio buttons and check box
            // raises no callbacks.
            SetEnabledState(TiraEnabled);

            if (CaptureOn)
            {
                checkBoxCaptureMode.CheckState = CheckState.Checked;
            }
            else
            {
                checkBoxCaptureMode.CheckState = CheckState.Unchecked;
            }

            // ComPort is the last applied port; ApplyChanges compares the spinner against it.
            ComPort = TiraComPort;
            // The spinner throws outside 1..255 (repeat count: 1..20), and this assignment enables
            // btnApply through ValueChanged, hence the reset below.
            numUpDownComPort.Value = TiraComPort;

            //set the number of times to transmit
            numUpDownRepeatCnt.Value = TxRepeat;

            btnApply.Enabled = false;

            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            lblPlgnVersResult.Text = ver.ToString();
        }

        // Called from the driver's callback thread too, so both hand over to the dialog's thread.
        public void SetConnectedState(bool Connected)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EnabledNotify(SetConnectedState), Connected);
                return;
            }
            if (Connected)
            {
                lblConState.Text = "Online";
                pictBxConState.Image = LEDGreen;
            }
            else
            {
                lblConState.Text = "Offline";
                pictBxConState.Image = LEDRed;
            }
            // Capturing needs a receiver; the port stays editable so another one can be tried.
            checkBoxCaptureMode.Enabled = Connected;
        }

        public void ShowEventText(String EventText)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<String>(ShowEventText), EventText);
                return;
            }
            // Each event is appended after a space, so the first one starts with a space.
            txtBxData.Text = txtBxData.Text + " " + EventText;
            txtBxData.SelectionStart = txtBxData.Text.Length;
            txtBxData.ScrollToCaret();
        }

        private void SetEnabledState(bool Enabled)
        {
            if (Enabled)
            {
                lblOpState.Text = "Enabled";
                pictBxOpState.Image = LEDGreen;
                radioBtnEnable.Checked = true;
            }
            else
            {
                lblOpState.Text = "Disabled";
                pictBxOpState.Image = LEDRed;
                radioBtnDisable.Checked = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnApply is enabled only while a spinner edit is pending, so OK applies nothing
            // otherwise.
            if (btnApply.Enabled)
            {
                ApplyChanges();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void ApplyChanges()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Only a new port restarts the receiver.
            if ((ComPortChangedDelegate != null) && ((int)numUpDownComPort.Value != ComPort))
            {
                ComPort = (int)numUpDownComPort.Value;
                ComPortChangedDelegate.Invoke(ComPort);
            }

            if (TxRepeatChangedDelegate != null)
            {
                // Unlike the port, the repeat count is sent on every apply, even when unchanged.
                TxRepeatChangedDelegate.Invoke((int)numUpDownRepeatCnt.Value);
            }

            Cursor.Current = Cursors.Default;

            btnApply.Enabled = false;
        }

        private void radioBtnEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (EnabledChanged != null)
            {
                EnabledChanged.Invoke(radioBtnEnable.Checked);
            }
            // Also runs when the Enable button is unchecked, so one handler covers both buttons of
            // the pair.
            SetEnabledState(radioBtnEnable.Checked);
        }

        private void checkBoxCaptureMode_CheckedChanged(object sender, EventArgs e)
        {
            if (CaptureModeDelegate != null)
            {
                CaptureModeDelegate.Invoke(checkBoxCaptureMode.CheckState == CheckState.Checked);
            }
        }

        private void numUpDown_ValueChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
    }
}
