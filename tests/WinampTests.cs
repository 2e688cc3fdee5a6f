using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    // Against the Winamp stand-in program (winamp.exe, built beside the tests), its stderr read back.
    public class WinampTests : IDisposable
    {
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindowA(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessageA(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly List<string> Lines = new List<string>();
        readonly irSWinampInterface Plugin = new irSWinampInterface();
        Process Player;

        public WinampTests()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(Path.Combine(Folder, "b.m3u"), new[] { "#EXTM3U", "b1.mp3", "b2.mp3" });
            File.WriteAllLines(Path.Combine(Folder, "A.pls"), new[] { "[playlist]", "File1=a1.mp3" });
            File.WriteAllText(Path.Combine(Folder, "c.txt"), "");
            List<string> tracks = new List<string>();
            for (int i = 1; i <= 15; i++)
                tracks.Add("t" + i + ".mp3");
            File.WriteAllLines(Path.Combine(Folder, "long.m3u"), tracks);
            Settings("PresetVolume1", 50);
            Settings("PresetVolume2", 100);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Winamp"))
                key.SetValue("", Dir.TrimEnd('/'));
            Plugin.InitPlugin();
        }

        public void Dispose()
        {
            IntPtr hwnd;
            while ((hwnd = FindWindowA("Winamp v1.x", null)) != IntPtr.Zero)
            {
                SendMessageA(hwnd, 0x0111, (UIntPtr)40001, IntPtr.Zero);
                Thread.Sleep(300);
            }
            if (Player != null && !Player.WaitForExit(5000))
                Player.Kill();
            Directory.Delete(Folder, true);
        }

        // Sets a value of the plug-in's settings and returns what is stored.
        static object Settings(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Application\WinampPlugin"))
            {
                if (value != null)
                    key.SetValue(name, value);
                return key.GetValue(name);
            }
        }

        // Starts the stand-in, with a playlist of the folder if given.
        void Start(string playlist)
        {
            Player = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "winamp.exe") + "\" " + (playlist == null ? "" : "\"" + Path.Combine(Folder, playlist) + "\""))
                { UseShellExecute = false, RedirectStandardError = true });
            Player.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (Lines) Lines.Add(e.Data.Replace("winamp: ", "")); };
            Player.BeginErrorReadLine();
            WaitFor(playlist == null ? "started" : "playing");
        }

        // Waits for a line starting with text, then forgets the lines so far.
        void WaitFor(string text)
        {
            for (int i = 0; i < 100 && !Seen(text); i++)
                Thread.Sleep(100);
            lock (Lines)
            {
                Assert.True(Seen(text), text + " not in:\n" + string.Join("\n", Lines));
                Lines.Clear();
            }
        }

        bool Seen(string text)
        {
            lock (Lines)
                return Lines.Exists(l => l.StartsWith(text));
        }

        // Runs the commands, closes the stand-in (q) and returns what it printed.
        List<string> Run(string commands)
        {
            foreach (char c in commands + "q")
                Plugin.RunPluginCmnd(c);
            Assert.True(Player.WaitForExit(5000));
            Player.WaitForExit();
            return Lines;
        }

        [Fact]
        public void SetupSelectsCommandsAndKeepsThePlaylistFolder()
        {
            using (RecordingHost host = new RecordingHost())
            {
                string shown = null;
                DialogDriver.Run(Plugin.ShowPluginDialog, form =>
                {
                    foreach (Button button in DialogDriver.Find<TabPage>(form, "tabGeneral").Controls.OfType<Button>().OrderBy(b => b.TabIndex))
                        DialogDriver.Click(form, button.Name);
                    foreach (string name in new[] { "btnNextPlaylist", "btnPrevPlaylist", "btnPlaylist" })
                        DialogDriver.Click(form, name);
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += delegate
                    {
                        foreach (Form browser in Application.OpenForms)
                        {
                            if (browser != form && browser.Visible)
                            {
                                timer.Stop();
                                // The browser form's owner is the FolderBrowserDialog: the folder is chosen there.
                                FolderBrowserDialog owner = (FolderBrowserDialog)browser.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(browser);
                                owner.SelectedPath = Folder;
                                foreach (Control c in browser.Controls)
                                    if (c is Button && c.Text == "OK")
                                        ((Button)c).PerformClick();
                                return;
                            }
                        }
                    };
                    timer.Start();
                    DialogDriver.Click(form, "btnPlaylistFolder");
                    shown = DialogDriver.Find<Label>(form, "lblPlaylistPath").Text;
                    DialogDriver.Click(form, "btnOk");
                });
                Assert.Equal("abcdefghijklmnopqrs".Select(c => (long)c).Concat(new long[] { 116, 109 }), host.Codes);
                Assert.Equal("Path: " + Folder, shown);
                Assert.Equal(Folder, Settings("PlaylistFolder", null));
                Assert.Equal(0, DialogDriver.Run(Plugin.ShowPluginDialog, form => DialogDriver.Click(form, "btnCancel")));
                Assert.Equal(111, host.Codes[host.Codes.Count - 1]);
            }
        }

        [Fact]
        public void PlayerCommandsActOnTheRunningWinamp()
        {
            Start("long.m3u");
            Assert.Equal(new[] { "paused", "stopped", "playing long.m3u track 2/15 t2.mp3", "playing long.m3u track 1/15 t1.mp3",
                "position 11", "playing long.m3u track 11/15 t11.mp3", "position 1", "playing long.m3u track 1/15 t1.mp3",
                "volume 203", "volume 200", "volume 127", "volume 255", "repeat on", "shuffle on", "volume 0", "visuals on",
                "user32: window 'Winamp v1.x' minimised", "full screen on", "closed" }, Run("abcdefghijklmnop"));
        }

        [Fact]
        public void PlayPauseFollowsThePlayingStateAndMuteRestoresTheVolume()
        {
            Start("b.m3u");
            // A preset volume that was never stored sets its default, 50 %.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Application\WinampPlugin"))
                key.DeleteValue("PresetVolume1");
            Assert.Equal(new[] { "stopped", "playing b.m3u track 1/2 b1.mp3", "paused", "resumed", "volume 0", "volume 200",
                "user32: window 'Winamp v1.x' minimised", "user32: window 'Winamp v1.x' shown", "volume 127", "closed" }, Run("baaammooi"));
        }

        [Fact]
        public void PlaylistsStartWinampOrHandItToTheRunningOne()
        {
            Settings("PlaylistFolder", Folder);
            Plugin.RunExtPluginCmnd(116, "2");
            for (int i = 0; i < 100 && FindWindowA("Winamp v1.x", null) == IntPtr.Zero; i++)
                Thread.Sleep(100);
            IntPtr hwnd = FindWindowA("Winamp v1.x", null);
            Assert.Equal((IntPtr)2, SendMessageA(hwnd, 0x0400, UIntPtr.Zero, (IntPtr)124));
            SendMessageA(hwnd, 0x0111, (UIntPtr)40001, IntPtr.Zero);
            for (int i = 0; i < 100 && FindWindowA("Winamp v1.x", null) != IntPtr.Zero; i++)
                Thread.Sleep(100);
            Start(null);
            Plugin.RunPluginCmnd('r');
            WaitFor("playing long.m3u");
            Plugin.RunPluginCmnd('r');
            WaitFor("playing A.pls");
            Plugin.RunPluginCmnd('s');
            WaitFor("playing long.m3u");
            Plugin.RunPluginCmnd('s');
            WaitFor("playing b.m3u");
            Plugin.RunExtPluginCmnd(116, "4");
            Plugin.RunExtPluginCmnd(116, "x");
            Assert.Equal(new[] { "closed" }, Run(""));
        }

        [Fact]
        public void NothingHappensWithoutWinamp()
        {
            for (char c = 'a'; c <= 'q'; c++)
                Assert.Equal(0, Plugin.RunPluginCmnd(c));
            Assert.Equal(IntPtr.Zero, FindWindowA("Winamp v1.x", null));
        }
    }
}
