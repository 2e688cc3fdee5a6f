// Example host: does the host program's part for the plug-ins beside it, no more. It registers
// its window with the user32 stand-in under the host's title, loads every plug-in class, and lets
// a person open their setup dialogs, run their commands and send data back out, logging every
// message its window receives and what each call returned.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using VectirInterface;

namespace Host
{
    public class HostForm : Form
    {
        delegate IntPtr WndProcDelegate(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr CreateWindowStub(string lpClassName, string lpWindowName, WndProcDelegate lpfnWndProc);
        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern IntPtr AllocLowMemory(UIntPtr size);

        const uint WM_USER = 0x0400;

        // The host's own on-screen display settings, answered to 113 to 121.
        static readonly Color OsdTextColor = Color.White;
        static readonly Color OsdBackColor = Color.Navy;
        const int OsdFontSize = 16;
        const int OsdScreen = 0;
        const string OsdFontName = "Arial";

        private WndProcDelegate HostWndProc;
        private IntPtr hwndHost;
        private IntPtr OsdFontNamePtr;
        private List<IVectir> Plugins = new List<IVectir>();
        private Dictionary<uint, byte[]> LastInputData = new Dictionary<uint, byte[]>();
        private Timer RepeatTmr;
        private int RepeatLeft;

        private ListView lstPlugins;
        private ImageList imageListPlugins;
        private ColumnHeader colID;
        private ColumnHeader colClass;
        private Label lblCode;
        private TextBox txtCode;
        private Label lblText;
        private TextBox txtText;
        private Label lblRepeat;
        private NumericUpDown numRepeat;
        private Label lblInterval;
        private NumericUpDown numInterval;
        private Button btnSetup;
        private Button btnRun;
        private Button btnSend;
        private TextBox txtLog;

        public HostForm()
        {
            InitializeComponent();

            HostWndProc = new WndProcDelegate(WndProc);
            hwndHost = CreateWindowStub("VectirHost", ConstLib.VectirWindowText, HostWndProc);
            byte[] fontName = Encoding.Default.GetBytes(OsdFontName + "\0");
            OsdFontNamePtr = AllocLowMemory((UIntPtr)fontName.Length);
            Marshal.Copy(fontName, 0, OsdFontNamePtr, fontName.Length);

            LoadPlugins();
        }

        private void InitializeComponent()
        {
            this.lstPlugins = new System.Windows.Forms.ListView();
            this.imageListPlugins = new System.Windows.Forms.ImageList();
            this.colID = new System.Windows.Forms.ColumnHeader();
            this.colClass = new System.Windows.Forms.ColumnHeader();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.lblRepeat = new System.Windows.Forms.Label();
            this.numRepeat = new System.Windows.Forms.NumericUpDown();
            this.lblInterval = new System.Windows.Forms.Label();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.btnSetup = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numRepeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            this.SuspendLayout();
            //
            // lstPlugins
            //
            this.lstPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colID, this.colClass });
            this.lstPlugins.FullRowSelect = true;
            this.lstPlugins.HideSelection = false;
            this.lstPlugins.Location = new System.Drawing.Point(8, 8);
            this.lstPlugins.MultiSelect = false;
            this.lstPlugins.Name = "lstPlugins";
            this.lstPlugins.Size = new System.Drawing.Size(404, 180);
            this.lstPlugins.SmallImageList = this.imageListPlugins;
            this.lstPlugins.TabIndex = 0;
            this.lstPlugins.View = System.Windows.Forms.View.Details;
            //
            // imageListPlugins
            //
            this.imageListPlugins.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListPlugins.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            //
            // colID
            //
            this.colID.Text = "PluginID";
            this.colID.Width = 90;
            //
            // colClass
            //
            this.colClass.Text = "Class";
            this.colClass.Width = 290;
            //
            // lblCode
            //
            this.lblCode.Location = new System.Drawing.Point(8, 198);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(40, 20);
            this.lblCode.Text = "Code:";
            //
            // txtCode
            //
            this.txtCode.Location = new System.Drawing.Point(50, 195);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(60, 20);
            this.txtCode.TabIndex = 1;
            //
            // lblText
            //
            this.lblText.Location = new System.Drawing.Point(118, 198);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(36, 20);
            this.lblText.Text = "Text:";
            //
            // txtText
            //
            this.txtText.Location = new System.Drawing.Point(156, 195);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(60, 20);
            this.txtText.TabIndex = 2;
            //
            // lblRepeat
            //
            this.lblRepeat.Location = new System.Drawing.Point(224, 198);
            this.lblRepeat.Name = "lblRepeat";
            this.lblRepeat.Size = new System.Drawing.Size(44, 20);
            this.lblRepeat.Text = "Times:";
            //
            // numRepeat
            //
            this.numRepeat.Location = new System.Drawing.Point(270, 195);
            this.numRepeat.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numRepeat.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRepeat.Name = "numRepeat";
            this.numRepeat.Size = new System.Drawing.Size(50, 20);
            this.numRepeat.TabIndex = 3;
            this.numRepeat.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // lblInterval
            //
            this.lblInterval.Location = new System.Drawing.Point(326, 198);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(30, 20);
            this.lblInterval.Text = "ms:";
            //
            // numInterval
            //
            this.numInterval.Location = new System.Drawing.Point(358, 195);
            this.numInterval.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numInterval.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new System.Drawing.Size(54, 20);
            this.numInterval.TabIndex = 4;
            this.numInterval.Value = new decimal(new int[] { 100, 0, 0, 0 });
            //
            // btnSetup
            //
            this.btnSetup.Location = new System.Drawing.Point(8, 224);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(75, 23);
            this.btnSetup.TabIndex = 5;
            this.btnSetup.Text = "Setup";
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            //
            // btnRun
            //
            this.btnRun.Location = new System.Drawing.Point(89, 224);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 6;
            this.btnRun.Text = "Run";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            //
            // btnSend
            //
            this.btnSend.Location = new System.Drawing.Point(170, 224);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 7;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            //
            // txtLog
            //
            this.txtLog.Location = new System.Drawing.Point(8, 254);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(404, 200);
            this.txtLog.TabIndex = 8;
            //
            // HostForm
            //
            this.ClientSize = new System.Drawing.Size(420, 462);
            this.Controls.Add(this.lstPlugins);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.lblRepeat);
            this.Controls.Add(this.numRepeat);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.numInterval);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HostForm";
            this.Text = ConstLib.VectirWindowText;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HostForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numRepeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Every public IVectir class in the DLLs beside the host.
        private void LoadPlugins()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Type type in types)
                {
                    if (!type.IsClass || type.IsAbstract || !typeof(IVectir).IsAssignableFrom(type))
                        continue;
                    try
                    {
                        IVectir plugin = (IVectir)Activator.CreateInstance(type);
                        Log(type.FullName + ": InitPlugin returned " + plugin.InitPlugin());
                        Log(type.FullName + ": EnablePlugin returned " + plugin.EnablePlugin());
                        Plugins.Add(plugin);
                        imageListPlugins.Images.Add(plugin.Icon);
                        ListViewItem item = new ListViewItem(plugin.PluginID.ToString(), imageListPlugins.Images.Count - 1);
                        item.SubItems.Add(type.FullName);
                        lstPlugins.Items.Add(item);
                    }
                    catch (Exception ex)
                    {
                        Log(type.FullName + ": " + ex.Message);
                    }
                }
            }
            if (lstPlugins.Items.Count > 0)
                lstPlugins.Items[0].Selected = true;
        }

        private IVectir SelectedPlugin
        {
            get
            {
                if (lstPlugins.SelectedIndices.Count == 0)
                {
                    Log("No plug-in selected");
                    return null;
                }
                return Plugins[lstPlugins.SelectedIndices[0]];
            }
        }

        // A code is decimal, 0x-hex, or one letter standing for its character code.
        private static uint ParseCode(string code)
        {
            code = code.Trim();
            if (code.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return Convert.ToUInt32(code.Substring(2), 16);
            if (code.Length == 1 && Char.IsLetter(code[0]))
                return (uint)code[0];
            return UInt32.Parse(code);
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            IVectir plugin = SelectedPlugin;
            if (plugin != null)
                Log("ShowPluginDialog returned " + plugin.ShowPluginDialog());
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            if (SelectedPlugin == null)
                return;
            if (RepeatTmr != null)
                RepeatTmr.Dispose();
            RepeatLeft = (int)numRepeat.Value;
            if (--RepeatLeft > 0)
            {
                // A remote button pressed again or held: further runs come from the message loop,
                // so they also reach a plug-in that is showing a modal dialog (the timer starts
                // before the first run, which may not return until that dialog closes).
                RepeatTmr = new Timer();
                RepeatTmr.Interval = (int)numInterval.Value;
                RepeatTmr.Tick += new EventHandler(RepeatTmr_Tick);
                RepeatTmr.Start();
            }
            RunSelectedCommand();
        }

        private void RepeatTmr_Tick(object sender, EventArgs e)
        {
            if (RepeatLeft > 0)
                RunSelectedCommand();
            if (--RepeatLeft <= 0)
            {
                RepeatTmr.Stop();
                RepeatTmr.Dispose();
                RepeatTmr = null;
            }
        }

        private void RunSelectedCommand()
        {
            IVectir plugin = SelectedPlugin;
            uint code;
            try
            {
                code = ParseCode(txtCode.Text);
            }
            catch (Exception)
            {
                Log("Not a code: " + txtCode.Text);
                RepeatLeft = 0;
                return;
            }
            if (txtText.Text.Length > 0)
                Log("RunExtPluginCmnd(" + code + ", \"" + txtText.Text + "\") returned " + plugin.RunExtPluginCmnd(code, txtText.Text));
            else
                Log("RunPluginCmnd(" + code + ") returned " + plugin.RunPluginCmnd(code));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            IVectir plugin = SelectedPlugin;
            if (plugin == null)
                return;
            byte[] data;
            if (!LastInputData.TryGetValue(plugin.PluginID, out data))
            {
                Log("No input data received from " + plugin.PluginID);
                return;
            }
            Log("SendData(" + data.Length + " bytes) returned " + plugin.SendData(data, data.Length));
        }

        private IntPtr WndProc(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam)
        {
            long w = (long)wParam.ToUInt64();
            long l = lParam.ToInt64();
            if (Msg != WM_USER)
            {
                Log("Message " + Msg + " (" + w + ", " + l + ")");
                return IntPtr.Zero;
            }
            int answer = 0;
            switch (w)
            {
                case 112:
                    answer = ReadInput((uint)l);
                    break;
                case 113: answer = OsdTextColor.R; break;
                case 114: answer = OsdTextColor.G; break;
                case 115: answer = OsdTextColor.B; break;
                case 116: answer = OsdBackColor.R; break;
                case 117: answer = OsdBackColor.G; break;
                case 118: answer = OsdBackColor.B; break;
                case 119: answer = OsdFontSize; break;
                case 120: answer = OsdScreen; break;
                case 121: answer = (int)OsdFontNamePtr.ToInt64(); break;
            }
            Log("WM_USER " + w + " (lParam " + l + ") answered " + answer);
            return (IntPtr)answer;
        }

        // New input from the plug-in whose ID is in lParam: an event string or a block of data.
        private int ReadInput(uint pluginID)
        {
            IVectir plugin = Plugins.Find(p => p.PluginID == pluginID);
            if (plugin == null)
                return 0;
            if (plugin.InputDataType == 0)
            {
                Log("Event from " + pluginID + ": " + plugin.EventStr);
            }
            else
            {
                int size = plugin.InputDataSize;
                byte[] data = new byte[size];
                Array.Copy(plugin.InputData, data, size);
                LastInputData[pluginID] = data;
                Log("Data from " + pluginID + " (" + size + " bytes): " + BitConverter.ToString(data));
            }
            return 2;
        }

        private void Log(string text)
        {
            Console.WriteLine(text);
            if (txtLog.InvokeRequired)
                txtLog.BeginInvoke(new Action<string>(ShowLog), text);
            else
                ShowLog(text);
        }

        // Newest first, so the log never scrolls: under Mono a scroll waits for an X event that
        // another thread's message loop (the WMP part's ghost form) may take first.
        private void ShowLog(string text)
        {
            txtLog.Text = text + Environment.NewLine + txtLog.Text;
        }

        private void HostForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (IVectir plugin in Plugins)
                Log(plugin.GetType().FullName + ": ClosePlugin returned " + plugin.ClosePlugin());
            DestroyWindow(hwndHost);
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new HostForm());
        }
    }
}
