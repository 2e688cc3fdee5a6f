namespace WMPplugin
{
    /// <summary>
    /// Hands the setup dialog the names of the player's playlists.
    /// </summary>
    public delegate string[] PlaylistDelegate();
}
