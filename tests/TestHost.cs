// Test helpers: a recording host window registered with the user32 stand-in, and a driver that
// clicks buttons of a plug-in's dialog while it is shown modally.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VectirInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class RecordingHost : IDisposable
    {
        public delegate IntPtr WndProcDelegate(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr CreateWindowStub(string lpClassName, string lpWindowName, WndProcDelegate lpfnWndProc);
        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hWnd);

        private readonly WndProcDelegate proc;
        public readonly IntPtr Handle;
        /// <summary>wParam of every WM_USER message received, in order.</summary>
        public readonly List<long> Codes = new List<long>();
        /// <summary>Answers a WM_USER message (wParam, lParam); 0 when null.</summary>
        public Func<long, long, int> Answer;

        public RecordingHost()
        {
            proc = WndProc;
            Handle = CreateWindowStub("TestHost", ConstLib.VectirWindowText, proc);
        }

        private IntPtr WndProc(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam)
        {
            if (Msg != 0x0400)
                return IntPtr.Zero;
            lock (Codes)
                Codes.Add((long)wParam.ToUInt64());
            return (IntPtr)(Answer == null ? 0 : Answer((long)wParam.ToUInt64(), lParam.ToInt64()));
        }

        public void Dispose()
        {
            DestroyWindow(Handle);
        }
    }

    public static class DialogDriver
    {
        /// <summary>
        /// Runs show (which opens a modal dialog) and, once the dialog is up, act on it from the
        /// dialog's own message loop. Returns what show returned.
        /// </summary>
        public static int Run(Func<int> show, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            Exception failure = null;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && form.Modal)
                    {
                        timer.Stop();
                        try
                        {
                            act(form);
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                            form.DialogResult = DialogResult.Abort;
                        }
                        return;
                    }
                }
            };
            timer.Start();
            int result;
            try
            {
                result = show();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("acting on the dialog failed", failure);
            return result;
        }

        /// <summary>The control of that name anywhere on the form.</summary>
        public static T Find<T>(Form form, string name) where T : Control
        {
            Control[] found = form.Controls.Find(name, true);
            Assert.True(found.Length > 0, "no control " + name);
            return (T)found[0];
        }

        /// <summary>Brings the button's tab page to the front, then clicks it.</summary>
        public static void Click(Form form, string name)
        {
            Button button = Find<Button>(form, name);
            for (Control c = button; c != null; c = c.Parent)
            {
                if (c is TabPage && c.Parent is TabControl)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            }
            button.PerformClick();
        }
    }
}
