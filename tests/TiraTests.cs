using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TiraPlugin;
using Xunit;

namespace Tests
{
    public class TiraTests
    {
        const string Key = @"Software\Vectir\Plugins\Hardware\Tira";

        [DllImport("Tira2.dll")]
        static extern int tira_stub_event(string eventString);
        [DllImport("Tira2.dll")]
        static extern int tira_stub_capture(byte[] data, int size);
        [DllImport("Tira2.dll")]
        static extern int tira_stub_transmissions(byte[] buf, int max, out int size, out int repeat);
        [DllImport("Tira2.dll")]
        static extern int tira_stub_double_deletes();

        /// <summary>
        /// The port and repeat count are written before InitPlugin, so the plug-in starts with
        /// them.
        /// </summary>
        static TiraInterface Start(int port, int txCount)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
            {
                key.SetValue("CommPort", port);
                key.SetValue("TxCount", txCount);
            }
            TiraInterface plugin = new TiraInterface();
            plugin.InitPlugin();
            plugin.EnablePlugin();
            return plugin;
        }

        // The host's part: 112 with the plug-in's ID is answered 2 after reading the new input.
        static List<string> Answering(RecordingHost host, TiraInterface plugin)
        {
            List<string> got = new List<string>();
            host.Answer = (w, l) =>
            {
                if (w != 112 || l != 2001)
                    return 0;
                // BitConverter.ToString gives dash-separated hex, so the bytes { 1, 2, 171 } come
                // out as "01-02-AB".
                got.Add(plugin.InputDataType == 0 ? plugin.EventStr : BitConverter.ToString(plugin.InputData, 0, plugin.InputDataSize));
                return 2;
            };
            return got;
        }

