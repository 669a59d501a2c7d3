/*
 * Declares the playlist's COM interface. It can be enumerated with foreach through the DispId -4
 * member. It also returns the selection, clears the list, deletes and swaps entries by index,
 * flushes a cache and sends or posts messages.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ActiveWinamp
{
    /// <summary>
    /// Dual interface. The vtable follows declaration order.
    /// </summary>
    [ComImport()]
    [Guid("83F2DBE6-FA22-4D6B-A281-0427D7AF490C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPlaylist : IEnumerable
    {
        /// <summary>
        /// The new keyword hides IEnumerable.GetEnumerator, so foreach on an IPlaylist binds to
        /// this COM member. The custom marshaler wraps its IEnumVARIANT result as an IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The selection arrives as a VARIANT converted to a managed object, so callers must cast
        /// it to the type it holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSelection();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void DeleteIndex([In] int index);
        /// <summary>
        /// from and to are plain ints passed straight through; nothing on the managed side checks
        /// their range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SwapIndex([In] int from, [In] int to);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FlushCache();
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SendMsg([In] int msg, [In] int wParam, [In] long lParam);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        int PostMsg([In] int msg, int wParam, [In] long lParam);
    }
}
