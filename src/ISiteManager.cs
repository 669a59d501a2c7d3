/*
 * Declares a COM interface that attaches an event object, passed as IDispatch with a name prefix,
 * and that quits.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ActiveWinamp
{
    [ComImport()]
    [Guid("1C95F212-3B28-4713-B6AB-35C422409D75")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISiteManager
    {
        /// <summary>
        /// EventObject must be exposable as IDispatch for the marshaling to succeed.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AttachEvents([In, MarshalAs(UnmanagedType.IDispatch)] object EventObject, [MarshalAs(UnmanagedType.BStr)] string ObjectPrefix);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Quit();
    }
}
