using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VectirInterface;

namespace WMPplugin
{
    public partial class WMPDialog : Form
    {
        private const int WM_USER = 0x0400;
        /// <summary>
        /// IntPtr.Zero when no window with the host's title exists.
        /// </summary>
        public IntPtr hwndVectir;
        public PlaylistDelegate GetPlaylistCollection;
        private bool PlaylistsShown;

        [DllImport("user32.dll", EntryPoint = "FindWindowA", CharSet = CharSet.Ansi)]
        private static extern IntPtr FindWindow(string lpClassName, IntPtr lpWindowName);
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern IntPtr SendMessageNative(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        public static int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam)
        {
            return unchecked((int)SendMessageNative(hWnd, (uint)Msg, (UIntPtr)(uint)wParam, (IntPtr)lParam).ToInt64());
        }

        public WMPDialog()
        {
            InitializeComponent();

            IntPtr windowText = Marshal.StringToHGlobalAnsi(ConstLib.VectirWindowText);
            hwndVectir = FindWindow(null, windowText);
            Marshal.FreeHGlobal(windowText);
            if (hwndVectir == IntPtr.Zero) {
                MessageBox.Show(ConstLib.VectirWindowText);
            }

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            lblVersion.Text = version.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnPlayPause_Click(object sender, EventArgs e)
        {
            SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPPlayPause, 0);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPStop, 0);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPNext, 0);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPPrevious, 0);
        }

        private void btnVolumeUp_Click(object sender, EventArgs e)
        {
            SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPVolumeUp, 0);
        }

        private void btnVolumeDown_Click(object sender, EventArgs e)
        {
            SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPVolumeDown, 0);
        }

        private void btnMute_Click(object sender, EventArgs e)
        {
            SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPMute, 0);
        }

        private void btnClosePlayer_Click(object sender, EventArgs e)
        {
            SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPKill, 0);
        }

        private void tabControlWMP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The player's playlists are asked for once, when the tab is first shown.
            if ((tabControlWMP.SelectedTab == tabPlaylists) && !PlaylistsShown) {
                PlaylistsShown = true;
                lstBxPlaylists.Items.AddRange(GetPlaylistCollection());
            }
        }

        private void btnLoadPlaylist_Click(object sender, EventArgs e)
        {
            // The host gets the playlist's position counted from 1.
            if (lstBxPlaylists.SelectedIndex >= 0) {
                SendMessage(hwndVectir, WM_USER, (int)PluginJumpCommand.WMPPlaylist, lstBxPlaylists.SelectedIndex + 1);
            }
        }
    }
}
