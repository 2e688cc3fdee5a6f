using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using USBUIRTplugin;
using Xunit;

namespace Tests
{
    public class USBUIRTTests
    {
        [DllImport("uuirtdrv.dll")]
        static extern int UUIRTStubReceive(string code);
        [DllImport("uuirtdrv.dll")]
        static extern int UUIRTStubLearn(string code);
        [DllImport("uuirtdrv.dll")]
        static extern int UUIRTStubLearning();
        [DllImport("uuirtdrv.dll")]
        static extern uint UUIRTStubGetConfig();
        [DllImport("uuirtdrv.dll")]
        static extern int UUIRTStubGetLastTransmit(StringBuilder code, int size, out int repeatCount);

        const string Code = "0000 006D 0000 0002 0060 0018";

        static USBUIRTInterface Start()
        {
            USBUIRTInterface plugin = new USBUIRTInterface();
            plugin.InitPlugin();
            plugin.EnablePlugin();
            return plugin;
        }

        /// <summary>
        /// CreateSubKey opens the key, creating it if needed. A value that is absent gives null,
        /// and the cast then throws.
        /// </summary>
        static int Saved(string name)
        {
            return (int)Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Hardware\USBUIRT").GetValue(name);
        }

        static void WaitFor(Func<bool> done)
        {
            // Waits up to 500 × 10 ms = 5 s, then checks once more so a timeout fails the
            // assertion.
            for (int i = 0; i < 500 && !done(); i++)
                Thread.Sleep(10);
            Assert.True(done());
        }

        [Fact]
        public void StartAppliesSavedLedsReportsOnlyWhileEnabledAndCloseReleases()
        {
            using (RecordingHost host = new RecordingHost())
            {
                USBUIRTInterface plugin = Start();
                // Config bit 0 is the receive LED and bit 1 the transmit LED, as saved under
                // RxBlink and TxBlink.
                Assert.Equal((uint)(Saved("RxBlink") | Saved("TxBlink") << 1), UUIRTStubGetConfig());
                plugin.DisablePlugin();
                // UUIRTStubReceive returns how many listeners the code reached. A disabled plug-in
                // still counts, but it must not notify the host. ClosePlugin must remove it,
                // lowering the count by one.
                int reached = UUIRTStubReceive(Code);
                Assert.Empty(host.Codes);
                plugin.ClosePlugin();
                Assert.Equal(reached - 1, UUIRTStubReceive(Code));
            }
        }

