using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VectirInterface;

namespace WMPplugin
{
    /// <summary>
    /// The invisible form WMPMain keeps on its own STA thread while the player is open; it passes
    /// the commands to the player's window and starts the player on a playlist.
    /// </summary>
    public class WMPGhost : Form
    {
        private const uint WM_CLOSE = 0x0010;
        private const uint WM_COMMAND = 0x0111;
        /// <summary>
        /// The WM_COMMAND ids the player documents, in PluginJumpCommand order from WMPPlayPause:
        /// play/pause, stop, next, previous, volume up, volume down, mute.
        /// </summary>
        private static readonly int[] WMPCommandIds = { 18808, 18809, 18811, 18810, 18815, 18816, 18817 };
        private List<Form> OtherForms = new List<Form>();

        [DllImport("user32.dll", EntryPoint = "FindWindowA", CharSet = CharSet.Ansi)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        public WMPGhost()
        {
            // Shown with ShowDialog, so it is kept out of sight instead of hidden.
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(-2000, -2000);
            this.Size = new Size(1, 1);
            this.Opacity = 0;
            foreach (Form form in Application.OpenForms) {
                if (form.Enabled) {
                    OtherForms.Add(form);
                }
            }
        }

        /// <summary>
        /// Mono's ShowDialog disables the forms of every thread (the host's, its setup dialog) and
        /// leaves that in place when WMPMain aborts this thread; so once shown, the ghost enables
        /// again those that were enabled when it was made and runs its thread's messages here,
        /// before the modal loop would start, until the abort. Run outside any window procedure
        /// (where Mono would answer the abort by closing every form) and as the main form of this
        /// loop (so the quit message its end posts stays on this thread).
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (value && (OtherForms != null)) {
                foreach (Form form in OtherForms) {
                    form.Enabled = true;
                }
                OtherForms = null;
                try {
                    Application.Run(new ApplicationContext(this));
                } finally {
                    Dispose();
                }
            }
        }

        public void RunCommand(int Command)
        {
            IntPtr wmpHwnd = FindWindow("WMPlayerApp", "Windows Media Player");
            int index = Command - (int)PluginJumpCommand.WMPPlayPause;
            if (Command == (int)JumpControlCommands.WMPKill) {
                SendMessage(wmpHwnd, WM_CLOSE, UIntPtr.Zero, IntPtr.Zero);
            } else if (index >= 0 && index < WMPCommandIds.Length) {
                SendMessage(wmpHwnd, WM_COMMAND, (UIntPtr)WMPCommandIds[index], IntPtr.Zero);
            }
        }

        /// <summary>
        /// The names of the .wpl files in the user's Music\Playlists folder, sorted; empty when the
        /// folder is missing.
        /// </summary>
        public string[] GetPlaylists()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "Playlists");
            if (!Directory.Exists(folder)) {
                return new string[0];
            }
            string[] names = Directory.GetFiles(folder, "*.wpl");
            for (int i = 0; i < names.Length; i++) {
                names[i] = Path.GetFileNameWithoutExtension(names[i]);
            }
            Array.Sort(names);
            return names;
        }

        /// <summary>
        /// Plays the n-th playlist (n counted from 1 in CmndStr) by starting the player on it.
        /// </summary>
        public void RunExtendedCommand(uint Command, string CmndStr)
        {
            string[] playlists = GetPlaylists();
            int n;
            if ((Command == (uint)PluginJumpCommand.WMPPlaylist) && int.TryParse(CmndStr, out n) && (n >= 1) && (n <= playlists.Length)) {
                string appPath = new WMPMain().GetApplicationPath();
                if (appPath.Length > 0) {
                    Process.Start(appPath + @"\wmplayer.exe", "/Playlist \"" + playlists[n - 1] + "\"");
                }
            }
        }
    }
}
