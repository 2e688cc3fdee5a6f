using System;
using System.Drawing;
using System.Windows.Forms;

using VectirInterface;
using Microsoft.Win32;

public partial class MousePlgn : IVectir
{

    private bool PointerMoving;
    private byte CursorAccel;
    private byte PointerDir;
    private byte PntrTmrInterval;
    private byte PntrTmrReload;
    private byte PntrStepSize;
    private int PntrHeldTime;
    public System.Windows.Forms.Timer PointerTmr;
    public System.Windows.Forms.Timer ReleaseTmr;
    public System.Windows.Forms.Timer ClickHoldoutTmr;

    /// <summary>
    /// One 400 ms holdout timer is shared by every click command, so a click of any button blocks
    /// all click commands until it ticks.
    /// </summary>
    public MousePlgn()
    {
        this.ReleaseTmr = null;
        this.PointerTmr = null;
        this.ClickHoldoutTmr = new System.Windows.Forms.Timer();
        this.ClickHoldoutTmr.Interval = 400;
        this.ClickHoldoutTmr.Tick += new EventHandler(this.ClickHoldoutTmr_Tick);
        this.ClickHoldoutTmr.Enabled = false;
        this.PointerMoving = false;
        this.PntrStepSize = 1;
        this.CursorAccel = 0;
    }
    public virtual int RunPluginCmnd(uint Command)
    {

        // Codes 0x66 to 0x69 are passed straight through as the direction stored in PointerDir.
        // Unknown codes are ignored, and this method always returns 0.
        switch (Command)
        {
            case 0x66: this.MovePointer(0x66); break;
            case 0x67: this.MovePointer(0x67); break;
            case 0x68: this.MovePointer(0x68); break;
            case 0x69: this.MovePointer(0x69); break;

            // While the holdout timer runs, further click commands are dropped. A remote button
            // that repeats sends at most one click action per 400 ms.
            case 0x6A:
                if (this.ClickHoldoutTmr.Enabled == false)
                {
                    this.LeftClick();
                    this.ClickHoldoutTmr.Enabled = true;
                    this.ClickHoldoutTmr.Start();
                }
                break;
            case 0x6B:
                if (this.ClickHoldoutTmr.Enabled == false)
                {
                    // A double click is two single clicks sent back to back, with no delay between
                    // them.
                    this.LeftClick();
                    this.LeftClick();
                    this.ClickHoldoutTmr.Enabled = true;
                    this.ClickHoldoutTmr.Start();
                }
                break;

            case 0x6C:
                if (this.ClickHoldoutTmr.Enabled == false)
                {
                    this.RightClick();
                    this.ClickHoldoutTmr.Enabled = true;
                    this.ClickHoldoutTmr.Start();
                }
                break;
            case 0x6D:
                if (this.ClickHoldoutTmr.Enabled == false)
                {
                    this.RightClick();
                    this.RightClick();
                    this.ClickHoldoutTmr.Enabled = true;
                    this.ClickHoldoutTmr.Start();
                }
                break;

            case 0x6E:
                if (this.ClickHoldoutTmr.Enabled == false)
                {
                    this.MiddleClick();
                    this.ClickHoldoutTmr.Enabled = true;
                    this.ClickHoldoutTmr.Start();
                }
                break;
            case 0x6F:
                if (this.ClickHoldoutTmr.Enabled == false)
                {
                    this.MiddleClick();
                    this.MiddleClick();
                    this.ClickHoldoutTmr.Enabled = true;
                    this.ClickHoldoutTmr.Start();
                }
                break;


        }
        return 0;
    }

    public virtual int RunExtPluginCmnd(uint Command, string CmndStr)
    {

        return 0;
    }

    public virtual int PluginType
    {
        get { return 1; }
    }


    public virtual uint PluginID
    {
        get { return 1003; }
    }
    public virtual Image Icon
    {
        get
        {
            // A new ImageList is built from the dialog's resources on every get. Index 0 is the
            // single image, keyed "Mouse.png".
            ImageList imageList = new ImageList();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MousePlugin.MouseDialog));
            imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");

