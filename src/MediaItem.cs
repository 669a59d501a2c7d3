/*
 * Lets new MediaItem() create a MediaItemClass through its COM interface.
 */
using System.Runtime.InteropServices;
namespace ActiveWinamp
{
    [ComImport()]
    [CoClass(typeof(MediaItemClass))]
    [Guid("E7B30607-7180-4E40-A5C7-AF9F7D1C30C7")]
    public interface MediaItem : IMediaItem
    {
    }
}
