/*
 * On-screen confirmation window shown while repeated commands are awaited. It shows the remaining
 * count through SetShutdownCntr and takes its colours and font from its owner. When its one-second
 * timer has counted TimeoutCntr down, it closes itself with Cancel, which the owner treats as an
 * abandoned confirmation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace irSWinControl
{
	public partial class ShutdownDialog : System.Windows.Forms.Form
	{
		public int TimeoutCntr;
		public string CommandText;
		public string FinalCommandText;

		public ShutdownDialog(byte Cntr, string CntrText, string FinalText)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// A Windows Forms timer raises Tick on the UI thread, so the tick handler can change
			// labels and close the form directly.
			DialogTimeout = new System.Windows.Forms.Timer();
			DialogTimeout.Interval = 1000;
			DialogTimeout.Tick += new System.EventHandler(this.DialogTimeout_Tick);
			DialogTimeout.Start();
			TimeoutCntr = 6;
			CommandText = CntrText;
			FinalCommandText = FinalText;
			SetShutdownCntr(Cntr);
		}

		public void SetShutdownCntr(byte Cntr)
		{
			// CommandText holds {0} for the count; FinalCommandText is for the last one.
			if (Cntr > 1)
			{
				lblShutdownTxt.Text = String.Format(CommandText, Cntr);
			}
			else
			{
				lblShutdownTxt.Text = FinalCommandText;
			}
		}

		public void SetTimeoutText()
		{
			lblCloseTxt.Text = "Timeout in " + TimeoutCntr + "s";
		}

		public void SetOSDTextColor(int R, int G, int B)
		{
			Color newcolor;
			// FromArgb accepts only 0 to 255 per component and throws ArgumentException otherwise,
			// so host replies outside that range fail here.
			newcolor = System.Drawing.Color.FromArgb(0xFF, R, G, B);
			lblShutdownTxt.ForeColor = newcolor;
			newcolor = System.Drawing.Color.FromArgb(0xFF, R, G, B);
			lblCloseTxt.ForeColor = newcolor;
		}
		public void SetOSDBackColor(int R, int G, int B)
		{
			Color newcolor;
			newcolor = System.Drawing.Color.FromArgb(0xFF, R, G, B);
			lblShutdownTxt.BackColor = newcolor;
			this.BackColor = Color.FromArgb(0xFF, R, G, B);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogTimeout.Stop();
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void DialogTimeout_Tick(object sender, EventArgs e)
		{

			// Starting from 6, five ticks lower the count to 1 and the sixth tick closes the form,
			// about six seconds after the timer started.
			if (TimeoutCntr <= 1)
			{
				DialogTimeout.Stop();
				DialogResult = DialogResult.Cancel;
				Close();
			}
			else
			{
				DialogTimeout.Stop();
				DialogTimeout.Interval = 1000;
				DialogTimeout.Start();
				TimeoutCntr--;
				SetTimeoutText();
			}
		}

		private void ShutdownDialog_Shown(object sender, System.EventArgs e)
		{
			int HalfLabelWidth;
			Point LablPoint;

			HalfLabelWidth = (this.lblCloseTxt.Width / 2);
			// Centres the timeout label using the form's outer width: a form 448 wide and a label
			// 96 wide give x = 224 - 48 = 176, at a fixed y of 138.
			LablPoint = new Point((this.Width / 2) - HalfLabelWidth, 138);
			this.lblCloseTxt.Location = LablPoint;
		}
	}
}