        [Fact]
        public void ReceivedCodeShowsInDialogAndReachesHost()
        {
            using (RecordingHost host = new RecordingHost())
            {
                USBUIRTInterface plugin = Start();
                long lParam = 0;
                string read = null;
                host.Answer = (w, l) => { lParam = l; read = plugin.EventStr; return 2; };
                DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    UUIRTStubReceive(Code);
                    Application.DoEvents();
                    Assert.Contains(Code, DialogDriver.Find<TextBox>(form, "txtBxData").Text);
                    DialogDriver.Click(form, "btnCancel");
                });
                plugin.ClosePlugin();
                Assert.Equal(new long[] { 112 }, host.Codes);
                // The plug-in's lParam on message 112 is 2002. The Tira plug-in's is 2001.
                Assert.Equal(2002, lParam);
                Assert.Equal(Code, read);
            }
        }

        [Fact]
        public void CaptureLearnsCodeForHostAndCaptureOffAbortsLearning()
        {
            using (RecordingHost host = new RecordingHost())
            {
                USBUIRTInterface plugin = Start();
                int type = 0;
                byte[] data = null;
                host.Answer = (w, l) => { type = plugin.InputDataType; data = plugin.InputData; return 2; };
                DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    CheckBox capture = DialogDriver.Find<CheckBox>(form, "checkBoxCaptureMode");
                    capture.Checked = true;
                    // UUIRTStubLearn returns 1 only while a learn is pending, so this waits until
                    // capture mode has started one.
                    WaitFor(() => UUIRTStubLearn(Code) == 1);
                    WaitFor(() => data != null);
                    // After the first code is delivered, a new learn must be pending again.
                    // Turning capture off must abort it and reset InputDataType to 0.
                    WaitFor(() => UUIRTStubLearning() == 1);
                    capture.Checked = false;
                    Assert.Equal(0, UUIRTStubLearning());
                    DialogDriver.Click(form, "btnCancel");
                });
                plugin.ClosePlugin();
                Assert.Equal(1, type);
                Assert.Equal(Code, Encoding.ASCII.GetString(data));
                Assert.Equal(0, plugin.InputDataType);
            }
        }

        [Fact]
        public void SendDataTransmitsWithSavedRepeatCount()
        {
            USBUIRTInterface plugin = Start();
            StringBuilder sent = new StringBuilder(256);
            int repeat;
            int before = UUIRTStubGetLastTransmit(sent, sent.Capacity, out repeat);
            plugin.SendData(Encoding.ASCII.GetBytes(Code), Code.Length);
            plugin.ClosePlugin();
            Assert.Equal(before + 1, UUIRTStubGetLastTransmit(sent, sent.Capacity, out repeat));
            Assert.Equal(Code, sent.ToString());
            Assert.Equal(Saved("TxCount"), repeat);
        }

        [Fact]
        public void SetupShowsDeviceAndApplyWritesBothLedsAndSaves()
        {
            USBUIRTInterface plugin = Start();
            // XOR with 3 flips both LED bits, so Apply has to change both. count is always in
            // 1..20 and differs from the saved value when that lies in 1..20, e.g. a saved 20
            // gives 1.
            uint config = UUIRTStubGetConfig() ^ 3;
            int count = Saved("TxCount") % 20 + 1;
            DialogDriver.Run(plugin.ShowPluginDialog, form =>
            {
                Assert.Equal("Online", DialogDriver.Find<Label>(form, "lblConState").Text);
                Assert.Equal("Enabled", DialogDriver.Find<Label>(form, "lblOpState").Text);
                Assert.Equal("1.3 2.6 14/09/05", DialogDriver.Find<Label>(form, "lblFWProtResult").Text + " " +
                    DialogDriver.Find<Label>(form, "lblFWVersResult").Text + " " + DialogDriver.Find<Label>(form, "lblFWDateResult").Text);
                DialogDriver.Find<CheckBox>(form, "chkBxBlinkOnRx").Checked = (config & 1) != 0;
                DialogDriver.Find<CheckBox>(form, "chkBxBlinkOnTx").Checked = (config & 2) != 0;
                DialogDriver.Find<NumericUpDown>(form, "numUpDownRepeatCnt").Value = count;
                DialogDriver.Click(form, "btnApply");
                DialogDriver.Click(form, "btnCancel");
            });
            Assert.Equal(config, UUIRTStubGetConfig());
            Assert.Equal((uint)(Saved("RxBlink") | Saved("TxBlink") << 1), config);
            Assert.Equal(count, Saved("TxCount"));
            // Reopening the dialog must show the saved transmit LED and repeat count.
            DialogDriver.Run(plugin.ShowPluginDialog, form =>
            {
                Assert.Equal((config & 2) != 0, DialogDriver.Find<CheckBox>(form, "chkBxBlinkOnTx").Checked);
                Assert.Equal(count, (int)DialogDriver.Find<NumericUpDown>(form, "numUpDownRepeatCnt").Value);
                DialogDriver.Click(form, "btnCancel");
            });
            plugin.ClosePlugin();
        }

        [Fact]
        public void NotPluggedInShowsOfflineAndSendsNothing()
        {
            using (RecordingHost host = new RecordingHost())
            {
                // The variable is set only around Start, so only the plug-in's opening of the
                // device sees it and later tests do not.
                Environment.SetEnvironmentVariable("UUIRT_STUB_UNPLUGGED", "1");
                USBUIRTInterface plugin = Start();
                Environment.SetEnvironmentVariable("UUIRT_STUB_UNPLUGGED", null);
                StringBuilder sent = new StringBuilder(256);
                int repeat;
                int before = UUIRTStubGetLastTransmit(sent, sent.Capacity, out repeat);
                DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    Assert.Equal("Offline", DialogDriver.Find<Label>(form, "lblConState").Text);
                    Assert.False(DialogDriver.Find<CheckBox>(form, "checkBoxCaptureMode").Enabled);
                    DialogDriver.Click(form, "btnCancel");
                });
                // With no device, SendData must transmit nothing. The transmit count is compared
                // with the one taken before.
                plugin.SendData(Encoding.ASCII.GetBytes(Code), Code.Length);
                plugin.ClosePlugin();
                Assert.Equal(before, UUIRTStubGetLastTransmit(sent, sent.Capacity, out repeat));
                Assert.Empty(host.Codes);
            }
        }
    }
}
