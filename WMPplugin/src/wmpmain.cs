/*
 * Implements the Vectir plugin interface for Windows Media Player. Commands arrive through
 * RunPluginCmnd or RunExtPluginCmnd, and each first passes CheckWMP. CheckWMP launches the player
 * when its main window is not found, then starts an STA thread that creates and shows a WMPGhost
 * form, and commands are forwarded to that form. The WMPGhost reference, its thread, the launched
 * process, an open flag and a Windows Forms timer are shared across calls, and they are torn down
 * whenever the player is judged closed or hidden. The timer polls for the player's window so a
 * hidden player can be ended and a vanished one noticed.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;

namespace WMPplugin
{
    public class WMPMain : VectirInterface.IVectir
    {
        public const int INFINITE = -1;
        /// <summary>
        /// Assigned only in StartNewStaThread on the helper thread. Null means the next command
        /// must build a new helper before anything can be forwarded.
        /// </summary>
        public WMPGhost WMPCntrl;
        /// <summary>
        /// Thread that owns the WMPGhost form. Every place that clears WMPCntrl also aborts and
        /// clears this thread.
        /// </summary>
        public Thread hooksRunner;
        /// <summary>
        /// Process started by OpenWMP. It stays null if this plugin never launched the player, and
        /// in that case closing goes through the helper instead.
        /// </summary>
        public Process WMPWindow;
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hwnd);
        /// <summary>
        /// Lets the timer tell a player whose window exists but is hidden from one that is showing.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hwnd);
        public WMPHooks WMPHook;
        /// <summary>
        /// Set when IsWMPOpen first finds the window and starts the timer, and cleared by the timer
        /// when the window disappears. The timer is therefore restarted only on a change from
        /// closed to open.
        /// </summary>
        public bool WMPOpenState;
        /// <summary>
        /// Created lazily by OpenWMP or IsWMPOpen and reused afterwards. Its interval is 6000 ms
        /// after a launch and 3000 ms after a window is found.
        /// </summary>
        private System.Windows.Forms.Timer WMPMonitorTimer;

        public WMPMain()
        {
        }

        /// <summary>
        /// Always returns 1, so a command that CheckWMP cannot deliver is dropped without any sign
        /// to the caller.
        /// </summary>
        public int RunPluginCmnd(uint Command)
        {
            if (CheckWMP(Command)) {
                // Kill ends the process this plugin started if it still runs, otherwise asks the
                // helper to close the player; either way the helper and its thread are dropped so
                // the next command rebuilds them.
                if (Command == (uint)VectirInterface.PluginJumpCommand.WMPKill) {
                    if (WMPWindow != null && !WMPWindow.HasExited) {
                        WMPWindow.Kill();
                    } else {
                        if (WMPCntrl != null) {
                            this.WMPMonitorTimer.Stop();
                            WMPCntrl.RunCommand((int)VectirInterface.JumpControlCommands.WMPKill);
                        }
                    }
                    WMPCntrl = null;
                    if (hooksRunner != null) {
                        hooksRunner.Abort();
                    }
                    hooksRunner = null;                    
                } else {                 
                    // Every code other than the kill command is passed to the helper unchanged,
                    // cast to int.
                    WMPCntrl.RunCommand((int)Command);
                }
            }
            return 1;
        }

        public int PluginType {
            get {
                return 1;
            }
        }

        /// <summary>
        /// Uses the same gate as RunPluginCmnd but also passes a string argument, and has no
        /// special kill handling. Always returns 1.
        /// </summary>
        public int RunExtPluginCmnd(uint Command, System.String CmndStr)
        {
            if (CheckWMP(Command)) {
                WMPCntrl.RunExtendedCommand(Command, CmndStr);
            }
            return 1;
        }

        public string PluginName
        {
            get {
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return "Vectir WMP Plugin " + version.ToString();
            }
        }

        public uint PluginID
        {
            get {
                return 5002u;
            }
        }

        public Image Icon
        {
            get {
                // Each get builds a new image list from WMPDialog's resources and takes its first
                // image, then disposes the list.
                ImageList imageList = new ImageList();
                ComponentResourceManager resources = new ComponentResourceManager(typeof(WMPDialog));
                imageList.ImageStream = resources.GetObject("imageListIcon.ImageStream") as ImageListStreamer;
                Image icon = imageList.Images[0];
                imageList.Dispose();
                return icon;
            }
        }

        public string DisplayName
        {
            get {
                return "Windows Media Player";
            }
        }

        public int InputDataType
        {
            get {
                // no data returned from function
                return 0;
            }
        }

        public string EventStr
        {
            get {
                return "Empty";
            }
        }
        public byte[] InputData
        {
            // Makes no sense since plugin does not receive data
            get {
                return null;
            }
        }

        public string InputDataString
        {
            // Makes no sense since plugin does not receive data
            get {
                return null;
            }
        }

        public int InputDataSize
        {
            // Makes no sense since plugin does not receive data
            get {
                return 0;
            }
        }

        /// <summary>
        /// Shows the setup dialog modally and then reports the closing button to the host window
        /// stored in the dialog. Always returns 1, even when the player is not installed.
        /// </summary>
        public int ShowPluginDialog()
        {
            if (IsWMPInstalled()) {
                // A result other than OK or Cancel keeps this Apply default.
                byte buttonPress = (byte)DialogJumpButtons.Apply;
                WMPDialog wmpDialog = new WMPDialog();
                // The dialog fetches playlists through this delegate, and that call can launch the
                // player through CheckWMP.
                wmpDialog.GetPlaylistCollection = new PlaylistDelegate(GetPlaylists);
                DialogResult dlgResponse;
                dlgResponse = wmpDialog.ShowDialog();
                if (dlgResponse == DialogResult.OK) {
                    buttonPress = (byte)DialogJumpButtons.Apply;
                } else if (dlgResponse == DialogResult.Cancel) {
                    buttonPress = (byte)DialogJumpButtons.Cancel;
                }
                // The host gets the LPVIDIALOGCLOSE message with the button code as the first
                // parameter. The message is sent before the dialog is disposed.
                WMPDialog.SendMessage(wmpDialog.hwndVectir, (int)VectirInterface.MessageTypes.LPVIDIALOGCLOSE, buttonPress, 0);
                wmpDialog.Dispose();
            } else {
                MessageBox.Show("Windows Media Player was not found on this computer. Please install Windows Media Player and try again.", "Vectir - WMP Setup");
            }
            return 1;
        }

        public int SendData(byte[] DataBuffer, int DataSize)
        {
            // This plugin does not accept data
            return 0;
        }

        public int SendDataString(string DataString)
        {
            // This plugin does not accept data
            return 0;
        }

        /// <summary>
        /// Clears the helper and thread references so the first command builds them. Returns 0.
        /// </summary>
        public int InitPlugin()
        {
            WMPCntrl = null;
            hooksRunner = null;
            return 0;
        }

        /// <summary>
        /// Stops the helper thread only: the player keeps running, and WMPCntrl is left as it was.
        /// </summary>
        public int ClosePlugin()
        {
            if (hooksRunner != null) {
                hooksRunner.Abort();
            }
            hooksRunner = null;
            return 0;
        }

        public int EnablePlugin()
        {
            return 1;
        }

        public int DisablePlugin()
        {
            return 1;
        }

        /// <summary>
        /// Runs on hooksRunner. WMPCntrl is assigned before ShowDialog, which blocks this thread
        /// while the form is open, so CheckWMP can see the reference during that time.
        /// </summary>
        [STAThread]
        public void StartNewStaThread()
        {
            WMPCntrl = new WMPGhost();
            WMPCntrl.ShowDialog();
        }

        /// <summary>
        /// Finds the player by window class and title. The first time it finds the window after the
        /// flag was cleared, it starts the monitor timer at 3000 ms as a side effect.
        /// </summary>
        public bool IsWMPOpen()
        {
            bool wmpOpen = true;
            IntPtr wmpHwnd = (IntPtr)0;
            wmpHwnd = FindWindow("WMPlayerApp", "Windows Media Player");
            // FindWindow gives zero when no window matches, and IsWindow of zero is false.
            if (!IsWindow(wmpHwnd)) {
                wmpOpen = false;
            } else {
                // Only the change to open starts the timer, so repeated checks do not keep
                // resetting its interval.
                if (WMPOpenState == false) {
                    WMPOpenState = true;
                    if (WMPMonitorTimer == null) {
                        WMPMonitorTimer = new System.Windows.Forms.Timer();
                        WMPMonitorTimer.Interval = 3000;
                        WMPMonitorTimer.Tick += new EventHandler(WMPTimer_Tick);
                        WMPMonitorTimer.Start();
                    } else {
                        WMPMonitorTimer.Interval = 3000;
                        WMPMonitorTimer.Start();
                    }
                }
            }
            wmpHwnd = (IntPtr)0;
            return wmpOpen;
        }

        /// <summary>
        /// Launches wmplayer.exe from the install directory read from the registry, then waits up
        /// to 10 seconds for it to become idle for input. Returns false when the path is empty or
        /// the launch throws.
        /// </summary>
        public bool OpenWMP()
        {
            bool retVal = true;
            string appPath = GetApplicationPath();
            if (appPath.Length == 0) {
                retVal = false;
            } else {
                appPath += @"\wmplayer.exe";
                try {
                    WMPWindow = Process.Start(appPath);
                    WMPWindow.WaitForInputIdle(10000);
                } catch (Exception e) {
                    MessageBox.Show(e.Message);
                    retVal = false;
                }
            }
            // The monitor timer is created on the first launch and restarted on later ones.
            if (WMPWindow != null && WMPMonitorTimer == null) {
                WMPMonitorTimer = new System.Windows.Forms.Timer();
                // The first tick after a launch comes after 6000 ms; each tick then sets the
                // interval to 3000 ms.
                WMPMonitorTimer.Interval = 6000;
                WMPMonitorTimer.Tick += new EventHandler(WMPTimer_Tick);
                WMPMonitorTimer.Start();
            } else if (WMPMonitorTimer != null) {
                WMPMonitorTimer.Interval = 6000;
                WMPMonitorTimer.Start();                
            }
            return retVal;
        }

        /// <summary>
        /// Returns the player's install directory from HKLM, or an empty string when it cannot be
        /// read.
        /// </summary>
        public string GetApplicationPath()
        {
            string appPath = "";
            RegistryKey wmpKey = null;
            try {
                // OpenSubKey reads the key without write access to HKLM; a missing key or value
                // throws inside the try, so the caller gets an empty path and a message box.
                wmpKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MediaPlayer");
                appPath = wmpKey.GetValue("Installation Directory").ToString();
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            } finally {
                if (wmpKey != null) {
                    wmpKey.Close();
                }
            }
            return appPath;
        }

        /// <summary>
        /// Treats the player as installed when the MediaPlayer key exists under HKLM. The key is
        /// closed right away, and only whether a handle came back is used.
        /// </summary>
        private bool IsWMPInstalled()
        {
            bool retVal = false;
            RegistryKey wmpKey = null;
            try {
                wmpKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MediaPlayer");
            } catch (Exception) {
            } finally {
                if (wmpKey != null) {
                    wmpKey.Close();                    
                }
            }
            // The variable keeps its reference after Close, so this null test still tells whether
            // the key was found.
            if (wmpKey != null) {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Makes sure the player is running and a helper exists, and returns true only when
        /// WMPCntrl is set. A closed player is not relaunched for the kill command.
        /// </summary>
        private bool CheckWMP(uint NewCommand)
        {
            bool retVal = false;
            if ((IsWMPOpen() == false) && (NewCommand != (uint)VectirInterface.PluginJumpCommand.WMPKill)) {
                // A closed player makes any old helper useless, so the helper and its thread are
                // discarded before the relaunch.
                this.WMPCntrl = null;
                if (this.hooksRunner != null) {
                    this.hooksRunner.Abort();
                }
                this.hooksRunner = null;
                if (this.OpenWMP() == false) {
                    MessageBox.Show("Failed to open WMP!");
                }
            }
            // Checked again because OpenWMP may have failed or its window may not exist yet. This
            // call can also start the timer.
            if (IsWMPOpen()) {
                if (WMPCntrl == null) {
                    hooksRunner = new Thread(new ThreadStart(this.StartNewStaThread));
                    hooksRunner.SetApartmentState(ApartmentState.STA);
                    hooksRunner.Start();
                    // The new thread sets WMPCntrl on its own. The 2000 ms pause gives it time,
                    // and if the field is still null afterwards, the check below returns false.
                    Thread.Sleep(2000);
                }
                if (WMPCntrl != null) {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Backs the dialog's delegate and never returns null. If the player or helper is
        /// unavailable, or the helper returns null, an empty array is returned.
        /// </summary>
        private string[] GetPlaylists()
        {
            string[] playListNames = null;
            if (CheckWMP((uint)VectirInterface.PluginJumpCommand.WMPGetPlaylists)) {
                playListNames = WMPCntrl.GetPlaylists();
            }
            if (playListNames == null) {
                playListNames = new string[0];
            }
            return playListNames;
        }

        private void WMPTimer_Tick(object sender, EventArgs e)
        {
            // Whatever interval a launch set, polling continues every 3000 ms from here.
            this.WMPMonitorTimer.Interval = 3000;
            IntPtr wmpHwnd = FindWindow("WMPlayerApp", "Windows Media Player");
            if (IsWindow(wmpHwnd)) {
                // The timer is paused while a found window is handled and restarted afterwards,
                // whether or not the player was closed.
                this.WMPMonitorTimer.Stop();
                // A window that exists but is hidden is handled like the kill command: the player
                // is ended and the helper and its thread are dropped.
                if (!IsWindowVisible(wmpHwnd)) {
                    if (WMPWindow != null && !WMPWindow.HasExited) {
                        WMPWindow.Kill();
                    } else {
                        if (WMPCntrl != null) {
                            WMPCntrl.RunCommand((int)VectirInterface.JumpControlCommands.WMPKill);
                        }
                    }
                    WMPCntrl = null;
                    if (hooksRunner != null) {
                        hooksRunner.Abort();
                    }
                    hooksRunner = null;
                }
                this.WMPMonitorTimer.Start();
            } else {
                // The window is gone, so the flag is cleared and the next IsWMPOpen that finds the
                // player will start polling again. Polling stops here, and the interval is set
                // back to 6000 ms.
                this.WMPOpenState = false;
                this.WMPMonitorTimer.Stop();
                this.WMPMonitorTimer.Interval = 6000;
            }
        }
    }
}
