/*
 * Lets new MediaLibrary() create a MediaLibraryClass, as the example and tests do.
 */
using System.Runtime.InteropServices;
namespace ActiveWinamp
{
    [ComImport()]
    [CoClass(typeof(MediaLibraryClass))]
    [Guid("4033571A-3035-4B64-8A3A-E316691C972C")]
    public interface MediaLibrary : IMediaLibrary
    {
    }
}
