namespace WMPplugin
{
    /// <summary>
    /// Only the type of WMPMain's unused WMPHook field.
    /// </summary>
    public class WMPHooks
    {
    }
}