            Image image = imageList.Images[0];
            imageList.Dispose();
            return image;
        }
    }

    public virtual int InputDataType
    {
        get { return 0; }
    }

    public virtual string EventStr
    {
        get { return "Empty"; }
    }
    public virtual byte[] InputData
    {
        get { return null; }
    }

    public virtual int InputDataSize
    {
        get { return 0; }
    }

    public virtual int ShowPluginDialog()
    {
        // The result stays 0 when the dialog closes with neither OK nor Cancel. OK maps to 0x6D
        // and Cancel to 0x6F.
        byte result = (0);

        MousePlugin.MouseDialog dlg = new MousePlugin.MouseDialog();
        DialogResult dlgResult = dlg.ShowDialog();
        if (dlgResult == DialogResult.OK)
        {
            result = 0x6D;
        }
        else if (dlgResult == DialogResult.Cancel)
        {
            result = 0x6F;
        }
        // Message 1024 is WM_USER. The host receives the same code that this method returns.
        Module1.SendMessageA(dlg.hwndVectir, 1024u, result, 0);
        dlg.Dispose();
        return result;
    }

    public virtual int SendData(byte[] DataBuffer, int DataSize)
    {

        return 0;
    }

    public virtual int SendDataString(string DataString)
    {

        return 0;
    }


    public virtual int InitPlugin()
    {
        return 0;
    }

    public virtual int ClosePlugin()
    {
        return 0;
    }

    public virtual int EnablePlugin()
    {
        return 0;
    }

    public virtual int DisablePlugin()
    {
        return 0;
    }

    /// <summary>
    /// Moves the pointer one step in PointerDir, kept on the screen. Once the release timer has
    /// cleared PointerMoving, the pointer timer is stopped, disposed and cleared instead.
    /// </summary>
    public void PointerTmr_Tick(object sender, EventArgs e)
    {
        if (this.PointerMoving == false)
        {
            this.PointerTmr.Stop();
            this.PointerTmr.Enabled = false;
            this.PointerTmr.Dispose();
            this.PointerTmr = null;
            return;
        }
        Point pos = Cursor.Position;
        switch (this.PointerDir)
        {
            case 0x66: pos.Y -= this.PntrStepSize; break;
            case 0x67: pos.Y += this.PntrStepSize; break;
            case 0x68: pos.X -= this.PntrStepSize; break;
            case 0x69: pos.X += this.PntrStepSize; break;
        }
        Rectangle screen = SystemInformation.VirtualScreen;
        pos.X = Math.Max(screen.Left, Math.Min(screen.Right - 1, pos.X));
        pos.Y = Math.Max(screen.Top, Math.Min(screen.Bottom - 1, pos.Y));
        Cursor.Position = pos;

        // The step grows by CursorAccel / 50 pixels for every PntrTmrReload ms held (at 100, two
        // pixels a tick), up to 64; at 0 it keeps its starting 2 pixels.
        this.PntrHeldTime += this.PntrTmrInterval;
        this.PntrStepSize = (byte)Math.Min(2 + this.PntrHeldTime / this.PntrTmrReload * this.CursorAccel / 50, 64);
    }

    /// <summary>
    /// The release timer fires 400 ms after the last move command. Disposing it and setting it to
    /// null lets the next MovePointer call create a fresh one.
    /// </summary>
    public void ReleaseTmr_Tick(object sender, EventArgs e)
    {
        this.PointerMoving = false;
        this.ReleaseTmr.Stop();
        this.ReleaseTmr.Enabled = false;
        this.ReleaseTmr.Dispose();
        this.ReleaseTmr = null;
    }

    /// <summary>
    /// Resetting the holdout timer re-enables click commands. Its interval is set back to 400 ms.
    /// </summary>
    public void ClickHoldoutTmr_Tick(object sender, EventArgs e)
    {
        this.ClickHoldoutTmr.Stop();
        this.ClickHoldoutTmr.Interval = 400;
        this.ClickHoldoutTmr.Enabled = false;
    }

    /// <summary>
    /// Repeated move commands only change the direction while the pointer timer exists. The
    /// acceleration is read from the registry only when that timer is created, so a saved change
    /// takes effect on the next new movement.
    /// </summary>
    public void MovePointer(byte Dir)
    {
        this.PointerDir = Dir;

        if (this.PointerTmr == null)
        {
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\Vectir\\Plugins\\System\\MousePlugin");

            object accelValue = regKey.GetValue("CursorAcceleration");
            if (accelValue != null)
            {
                String value = accelValue.ToString();
                // The cast to byte keeps the stored 0 to 100 value unchanged.
                this.CursorAccel = (byte)Int32.Parse(value);
            }
            regKey.Close();
            // Each new movement starts from the same step size, a 60 ms interval and zero held
            // time.
            this.PntrStepSize = 2;
            this.PntrTmrInterval = 60;
            this.PntrTmrReload = 60;
            this.PointerMoving = true;
            this.PntrHeldTime = 0;
            this.PointerTmr = new System.Windows.Forms.Timer();
            this.PointerTmr.Interval = this.PntrTmrInterval;
            this.PointerTmr.Tick += new EventHandler(this.PointerTmr_Tick);
            this.PointerTmr.Start();
        }

        // Each move command restarts the 400 ms release countdown. For example, commands arriving
        // every 100 ms keep the movement alive, and it ends 400 ms after the last one.
        if (this.ReleaseTmr == null)
        {
            this.ReleaseTmr = new System.Windows.Forms.Timer();
            this.ReleaseTmr.Interval = 400;
            this.ReleaseTmr.Tick += new EventHandler(this.ReleaseTmr_Tick);
            this.ReleaseTmr.Start();
        }
        else
        {
            this.ReleaseTmr.Stop();
            this.ReleaseTmr.Interval = 400;
            this.ReleaseTmr.Start();
        }
    }

    /// <summary>
    /// A click presses and releases the button at the pointer. The position goes in dx and dy
    /// without MOUSEEVENTF_MOVE, so it does not move the pointer.
    /// </summary>
    public void LeftClick()
    {
        this.ButtonClick(Module1.MOUSEEVENTF_LEFTDOWN, Module1.MOUSEEVENTF_LEFTUP);
    }

    public void RightClick()
    {
        this.ButtonClick(Module1.MOUSEEVENTF_RIGHTDOWN, Module1.MOUSEEVENTF_RIGHTUP);
    }

    public void MiddleClick()
    {
        this.ButtonClick(Module1.MOUSEEVENTF_MIDDLEDOWN, Module1.MOUSEEVENTF_MIDDLEUP);
    }

    private void ButtonClick(uint Down, uint Up)
    {
        Point pos = Cursor.Position;
        Module1.mouse_event(Down, (uint)pos.X, (uint)pos.Y, 0, 0);
        Module1.mouse_event(Up, (uint)pos.X, (uint)pos.Y, 0, 0);
    }
}