        static void PumpUntil(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            bool ok;
            // Polls for up to 5 s, pumping messages so timers and UI callbacks on this thread can
            // run. The last result is asserted, so a timeout fails the test.
            while (!(ok = done()) && sw.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(ok, "timed out");
        }

        static string Text(Form form, string name)
        {
            return DialogDriver.Find<Control>(form, name).Text;
        }

        [Fact]
        public void StartWritesDefaultsAndConnectsOnPort2()
        {
            // The false argument means no exception if the key is already absent. The plug-in is
            // then expected to write 2 for both values itself.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            TiraInterface plugin = new TiraInterface();
            plugin.InitPlugin();
            plugin.EnablePlugin();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
            {
                Assert.Equal("2", key.GetValue("CommPort").ToString());
                Assert.Equal("2", key.GetValue("TxCount").ToString());
            }
            DialogDriver.Run(plugin.ShowPluginDialog, form =>
            {
                Assert.Equal("Online", Text(form, "lblConState"));
                Assert.Equal(2, DialogDriver.Find<NumericUpDown>(form, "numUpDownComPort").Value);
                DialogDriver.Click(form, "btnCancel");
            });
        }

        [Fact]
        public void EventReachesHostUntilDisabled()
        {
            using (RecordingHost host = new RecordingHost())
            {
                TiraInterface plugin = Start(2, 2);
                List<string> got = Answering(host, plugin);
                tira_stub_event("0A1B2C3D4E5F");
                plugin.DisablePlugin();
                // An event after DisablePlugin must not reach the host.
                tira_stub_event("FFFFFFFFFFFF");
                Assert.Equal(new[] { "0A1B2C3D4E5F" }, got);
            }
        }

        [Fact]
        public void CaptureReachesHostRearmsAndCaptureOffClearsDataType()
        {
            using (RecordingHost host = new RecordingHost())
            {
                TiraInterface plugin = Start(2, 2);
                List<string> got = Answering(host, plugin);
                DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    CheckBox capture = DialogDriver.Find<CheckBox>(form, "checkBoxCaptureMode");
                    capture.Checked = true;
                    // This event is sent while capture mode is on. Only the capture below may
                    // reach the host.
                    tira_stub_event("0A1B2C3D4E5F");
                    Assert.Equal(1, tira_stub_capture(new byte[] { 1, 2, 171 }, 3));
                    PumpUntil(() => got.Count > 0);
                    Assert.Equal(new[] { "01-02-AB" }, got);
                    Assert.Equal(1, plugin.InputDataType);
                    // The dialog shows captured bytes in decimal, run together: 1, 2, 171 becomes
                    // "12171".
                    Assert.EndsWith(" 12171\r\n", Text(form, "txtBxData"));
                    // The stub accepts a capture (returns 1) only once the plug-in has started a
                    // new one. So this waits until the plug-in has rearmed.
                    PumpUntil(() => tira_stub_capture(new byte[] { 9 }, 1) == 1);
                    capture.Checked = false;
                    Assert.Equal(0, plugin.InputDataType);
                    // Leaving capture mode right after a capture frees the driver's buffer once.
                    int doubleDeletes = tira_stub_double_deletes();
                    capture.Checked = true;
                    Assert.Equal(1, tira_stub_capture(new byte[] { 7 }, 1));
                    PumpUntil(() => got.Count > 1);
                    capture.Checked = false;
                    Assert.Equal(doubleDeletes, tira_stub_double_deletes());
                    DialogDriver.Click(form, "btnCancel");
                });
            }
        }

        [Fact]
        public void SendDataTransmitsWithRepeatCountAtMost512Bytes()
        {
            TiraInterface plugin = Start(2, 3);
            byte[] sent = new byte[1024];
            int size, repeat;
            int before = tira_stub_transmissions(sent, sent.Length, out size, out repeat);
            plugin.SendData(new byte[] { 5, 6, 7 }, 3);
            Assert.Equal(before + 1, tira_stub_transmissions(sent, sent.Length, out size, out repeat));
            Assert.Equal(new byte[] { 5, 6, 7 }, sent.Take(size).ToArray());
            Assert.Equal(3, repeat);
            // 600 bytes are offered, but only 512 may be transmitted.
            plugin.SendData(new byte[600], 600);
            tira_stub_transmissions(sent, sent.Length, out size, out repeat);
            Assert.Equal(512, size);
        }

        [Fact]
        public void SetupShowsPortWithoutReceiverOfflineThenSavesNewPortAndRepeat()
        {
            using (RecordingHost host = new RecordingHost())
            {
                // No receiver answers on port 5, so the dialog must open showing Offline. Apply
                // with port 2 must bring it Online.
                TiraInterface plugin = Start(5, 3);
                List<string> got = Answering(host, plugin);
                DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    Assert.Equal("Offline", Text(form, "lblConState"));
                    Assert.Equal(3, DialogDriver.Find<NumericUpDown>(form, "numUpDownRepeatCnt").Value);
                    Assert.True(DialogDriver.Find<RadioButton>(form, "radioBtnEnable").Checked);
                    DialogDriver.Find<NumericUpDown>(form, "numUpDownComPort").Value = 2;
                    DialogDriver.Find<NumericUpDown>(form, "numUpDownRepeatCnt").Value = 4;
                    DialogDriver.Click(form, "btnApply");
                    Assert.Equal("Online", Text(form, "lblConState"));
                    tira_stub_event("0A1B2C3D4E5F");
                    DialogDriver.Find<RadioButton>(form, "radioBtnDisable").Checked = true;
                    // After Disable, this event must reach neither the dialog nor the host. The
                    // dialog keeps only the first one.
                    tira_stub_event("FFFFFFFFFFFF");
                    Assert.Equal(" 0A1B2C3D4E5F", Text(form, "txtBxData"));
                    DialogDriver.Click(form, "btnOk");
                });
                Assert.Equal(new[] { "0A1B2C3D4E5F" }, got);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
                {
                    Assert.Equal("2", key.GetValue("CommPort").ToString());
                    Assert.Equal("4", key.GetValue("TxCount").ToString());
                }
            }
        }

        [Fact]
        public void UnreadEventHoldsBackTheNextOneWhichShowsInDialogOnly()
        {
            using (RecordingHost host = new RecordingHost())
            {
                TiraInterface plugin = Start(2, 2);
                // The host answers 112 but never reads EventStr. So the first event stays unread,
                // and the second is expected to show in the dialog only.
                host.Answer = (w, l) => w == 112 ? 2 : 0;
                DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    tira_stub_event("111111111111");
                    tira_stub_event("222222222222");
                    Assert.Equal(" 111111111111 222222222222", Text(form, "txtBxData"));
                    DialogDriver.Click(form, "btnCancel");
                });
                Assert.Equal(new long[] { 112 }, host.Codes);
                Assert.Equal("111111111111", plugin.EventStr);
                // The test expects a third event, after the dialog has closed, to be offered to
                // the host again.
                tira_stub_event("333333333333");
                Assert.Equal(new long[] { 112, 112 }, host.Codes);
            }
        }
    }
}
