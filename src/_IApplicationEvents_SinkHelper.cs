/*
 * Receives the four application events as a COM sink and relays each one to the delegate held in
 * its matching field. Each handler checks for null first, so an event with no delegate assigned is
 * ignored.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ActiveWinamp
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IApplicationEvents_SinkHelper : _IApplicationEvents
    {
        /// <summary>
        /// A null delegate field means nothing is subscribed, and the handlers below rely on that
        /// check.
        /// </summary>
        public _IApplicationEvents_PlaybackEOFEventHandler m_PlaybackEOFDelegate;
        public _IApplicationEvents_ChangedStatusEventHandler m_ChangedStatusDelegate;
        public _IApplicationEvents_ChangedVolumeEventHandler m_ChangedVolumeDelegate;
        public _IApplicationEvents_ChangedTrackEventHandler m_ChangedTrackDelegate;
        public int m_dwCookie;
        public void PlaybackEOF()
        {
            if (m_PlaybackEOFDelegate != null)
            {
                m_PlaybackEOFDelegate();
            }
        }
        public void ChangedStatus()
        {
            if (m_ChangedStatusDelegate != null)
            {
                m_ChangedStatusDelegate();
            }
        }
        public void ChangedVolume()
        {
            if (m_ChangedVolumeDelegate != null)
            {
                m_ChangedVolumeDelegate();
            }
        }
        public void ChangedTrack()
        {
            if (m_ChangedTrackDelegate != null)
            {
                m_ChangedTrackDelegate();
            }
        }
        /// <summary>
        /// The internal constructor limits creation to this assembly. It starts every delegate as
        /// null, so no event reaches a handler until one is assigned.
        /// </summary>
        internal _IApplicationEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PlaybackEOFDelegate = null;
            m_ChangedStatusDelegate = null;
            m_ChangedVolumeDelegate = null;
            m_ChangedTrackDelegate = null;
        }
    }
}
