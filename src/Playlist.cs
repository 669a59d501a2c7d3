/*
 * Lets new Playlist() create a PlaylistClass through its COM interface.
 */
using System.Runtime.InteropServices;
namespace ActiveWinamp
{
    [ComImport()]
    [CoClass(typeof(PlaylistClass))]
    [Guid("83F2DBE6-FA22-4D6B-A281-0427D7AF490C")]
    public interface Playlist : IPlaylist
    {
    }
}
