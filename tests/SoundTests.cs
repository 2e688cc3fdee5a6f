using System;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests
{
    public class SoundTests
    {
        [DllImport("winmm.dll")]
        private static extern uint auxGetVolume(uint uDeviceID, out uint pdwVolume);
        [DllImport("winmm.dll")]
        private static extern uint auxSetVolume(uint uDeviceID, uint dwVolume);
        [DllImport("winmm.dll")]
        private static extern uint waveOutGetVolume(IntPtr hwo, out uint pdwVolume);
        [DllImport("winmm.dll")]
        private static extern uint waveOutSetVolume(IntPtr hwo, uint dwVolume);

        /// <summary>
        /// Device 0's aux volume packs two 16-bit channel levels into one uint.
        /// </summary>
        private static uint Master()
        {
            uint v;
            auxGetVolume(0, out v);
            return v;
        }

        private static uint Wave()
        {
            uint v;
            waveOutGetVolume(IntPtr.Zero, out v);
            return v;
        }

        [Fact]
        public void DialogSendsCommandCodesThenOkOrCancel()
        {
            using (RecordingHost host = new RecordingHost())
            {
                SoundPlgn plugin = new SoundPlgn();
                int result = DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    foreach (string name in new[] { "btnMasterVolumeUp", "btnMasterVolumeDown", "btnMasterMute",
                        "btnWaveVolumeUp", "btnWaveVolumeDown", "btnWaveMute", "btnOk" })
                        DialogDriver.Click(form, name);
                });
                Assert.Equal(109, result);
                Assert.Equal(111, DialogDriver.Run(plugin.ShowPluginDialog, form => DialogDriver.Click(form, "btnCancel")));
                // The dialog buttons send 'a'..'f' (0x61..0x66) in order. Then OK returns 109 and
                // Cancel returns 111.
                Assert.Equal(new long[] { 'a', 'b', 'c', 'd', 'e', 'f', 109, 111 }, host.Codes);
            }
        }

        [Fact]
        public void MasterStepsMutesAndRestoresLeavingWave()
        {
            SoundPlgn plugin = new SoundPlgn();
            auxSetVolume(0, 0x56781234);
            uint wave = Wave();
            // A step up adds 0x1000 to each channel: 0x5678 becomes 0x6678 and 0x1234 becomes
            // 0x2234. Two steps down then give 0x4678 and 0x0234.
            plugin.RunPluginCmnd('a');
            Assert.Equal(0x66782234u, Master());
            plugin.RunPluginCmnd('b');
            plugin.RunPluginCmnd('b');
            Assert.Equal(0x46780234u, Master());
            plugin.RunPluginCmnd('c');
            Assert.Equal(0u, Master());
            // A second mute brings back the level from before the first mute, not a default.
            plugin.RunPluginCmnd('c');
            Assert.Equal(0x46780234u, Master());
            Assert.Equal(wave, Wave());
        }

        [Fact]
        public void WaveStepsMutesAndRestoresLeavingMaster()
        {
            SoundPlgn plugin = new SoundPlgn();
            waveOutSetVolume(IntPtr.Zero, 0x1234ABCD);
            uint master = Master();
            plugin.RunPluginCmnd('d');
            // Wave steps work the same way: 0x1234 becomes 0x2234 and 0xABCD becomes 0xBBCD. Two
            // steps down give 0x0234 and 0x9BCD.
            Assert.Equal(0x2234BBCDu, Wave());
            plugin.RunPluginCmnd('e');
            plugin.RunPluginCmnd('e');
            Assert.Equal(0x02349BCDu, Wave());
            plugin.RunPluginCmnd('f');
            Assert.Equal(0u, Wave());
            plugin.RunPluginCmnd('f');
            Assert.Equal(0x02349BCDu, Wave());
            Assert.Equal(master, Master());
        }

        [Fact]
        public void StepsClampAtBothEnds()
        {
            SoundPlgn plugin = new SoundPlgn();
            auxSetVolume(0, 0xFFF00008);
            // Steps clamp to each channel's range. Up: 0xFFF0 stops at 0xFFFF while 0x0008 becomes
            // 0x1008. Down: 0x0008 stops at 0 while 0xFFF0 becomes 0xEFF0.
            plugin.RunPluginCmnd('a');
            Assert.Equal(0xFFFF1008u, Master());
            auxSetVolume(0, 0xFFF00008);
            plugin.RunPluginCmnd('b');
            Assert.Equal(0xEFF00000u, Master());
        }
    }
}
