/*
 * Declares managed wrappers for COM classes and an event interface from the ActiveWinamp type
 * library. Each class is a ComImport coclass whose extern methods have no managed body, so every
 * call is forwarded by the runtime to the underlying COM object. Strings are marshalled as BSTRs,
 * object results as VARIANTs, and enumerators through the standard custom marshaler. The event
 * interface and the four parameterless delegates share the same event names and the same void,
 * parameterless shape.
 */
namespace ActiveWinamp {
    /// <summary>
    /// ComImport with a Guid makes new MediaItemClass() create the COM object, using that Guid as
    /// the class identifier. ClassInterfaceType.None means no class interface is generated, so
    /// callers reach the object through the interfaces it lists. DefaultMember makes Name the
    /// member that late-bound and reflection-based callers use when no member name is given.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("CF07CEDE-5BA9-414D-87C1-28737EDEE17D")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Reflection.DefaultMember("Name")]
    public class MediaItemClass : IMediaItem, MediaItem {
        
        /// <summary>
        /// The ATFSpecification argument goes out as a BSTR, and the returned BSTR comes back as a
        /// managed string. What the specification may contain is decided entirely by the COM
        /// implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string ATFString([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ATFSpecification);
        
        /// <summary>
        /// This method takes no arguments and returns nothing, so any effect depends only on the
        /// state of this item's COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Enqueue();
        
        /// <summary>
        /// The index goes across unchanged as a 32-bit integer. Its valid range and what happens
        /// outside it are determined on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Insert(int index);
        
        /// <summary>
        /// This method has no parameters or return value, so callers must read the item's members
        /// again afterwards to see any change.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RefreshMeta();
    }
    /// <summary>
    /// MediaLibraryClass is created the same way as MediaItemClass. It also implements IEnumerable,
    /// so foreach works on it directly through GetEnumerator.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("9A01F0B7-47F9-41F6-93C4-1B2ED242DA4B")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class MediaLibraryClass : IMediaLibrary, MediaLibrary, System.Collections.IEnumerable {
        
        /// <summary>
        /// Marshalling the return as Struct means the result arrives as a VARIANT and is exposed as
        /// a plain object. Callers must check its runtime type before casting it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object RunQueryArray([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string QueryString);
        
        /// <summary>
        /// The filename goes out as a BSTR. The result is marshalled as a COM interface pointer and
        /// typed as MediaItem, so no cast is needed to call item members on it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MediaItem GetItem([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// DispId -4 is the standard dispatch id for new-enumerator. The custom marshaler turns the
        /// COM IEnumVARIANT into an IEnumerator, which is what makes foreach over the library
        /// possible. FRestricted hides this member from type-library browsers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The three arguments are marshalled in order as 32-bit, 32-bit and 64-bit integers, so
        /// each caller's value types must fit those widths. The int result is passed back unchanged
        /// from the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SendMsg([System.Runtime.InteropServices.In()] int msg, [System.Runtime.InteropServices.In()] int wParam, [System.Runtime.InteropServices.In()] long lParam);
        
        /// <summary>
        /// This has the same parameter shape as SendMsg but a separate dispatch id, so the two are
        /// distinct members on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int PostMsg([System.Runtime.InteropServices.In()] int msg, [System.Runtime.InteropServices.In()] int wParam, [System.Runtime.InteropServices.In()] long lParam);
    }
    /// <summary>
    /// PlaylistClass follows the same creation pattern as the other classes. Implementing
    /// IEnumerable allows foreach over the playlist.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("5108E2F5-A7E8-4284-9555-9FA8C3994B9C")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PlaylistClass : IPlaylist, Playlist, System.Collections.IEnumerable {
        
        /// <summary>
        /// This uses the same new-enumerator id and IEnumVARIANT-to-IEnumerator marshalling as
        /// MediaLibraryClass.GetEnumerator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The selection is returned as a VARIANT wrapped in object. Its concrete type is whatever
        /// the COM object puts in the VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetSelection();
        
        /// <summary>
        /// This call takes no arguments, so it acts on the playlist as a whole.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The index is passed by value as a 32-bit integer. Any bounds checking is left to the COM
        /// implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Both positions are passed by value as 32-bit integers, in from-then-to order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SwapIndex([System.Runtime.InteropServices.In()] int from, [System.Runtime.InteropServices.In()] int to);
        
        /// <summary>
        /// This call has no parameters or result, so nothing on the managed side shows what was
        /// flushed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FlushCache();
        
        /// <summary>
        /// Arguments are marshalled as 32-bit, 32-bit and 64-bit integers, matching SendMsg on
        /// MediaLibraryClass but with this class's own dispatch id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SendMsg([System.Runtime.InteropServices.In()] int msg, [System.Runtime.InteropServices.In()] int wParam, [System.Runtime.InteropServices.In()] long lParam);
        
        /// <summary>
        /// Although wParam has no In attribute, all three parameters are passed by value.
        /// Marshalling is therefore the same as in SendMsg.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int PostMsg([System.Runtime.InteropServices.In()] int msg, int wParam, [System.Runtime.InteropServices.In()] long lParam);
    }
    /// <summary>
    /// SiteManagerClass is created through COM by its Guid, like the other classes.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("89BBB22F-117F-4548-A2F8-FFDEBDF456D2")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class SiteManagerClass : ISiteManager, SiteManager {
        
        /// <summary>
        /// EventObject is marshalled as an IDispatch pointer, so it must be an object that COM can
        /// expose through IDispatch. ObjectPrefix goes out as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AttachEvents([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object EventObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectPrefix);
        
        /// <summary>
        /// This call takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Quit();
    }
    /// <summary>
    /// InterfaceIsIDispatch means calls on this interface go through IDispatch by dispatch id. The
    /// ids 1 to 4 below must therefore match those the COM source uses.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("A1B0673A-2632-4FCA-8091-4CFD1F2A7710")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IApplicationEvents {
        
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangedTrack();
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangedVolume();
        
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangedStatus();
        
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PlaybackEOF();
    }
    /// <summary>
    /// Each delegate has the void, parameterless signature of the _IApplicationEvents method with
    /// the same name. ComVisible(false) keeps these delegates out of COM exposure.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IApplicationEvents_ChangedStatusEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IApplicationEvents_ChangedTrackEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IApplicationEvents_ChangedVolumeEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IApplicationEvents_PlaybackEOFEventHandler();
}
