/*
 * Declares the application object's COM interface, which callers reach either by vtable slot or
 * through IDispatch by DispId. FDispatchable makes it derive from IDispatch, and FNonExtensible
 * means no members can be added to it at run time. ApplicationClass implements it with identical
 * DispIds. Its members cover playback control, item loading, timers, ini paths, scripts and raw
 * messages.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ActiveWinamp
{
    /// <summary>
    /// A dual interface: vtable calls use slot
    /// position, so never reorder or insert members.
    /// </summary>
    [ComImport()]
    [Guid("2EBD7857-B229-4247-9FAA-17C505410474")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IApplication
    {
        /// <summary>
        /// DispIds skip 2 and 3, and later gaps follow. Renumbering any member must be matched in
        /// ApplicationClass and on the COM side, or late-bound calls reach the wrong member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SayHi();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Play();
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopPlayback();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Pause();
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Previous();
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip();
        /// <summary>
        /// Combining In with ref sends the BSTR by reference, but it is not copied back after the
        /// call.
        /// </summary>
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        MediaItem LoadItem([In, MarshalAs(UnmanagedType.BStr)] ref string Filename);
        /// <summary>
        /// The callback crosses as an IDispatch pointer, so any object passed must be exposable
        /// that way.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SetTimeout([In] int timeout, [MarshalAs(UnmanagedType.IDispatch)] object timeoutfunction);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CancelTimer([In] int timerid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIniFile();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIniDirectory();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void ExecVisPlugin([In, MarshalAs(UnmanagedType.BStr)] string VisDllFile);
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestartWinamp();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ShowNotification();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        int GetWaVersion();
        /// <summary>
        /// The returned VARIANT must be cast by the caller to the type it actually holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSendToItems();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void RunScript([In, MarshalAs(UnmanagedType.BStr)] string scriptfile, [In, MarshalAs(UnmanagedType.BStr)] string arguments);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void UpdateTitle();
        /// <summary>
        /// IMediaLibrary and IPlaylist declare the same SendMsg and PostMsg shape, with a 64-bit
        /// lParam.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SendMsg([In] int msg, [In] int wParam, [In] long lParam);
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int PostMsg([In] int msg, [In] int wParam, [In] long lParam);
    }
}
