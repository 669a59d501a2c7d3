/*
 * Lets new SiteManager() create a SiteManagerClass, as the example and tests do.
 */
using System.Runtime.InteropServices;
namespace ActiveWinamp
{
    [ComImport()]
    [CoClass(typeof(SiteManagerClass))]
    [Guid("1C95F212-3B28-4713-B6AB-35C422409D75")]
    public interface SiteManager : ISiteManager
    {
    }
}
