/*
 * Declares the media library's COM interface. Callers can run a query string to get a result
 * variant, fetch one item by file name, enumerate items with foreach, or send and post messages.
 * Extending IEnumerable lets managed code iterate it directly.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ActiveWinamp
{
    /// <summary>
    /// Dual interface, so member order must stay as declared.
    /// </summary>
    [ComImport()]
    [Guid("4033571A-3035-4B64-8A3A-E316691C972C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IMediaLibrary : IEnumerable
    {
        /// <summary>
        /// RunQueryArray returns a VARIANT that becomes a managed object of whatever type it holds,
        /// so callers must cast it.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object RunQueryArray([In, MarshalAs(UnmanagedType.BStr)] string QueryString);
        /// <summary>
        /// GetItem takes the file name by value, unlike IApplication.LoadItem, which passes it by
        /// reference.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        MediaItem GetItem([In, MarshalAs(UnmanagedType.BStr)] string Filename);
        /// <summary>
        /// DispId -4 is the enumerator member. The custom marshaler turns IEnumVARIANT into
        /// IEnumerator so foreach works.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        int SendMsg([In] int msg, [In] int wParam, [In] long lParam);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int PostMsg([In] int msg, [In] int wParam, [In] long lParam);
    }
}
