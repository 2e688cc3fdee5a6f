// Stand-in for the host program's interface library (VectirInterface.dll). The host itself is not
// part of this project: this file holds only what the plug-ins use to meet it.
using System;
using System.Drawing;

namespace VectirInterface
{
    /// <summary>
    /// The members every plug-in class offers the host, which loads the class by this interface.
    /// </summary>
    public interface IVectir
    {
        int RunPluginCmnd(uint Command);
        int RunExtPluginCmnd(uint Command, string CmndStr);
        int PluginType { get; }
        uint PluginID { get; }
        Image Icon { get; }
        int InputDataType { get; }
        string EventStr { get; }
        byte[] InputData { get; }
        int InputDataSize { get; }
        int ShowPluginDialog();
        int SendData(byte[] DataBuffer, int DataSize);
        int SendDataString(string DataString);
        int InitPlugin();
        int ClosePlugin();
        int EnablePlugin();
        int DisablePlugin();
    }

    public static class ConstLib
    {
        /// <summary>
        /// The title of the host's main window; plug-ins find the window by it.
        /// </summary>
        public const string VectirWindowText = "Vectir";
    }

    /// <summary>
    /// The WMP plug-in's commands: its dialog's buttons take 'a' upward in this order (Close Player
    /// selects WMPKill), then the playlist code; WMPGetPlaylists is only used inside the plug-in.
    /// </summary>
    public enum PluginJumpCommand
    {
        WMPPlayPause = 'a',
        WMPStop,
        WMPNext,
        WMPPrevious,
        WMPVolumeUp,
        WMPVolumeDown,
        WMPMute,
        WMPKill,
        WMPPlaylist,
        WMPGetPlaylists
    }

    public enum JumpControlCommands
    {
        WMPKill = (int)PluginJumpCommand.WMPKill
    }

    public enum MessageTypes
    {
        /// <summary>
        /// WM_USER: tells the host a setup dialog closed (wParam 109 Ok, 111 Cancel).
        /// </summary>
        LPVIDIALOGCLOSE = 0x0400
    }
}
