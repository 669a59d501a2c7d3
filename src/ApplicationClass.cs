/*
 * Declares the COM class behind the application object. Every method is an extern InternalCall
 * stub with no managed body, so the runtime forwards each call to the COM object created from this
 * GUID. It implements IApplication for the methods and _IApplicationEvents_Event for the four
 * events. Each DispId here must equal the one on the matching IApplication member, because
 * late-bound callers dispatch by that number.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ActiveWinamp
{
    /// <summary>
    /// The ComSourceInterfaces string is a null-separated list ending in a double null, and it
    /// names _IApplicationEvents as the outgoing interface that the events are connected to.
    /// ClassInterface None exposes no automatic class interface.
    /// </summary>
    [ComImport()]
    [Guid("1C7F39AF-65C0-4C14-A392-6B4714705DC2")]
    [ComSourceInterfaces("ActiveWinamp._IApplicationEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass : IApplication, Application, _IApplicationEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SayHi();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Play();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void StopPlayback();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Previous();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Skip();
        /// <summary>
        /// Filename is passed by reference as a BSTR but marked In, so any change the COM side
        /// makes to it is not copied back. The MediaItem comes back as an interface pointer.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MediaItem LoadItem([In, MarshalAs(UnmanagedType.BStr)] ref string Filename);
        /// <summary>
        /// timeoutfunction is marshaled as IDispatch, so the callback object must be reachable
        /// through that interface.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetTimeout([In] int timeout, [MarshalAs(UnmanagedType.IDispatch)] object timeoutfunction);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CancelTimer([In] int timerid);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetIniFile();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetIniDirectory();
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExecVisPlugin([In, MarshalAs(UnmanagedType.BStr)] string VisDllFile);
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestartWinamp();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void ShowNotification();
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetWaVersion();
        /// <summary>
        /// The VARIANT result becomes a managed object of whatever type its variant type maps to,
        /// so callers must test or cast it.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetSendToItems();
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RunScript([In, MarshalAs(UnmanagedType.BStr)] string scriptfile, [In, MarshalAs(UnmanagedType.BStr)] string arguments);
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateTitle();
        /// <summary>
        /// lParam is a 64-bit long while msg and wParam are 32-bit ints. Changing any of these
        /// types changes the marshaled signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern int SendMsg([In] int msg, [In] int wParam, [In] long lParam);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern int PostMsg([In] int msg, [In] int wParam, [In] long lParam);
        /// <summary>
        /// Event add and remove have no managed body; the runtime implements them through the
        /// source interface named above.
        /// </summary>
        public virtual extern event _IApplicationEvents_ChangedTrackEventHandler ChangedTrack;
        public virtual extern event _IApplicationEvents_ChangedVolumeEventHandler ChangedVolume;
        public virtual extern event _IApplicationEvents_ChangedStatusEventHandler ChangedStatus;
        public virtual extern event _IApplicationEvents_PlaybackEOFEventHandler PlaybackEOF;
    }
}
