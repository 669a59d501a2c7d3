/*
 * Declares the COM interface of a media item, the type returned by LoadItem and GetItem. It lets
 * callers format the item's data from a specification string, queue it or insert it at an index,
 * and reload its metadata.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
namespace ActiveWinamp
{
    /// <summary>
    /// Dual interface. Member order fixes the vtable slots, so insert or reorder nothing.
    /// </summary>
    [ComImport()]
    [Guid("E7B30607-7180-4E40-A5C7-AF9F7D1C30C7")]
    [DefaultMember("Name")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IMediaItem
    {
        /// <summary>
        /// The specification goes in as a BSTR, and the formatted result returns as a new BSTR
        /// converted to a managed string.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string ATFString([In, MarshalAs(UnmanagedType.BStr)] string ATFSpecification);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Enqueue();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Insert(int index);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshMeta();
    }
}
