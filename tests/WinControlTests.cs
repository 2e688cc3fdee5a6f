using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using irSWinControl;
using Xunit;

namespace Tests
{
    public class WinControlTests
    {
        [DllImport("user32.dll")]
        private static extern IntPtr AllocLowMemory(UIntPtr size);
        [DllImport("user32.dll")]
        private static extern int GetExitWindowsCount();
        [DllImport("user32.dll")]
        private static extern uint GetLastExitWindowsFlags();
        [DllImport("user32.dll")]
        private static extern int GetMouseEventCount();
        [DllImport("user32.dll")]
        private static extern bool SystemParametersInfoA(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni);
        [DllImport("powrprof.dll")]
        private static extern int GetSuspendStateCount();

        private static IntPtr FontName;

        // A host answering the OSD settings: text 130/140/150, back 160/170/180, 14 pt, screen 0, "Arial".
        private static RecordingHost OsdHost()
        {
            if (FontName == IntPtr.Zero)
            {
                byte[] name = Encoding.ASCII.GetBytes("Arial\0");
                FontName = AllocLowMemory((UIntPtr)name.Length);
                Marshal.Copy(name, 0, FontName, name.Length);
            }
            RecordingHost host = new RecordingHost();
            host.Answer = (w, l) => w == 121 ? (int)FontName.ToInt64() : w == 120 ? 0 : w == 119 ? 14 : (int)(w - 100) * 10;
            return host;
        }

        // Runs code as the host does: once, then `more` times from the OSD dialog's modal loop.
        // Returns the dialog and, in texts, its count text before each further command.
        private static ShutdownDialog Press(irSWinCntrl plugin, uint code, int more, List<string> texts)
        {
            ShutdownDialog dialog = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                dialog = plugin.ShutdownDlg;
                if (more-- <= 0)
                {
                    timer.Stop();
                    return;
                }
                texts.Add(dialog.lblShutdownTxt.Text);
                plugin.RunPluginCmnd(code);
            };
            timer.Start();
            plugin.RunPluginCmnd(code);
            timer.Dispose();
            return dialog;
        }

        private static int ScreenSaverRunning()
        {
            int running = 0;
            SystemParametersInfoA(0x72, 0, ref running, 0);
            return running;
        }

        [Fact]
        public void SetupDialogSendsCommandCodesOkAndCancel()
        {
            using (RecordingHost host = new RecordingHost())
            {
                irSWinCntrl plugin = new irSWinCntrl();
                Assert.NotNull(plugin.Icon);
                int result = DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    foreach (string name in new[] { "btnShutdown", "btnSleepWake", "btnLogOff", "bntScreenSav", "btnOk" })
                        DialogDriver.Click(form, name);
                });
                Assert.Equal(109, result);
                Assert.Equal(111, DialogDriver.Run(plugin.ShowPluginDialog, form => DialogDriver.Click(form, "btnCancel")));
                Assert.Equal(new long[] { 'a', 'b', 'c', 'd', 109, 111 }, host.Codes);
            }
        }

        [Fact]
        public void ShutdownRunsAfterTwoMoreCommands()
        {
            using (RecordingHost host = OsdHost())
            {
                irSWinCntrl plugin = new irSWinCntrl();
                List<string> texts = new List<string>();
                int before = GetExitWindowsCount();
                ShutdownDialog dialog = Press(plugin, 'a', 2, texts);
                Assert.Equal(new[] { "Send command 2 more times to shutdown PC...", "Send command 1 more time to shutdown PC..." }, texts);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(before + 1, GetExitWindowsCount());
                Assert.Equal(1u, GetLastExitWindowsFlags());
            }
        }

        [Fact]
        public void ScreenSaverTogglesOnThenOff()
        {
            irSWinCntrl plugin = new irSWinCntrl();
            int mouse = GetMouseEventCount();
            plugin.RunPluginCmnd('d');
            Assert.Equal(1, ScreenSaverRunning());
            Assert.Equal(mouse, GetMouseEventCount());
            plugin.RunPluginCmnd('d');
            Assert.Equal(0, ScreenSaverRunning());
            Assert.Equal(mouse + 1, GetMouseEventCount());
        }

        [Fact]
        public void OsdTakesHostSettingsAndTimeoutCancelsWithoutActing()
        {
            using (RecordingHost host = OsdHost())
            {
                irSWinCntrl plugin = new irSWinCntrl();
                int exits = GetExitWindowsCount();
                ShutdownDialog dialog = Press(plugin, 'c', 1, new List<string>());
                Assert.Equal(Color.FromArgb(130, 140, 150), dialog.lblShutdownTxt.ForeColor);
                Assert.Equal(Color.FromArgb(160, 170, 180), dialog.BackColor);
                Assert.Equal(14f, dialog.lblShutdownTxt.Font.SizeInPoints);
                Assert.Equal("Arial", dialog.lblShutdownTxt.Font.OriginalFontName);
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
                Assert.Equal("Timeout in 1s", dialog.lblCloseTxt.Text);
                Assert.Null(plugin.ShutdownDlg);
                Assert.Equal(2, plugin.LogOffCntr);
                Assert.Equal(exits, GetExitWindowsCount());

                // Closing the OSD before its timeout ends the countdown.
                ShutdownDialog closed = null;
                DialogDriver.Run(() => plugin.RunPluginCmnd('c'), form => { closed = (ShutdownDialog)form; form.Close(); });
                int left = closed.TimeoutCntr;
                for (int i = 0; i < 15; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Equal(left, closed.TimeoutCntr);
            }
        }

        [Fact]
        public void LogOffAndStandbyRunTheirActions()
        {
            using (RecordingHost host = OsdHost())
            {
                irSWinCntrl plugin = new irSWinCntrl();
                int exits = GetExitWindowsCount();
                Press(plugin, 'c', 2, new List<string>());
                Assert.Equal(exits + 1, GetExitWindowsCount());
                Assert.Equal(0u, GetLastExitWindowsFlags());

                // After an action the next command starts a new confirmation.
                int suspends = GetSuspendStateCount();
                List<string> texts = new List<string>();
                Press(plugin, 'b', 2, texts);
                Assert.Equal("Send command 2 more times to standby PC...", texts[0]);
                Assert.Equal(suspends + 1, GetSuspendStateCount());
            }
        }
    }
}
