/*
 * Lets clients write new Application(): CoClass redirects construction to ApplicationClass, which
 * carries the same GUID.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ActiveWinamp
{
    [ComImport()]
    [CoClass(typeof(ApplicationClass))]
    [Guid("1C7F39AF-65C0-4C14-A392-6B4714705DC2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface Application : IApplication, _IApplicationEvents_Event
    {
    }
}
