namespace WMPplugin
{
    /// <summary>
    /// What ShowPluginDialog tells the host when the setup dialog closes.
    /// </summary>
    public enum DialogJumpButtons
    {
        Apply = 109,
        Cancel = 111
    }
}
