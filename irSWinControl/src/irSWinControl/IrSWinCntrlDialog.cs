/*
 * Setup form that lets the user send each of the four plugin commands straight to the host window.
 * The constructor finds the host window by its title, creates or opens a registry key under the
 * current user that Dispose later closes, and shows the assembly version on the About tab.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VectirInterface;
using System.Reflection;
using HWND = System.IntPtr;
namespace irSWinControl
{
	public partial class irSWinCntrlDialog : System.Windows.Forms.Form
	{
		public HWND hwndirShuttle;
		public Microsoft.Win32.RegistryKey regKey;
		public byte BtnCfgState;

		public irSWinCntrlDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			hwndirShuttle = Win32Impl.FindWindowA(null, ConstLib.VectirWindowText);
			// When no window has that title, a message box shows the title that was searched for,
			// and the handle stays zero.
			if (hwndirShuttle == HWND.Zero)
			{
				MessageBox.Show(ConstLib.VectirWindowText);
			}

			regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Vectir\\WinControl");
			ChangeMade = false;

			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			lblVersion.Text = version.ToString();
		}

		/// <summary>
		/// Closing a modal form without setting DialogResult makes ShowDialog return Cancel, which
		/// ShowPluginDialog maps to 111.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Sends 'a', the letter RunPluginCmnd treats as shutdown, as wParam; the handlers below
		/// send 'b' to 'd' the same way.
		/// </summary>
		private void btnShutdown_Click(object sender, EventArgs e)
		{
			Win32Impl.SendMessageA(hwndirShuttle, 1024u, 'a', 0);
		}

		private void btnSleepWake_Click(object sender, EventArgs e)
		{
			Win32Impl.SendMessageA(hwndirShuttle, 1024u, 'b', 0);
		}

		private void btnLogOff_Click(object sender, EventArgs e)
		{
			Win32Impl.SendMessageA(hwndirShuttle, 1024u, 'c', 0);
		}

		private void bntScreenSav_Click(object sender, EventArgs e)
		{
			Win32Impl.SendMessageA(hwndirShuttle, 1024u, 'd', 0);
		}
	}
}
