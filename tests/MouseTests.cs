using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class MouseTests
    {
        [DllImport("user32.dll")]
        private static extern int GetMouseEventCount();
        [DllImport("user32.dll")]
        private static extern int GetMouseEvent(int index, out uint flags, out int x, out int y);

        /// <summary>
        /// Application.DoEvents lets WinForms timers on this thread fire while the test waits. The
        /// 5 ms sleep keeps the loop from spinning.
        /// </summary>
        private static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        private static void SetAccel(int value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Vectir\\Plugins\\System\\MousePlugin"))
                key.SetValue("CursorAcceleration", value);
        }

        /// <summary>Sends code every 100 ms, times times, then waits until the movement has ended.</summary>
        private static Point Hold(MousePlgn plugin, uint code, int times, Point start)
        {
            Cursor.Position = start;
            for (int i = 0; i < times; i++)
            {
                plugin.RunPluginCmnd(code);
                Assert.NotNull(plugin.PointerTmr);
                Pump(100);
            }
            Pump(600);
            Assert.Null(plugin.PointerTmr);
            return Cursor.Position;
        }

        /// <summary>The mouse events recorded since count, as "flags@x,y".</summary>
        private static string[] EventsSince(int count)
        {
            // count is taken from GetMouseEventCount before the action, so this reads only indices
            // count and later.
            string[] events = new string[GetMouseEventCount() - count];
            for (int i = 0; i < events.Length; i++)
            {
                GetMouseEvent(count + i, out uint flags, out int x, out int y);
                events[i] = flags + "@" + x + "," + y;
            }
            return events;
        }

        [Fact]
        public void DialogSendsEachCommandCodeThenOk()
        {
            using (RecordingHost host = new RecordingHost())
            {
                MousePlgn plugin = new MousePlgn();
                Assert.NotNull(plugin.Icon);
                string[] buttons = { "btnMouseUp", "bntMouseDown", "btnMouseLeft", "btnMouseRight", "btnLeftClick",
                    "btnLeftDbleClick", "btnRightClick", "btnRightDbleClick", "btnMiddleClick", "btnMiddleDbleClick" };
                int result = DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    foreach (string name in buttons)
                        DialogDriver.Click(form, name);
                    Assert.True(form.Visible);
                    DialogDriver.Click(form, "btnOk");
                });
                // OK's code 0x6D is the same as btnRightDbleClick's, so the result alone cannot
                // tell them apart. The expected sequence below checks the order of the codes
                // instead.
                Assert.Equal(0x6D, result);
                Assert.Equal(new long[] { 0x66, 0x67, 0x68, 0x69, 0x6A, 0x6B, 0x6C, 0x6D, 0x6E, 0x6F, 0x6D }, host.Codes);
            }
        }

        [Fact]
        public void CancelSends0x6F()
        {
            using (RecordingHost host = new RecordingHost())
            {
                int result = DialogDriver.Run(new MousePlgn().ShowPluginDialog, form => DialogDriver.Click(form, "btnCancel"));
                Assert.Equal(0x6F, result);
                Assert.Equal(new long[] { 0x6F }, host.Codes);
            }
        }

        [Fact]
        public void HeldMoveStopsAfterReleaseAndStaysOnScreen()
        {
            // Acceleration is read from HKCU before the plug-in is created.
            SetAccel(100);
            Rectangle screen = SystemInformation.VirtualScreen;
            // The cursor starts 150 px from the right edge and is pushed right five times. It must
            // stop at Right - 1, the last column on screen, and not drift during the following 200
            // ms.
            Point end = Hold(new MousePlgn(), 0x69, 5, new Point(screen.Right - 150, 300));
            Assert.Equal(new Point(screen.Right - 1, 300), end);
            Pump(200);
            Assert.Equal(end, Cursor.Position);
        }

        [Fact]
        public void EachCodeMovesItsWay()
        {
            SetAccel(0);
            MousePlgn plugin = new MousePlgn();
            Point start = new Point(400, 300);
            Assert.True(Hold(plugin, 0x66, 1, start).Y < 300);
            Assert.True(Hold(plugin, 0x67, 1, start).Y > 300);
            Assert.True(Hold(plugin, 0x68, 1, start).X < 400);
            Assert.True(Hold(plugin, 0x69, 1, start).X > 400);
        }

        [Fact]
        public void FreshMovementRereadsAccelerationAndGoesFartherWithIt()
        {
            // The plug-in is created before either setting is written. So the test expects the
            // acceleration to be reread when each movement starts, not when the plug-in is
            // constructed.
            MousePlgn plugin = new MousePlgn();
            SetAccel(0);
            int off = Hold(plugin, 0x67, 5, new Point(100, 50)).Y - 50;
            SetAccel(100);
            int on = Hold(plugin, 0x67, 5, new Point(100, 50)).Y - 50;
            Assert.InRange(off, 10, 40);
            Assert.True(on > 3 * off, "with acceleration " + on + ", without " + off);
        }

        [Fact]
        public void LeftDoubleClickPressesAndReleasesTwiceAtThePointer()
        {
            Cursor.Position = new Point(120, 80);
            int count = GetMouseEventCount();
            new MousePlgn().RunPluginCmnd(0x6B);
            // The flags are the Win32 MOUSEEVENTF values: 2 = left down and 4 = left up.
            Assert.Equal(new[] { "2@120,80", "4@120,80", "2@120,80", "4@120,80" }, EventsSince(count));
        }

        [Fact]
        public void ClickInsideHoldoutIsDropped()
        {
            MousePlgn plugin = new MousePlgn();
            Cursor.Position = new Point(60, 70);
            int count = GetMouseEventCount();
            // 0x6C gives right down/up (8, 16). The 0x6A sent right after it must give nothing.
            // After 450 ms, 0x6E must give middle down/up (32, 64).
            plugin.RunPluginCmnd(0x6C);
            plugin.RunPluginCmnd(0x6A);
            Pump(450);
            plugin.RunPluginCmnd(0x6E);
            Assert.Equal(new[] { "8@60,70", "16@60,70", "32@60,70", "64@60,70" }, EventsSince(count));
        }
    }
}
