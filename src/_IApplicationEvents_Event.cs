using System.Runtime.InteropServices;
namespace ActiveWinamp
{
    /// <summary>
    /// The events of _IApplicationEvents as .NET events; the provider named here subscribes them
    /// through the connection point.
    /// </summary>
    [ComEventInterface(typeof(_IApplicationEvents), typeof(_IApplicationEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IApplicationEvents_Event
    {
        event _IApplicationEvents_ChangedTrackEventHandler ChangedTrack;
        event _IApplicationEvents_ChangedVolumeEventHandler ChangedVolume;
        event _IApplicationEvents_ChangedStatusEventHandler ChangedStatus;
        event _IApplicationEvents_PlaybackEOFEventHandler PlaybackEOF;
    }
}
