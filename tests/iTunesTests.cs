using System;
using System.Collections;
using System.IO;
using iTunesLib;
using irSiTunes;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class iTunesTests
    {
        const string RegKey = @"Software\Vectir\Plugins\Application\iTunesPlugin";

        /// <summary>Two playlists (Chill: a, b; Rock: c) and presets 20 and 80; iTunes running.</summary>
        static irSiTunesInterface Start()
        {
            string dir = Path.Combine(Path.GetTempPath(), "itunes-tests-" + Environment.UserName);
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "Rock.m3u"), new[] { "#EXTM3U", "c.mp3" });
            File.WriteAllLines(Path.Combine(dir, "Chill.m3u"), new[] { "a.mp3", "b.mp3" });
            Environment.SetEnvironmentVariable("ITUNES_STUB_PLAYLISTS", dir);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegKey))
            {
                key.SetValue("PresetVolume1", 20);
                key.SetValue("PresetVolume2", 80);
            }
            return new irSiTunesInterface();
        }

        /// <summary>What iTunes printed while act ran, one change a line.</summary>
        static string[] Printed(Action act)
        {
            StringWriter err = new StringWriter();
            TextWriter old = Console.Error;
            Console.SetError(err);
            try
            {
                act();
            }
            finally
            {
                Console.SetError(old);
            }
            return err.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void DialogSendsCodesInTabOrderThenOk()
        {
            irSiTunesInterface plugin = Start();
            using (RecordingHost host = new RecordingHost())
            {
                ArrayList names = null;
                int result = DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    names = ((irSiTunesDialog)form).PlaylistText;
                    foreach (string button in new[] { "btnPlayPause", "btnStop", "btnNextTrack", "btnBackTrack",
                        "btnToggleRepeat", "btnToggleShuffle", "bntVolumeUp", "btnVolumeDown", "btnPresetVolume1",
                        "btnITunesPresetVolume2", "btnMute", "btnToggleVisuals", "btnWinMinMax", "btnCloseITunes",
                        "btnPrevPlaylist", "btnNextPlaylist", "btnPlaylist", "btnOk" })
                        DialogDriver.Click(form, button);
                });
                Assert.Equal(109, result);
                Assert.Equal(new[] { "Chill", "Rock" }, names.ToArray());
                // a-p, z (122, Load Playlist), then 109 (Ok) = m.
                Assert.Equal("abcdefghijklmnopzm", new string(host.Codes.ConvertAll(c => (char)c).ToArray()));
            }
        }

        [Fact]
        public void CancelSends111()
        {
            irSiTunesInterface plugin = Start();
            using (RecordingHost host = new RecordingHost())
            {
                int result = DialogDriver.Run(plugin.ShowPluginDialog, form => DialogDriver.Click(form, "btnCancel"));
                Assert.Equal(111, result);
                Assert.Equal(new long[] { 111 }, host.Codes);
            }
        }

        [Fact]
        public void CommandsDriveITunes()
        {
            irSiTunesInterface plugin = Start();
            plugin.RunExtPluginCmnd('z', "0");
            iTunesApp app = new iTunesApp();
            app.SoundVolume = 50;
            app.Mute = false;
            app.VisualsEnabled = false;
            app.BrowserWindow.Minimized = false;
            app.CurrentPlaylist.Shuffle = false;
            app.CurrentPlaylist.SongRepeat = ITPlaylistRepeatMode.ITPlaylistRepeatModeOff;
            string[] printed = Printed(() =>
            {
                foreach (char code in "abcdefghijklmn")
                    plugin.RunPluginCmnd(code);
            });
            Assert.Equal(new[] { "iTunes: paused", "iTunes: stopped", "iTunes: at Chill track 2 of 2: b.mp3",
                "iTunes: at Chill track 1 of 2: a.mp3", "iTunes: repeat one in Chill", "iTunes: shuffle on in Chill",
                "iTunes: volume 60", "iTunes: volume 50", "iTunes: volume 20", "iTunes: volume 80", "iTunes: muted",
                "iTunes: visuals on", "iTunes: window minimised", "iTunes: quit" }, printed);
        }

        [Fact]
        public void PlaylistsLoadByNumberAndWrap()
        {
            irSiTunesInterface plugin = Start();
            Assert.Equal(new[] { "iTunes: playing Rock track 1 of 1: c.mp3" }, Printed(() => plugin.RunExtPluginCmnd(122, "1")));
            plugin.RunPluginCmnd('p');
            Assert.Equal("Chill", new iTunesApp().CurrentPlaylist.Name);
            plugin.RunPluginCmnd('o');
            Assert.Equal("Rock", new iTunesApp().CurrentPlaylist.Name);
        }

        [Fact]
        public void VolumeStaysWithin0To100()
        {
            irSiTunesInterface plugin = Start();
            iTunesApp app = new iTunesApp();
            app.SoundVolume = 95;
            plugin.RunPluginCmnd('g');
            plugin.RunPluginCmnd('g');
            Assert.Equal(100, app.SoundVolume);
            app.SoundVolume = 5;
            plugin.RunPluginCmnd('h');
            Assert.Equal(0, app.SoundVolume);
        }

        [Fact]
        public void RepeatCyclesOffOneAll()
        {
            irSiTunesInterface plugin = Start();
            // No playlists, so none is current: repeat and shuffle do nothing.
            Environment.SetEnvironmentVariable("ITUNES_STUB_PLAYLISTS", null);
            Assert.Equal(0, plugin.RunPluginCmnd('e') + plugin.RunPluginCmnd('f'));
            plugin = Start();
            plugin.RunExtPluginCmnd('z', "0");
            IITPlaylist playlist = new iTunesApp().CurrentPlaylist;
            playlist.SongRepeat = ITPlaylistRepeatMode.ITPlaylistRepeatModeOff;
            plugin.RunPluginCmnd('e');
            Assert.Equal(ITPlaylistRepeatMode.ITPlaylistRepeatModeOne, playlist.SongRepeat);
            plugin.RunPluginCmnd('e');
            Assert.Equal(ITPlaylistRepeatMode.ITPlaylistRepeatModeAll, playlist.SongRepeat);
            plugin.RunPluginCmnd('e');
            Assert.Equal(ITPlaylistRepeatMode.ITPlaylistRepeatModeOff, playlist.SongRepeat);
        }

        [Fact]
        public void InitPluginWritesMissingPresetsOnly()
        {
            irSiTunesInterface plugin = Start();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegKey))
                key.DeleteValue("PresetVolume2");
            plugin.InitPlugin();
            Assert.Equal(20, plugin.GetPresetVolume(1));
            Assert.Equal(75, plugin.GetPresetVolume(2));
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegKey))
                key.DeleteValue("PresetVolume1");
            plugin.InitPlugin();
            plugin.RunPluginCmnd('i');
            Assert.Equal(25, new iTunesApp().SoundVolume);
        }
    }
}
