/*
 * Connects .NET event handlers to a COM connection point for the _IApplicationEvents source
 * interface, taken from the container object given to the constructor. Each add_ method finds the
 * connection point on first use, advises a new sink helper, stores the handler in it and keeps it
 * in a shared list. Each remove_ method unadvises the first helper holding an equal handler of its
 * kind and releases the connection point when that was the last helper. All of these methods and
 * Finalize lock on the instance, so the connection point and the list change together; Dispose and
 * Finalize unadvise every helper still listed.
 */
using System;
using System.Runtime.InteropServices;
namespace ActiveWinamp
{
	//====================================================================
	// EventProvider for ApplicationEvents
	//====================================================================
	internal sealed partial class _IApplicationEvents_EventProvider : _IApplicationEvents_Event, IDisposable
	{
	
		 //variables for ConnectionPoint and Cookie
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one _IApplicationEvents_SinkHelper per added handler, in subscription order; it is
		/// null before Init and again after the last removal or Finalize.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means no connection is open; the add_ methods test it to decide whether Init must
		/// run first.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
	
		//function to init the variables
		private void Init() 
		{
			// The source interface GUID selects which connection point the container returns.
			System.Guid tmp_guid = typeof(_IApplicationEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out m_ConnectionPoint);
			
			// Init replaces the list, so it only runs while the connection point is null, which is
			// how every add_ method calls it.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
	
		}
		// event PlaybackEOF
		public void add_PlaybackEOF(_IApplicationEvents_PlaybackEOFEventHandler Value) 
		{
			// Locking the instance keeps the null test, Init and the list update in one step when
			// threads subscribe at once.
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
	
				}
				_IApplicationEvents_SinkHelper tmp_SinkHelper = new _IApplicationEvents_SinkHelper();
				// The cookie written into the helper is what the remove_ methods and Finalize
				// later pass to Unadvise.
				m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_SinkHelper.m_dwCookie);
				tmp_SinkHelper.m_PlaybackEOFDelegate = Value;
				
				// Because the list keeps subscription order and removal scans from index 0, adding
				// the same handler twice and removing it once unadvises the earlier subscription.
				m_aEventSinkHelpers.Add(tmp_SinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_PlaybackEOF(_IApplicationEvents_PlaybackEOFEventHandler Value) 
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null list, either never connected or already torn down, gives zero iterations,
				// so removing an unknown handler does nothing.
				int tmp_Counter = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int tmp_Index = 0 ; tmp_Index < tmp_Counter ; tmp_Index++)
				{
					_IApplicationEvents_SinkHelper tmp_SinkHelper = (_IApplicationEvents_SinkHelper) (m_aEventSinkHelpers[tmp_Index]);
					// Only helpers created by add_PlaybackEOF carry this delegate; helpers for the
					// other events hold null here and are skipped.
					if((tmp_SinkHelper.m_PlaybackEOFDelegate != null) && tmp_SinkHelper.m_PlaybackEOFDelegate.Equals(Value))
					{
	
						// Removal is followed at once by break, so the index shift caused by
						// RemoveAt never affects the loop.
						m_aEventSinkHelpers.RemoveAt(tmp_Index);
	
						m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
						// tmp_Counter is the count before removal, so 1 means the list is now
						// empty; with two sinks, the first removal keeps the connection and the
						// second releases it, so a later add_ runs Init again.
						if (tmp_Counter == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		// event ChangedStatus
		public void add_ChangedStatus(_IApplicationEvents_ChangedStatusEventHandler Value) 
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
	
				}
				_IApplicationEvents_SinkHelper tmp_SinkHelper = new _IApplicationEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_SinkHelper.m_dwCookie);
				tmp_SinkHelper.m_ChangedStatusDelegate = Value;
				
				m_aEventSinkHelpers.Add(tmp_SinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_ChangedStatus(_IApplicationEvents_ChangedStatusEventHandler Value) 
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int tmp_Counter = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int tmp_Index = 0 ; tmp_Index < tmp_Counter ; tmp_Index++)
				{
					_IApplicationEvents_SinkHelper tmp_SinkHelper = (_IApplicationEvents_SinkHelper) (m_aEventSinkHelpers[tmp_Index]);
					// Matches only helpers made by add_ChangedStatus, using delegate equality.
					if((tmp_SinkHelper.m_ChangedStatusDelegate != null) && tmp_SinkHelper.m_ChangedStatusDelegate.Equals(Value))
					{
	
						m_aEventSinkHelpers.RemoveAt(tmp_Index);
	
						m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
						if (tmp_Counter == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		// event ChangedVolume
		public void add_ChangedVolume(_IApplicationEvents_ChangedVolumeEventHandler Value) 
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
	
				}
				_IApplicationEvents_SinkHelper tmp_SinkHelper = new _IApplicationEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_SinkHelper.m_dwCookie);
				tmp_SinkHelper.m_ChangedVolumeDelegate = Value;
				
				m_aEventSinkHelpers.Add(tmp_SinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_ChangedVolume(_IApplicationEvents_ChangedVolumeEventHandler Value) 
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int tmp_Counter = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int tmp_Index = 0 ; tmp_Index < tmp_Counter ; tmp_Index++)
				{
					_IApplicationEvents_SinkHelper tmp_SinkHelper = (_IApplicationEvents_SinkHelper) (m_aEventSinkHelpers[tmp_Index]);
					// Matches only helpers made by add_ChangedVolume, using delegate equality.
					if((tmp_SinkHelper.m_ChangedVolumeDelegate != null) && tmp_SinkHelper.m_ChangedVolumeDelegate.Equals(Value))
					{
	
						m_aEventSinkHelpers.RemoveAt(tmp_Index);
	
						m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
						if (tmp_Counter == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		// event ChangedTrack
		public void add_ChangedTrack(_IApplicationEvents_ChangedTrackEventHandler Value) 
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
	
				}
				_IApplicationEvents_SinkHelper tmp_SinkHelper = new _IApplicationEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp_SinkHelper, out tmp_SinkHelper.m_dwCookie);
				tmp_SinkHelper.m_ChangedTrackDelegate = Value;
				
				m_aEventSinkHelpers.Add(tmp_SinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_ChangedTrack(_IApplicationEvents_ChangedTrackEventHandler Value) 
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int tmp_Counter = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int tmp_Index = 0 ; tmp_Index < tmp_Counter ; tmp_Index++)
				{
					_IApplicationEvents_SinkHelper tmp_SinkHelper = (_IApplicationEvents_SinkHelper) (m_aEventSinkHelpers[tmp_Index]);
					// Matches only helpers made by add_ChangedTrack, using delegate equality.
					if((tmp_SinkHelper.m_ChangedTrackDelegate != null) && tmp_SinkHelper.m_ChangedTrackDelegate.Equals(Value))
					{
	
						m_aEventSinkHelpers.RemoveAt(tmp_Index);
	
						m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
						if (tmp_Counter == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		//Constructor-Save the IConnectionPointContainer Interface
		public _IApplicationEvents_EventProvider(Object ConnectionPointContainer)
		{
			// The container is only stored here; FindConnectionPoint is called lazily by Init, and
			// an object without this interface fails the cast right away.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) ConnectionPointContainer;
		}
		public void Dispose()
		{
			// Dispose runs the same teardown as Finalize, and SuppressFinalize follows so the
			// runtime does not finalize the object again.
			Finalize();
			System.GC.SuppressFinalize(this);
		}
		// The events of _IApplicationEvents_Event, each through its add_ and remove_ method
		event _IApplicationEvents_ChangedTrackEventHandler _IApplicationEvents_Event.ChangedTrack
		{
			// Subscribing through the interface routes to the same add_ and remove_ methods, so
			// both paths share one list and one connection.
			add { add_ChangedTrack(value); }
			remove { remove_ChangedTrack(value); }
		}
		event _IApplicationEvents_ChangedVolumeEventHandler _IApplicationEvents_Event.ChangedVolume
		{
			add { add_ChangedVolume(value); }
			remove { remove_ChangedVolume(value); }
		}
		event _IApplicationEvents_ChangedStatusEventHandler _IApplicationEvents_Event.ChangedStatus
		{
			add { add_ChangedStatus(value); }
			remove { remove_ChangedStatus(value); }
		}
		event _IApplicationEvents_PlaybackEOFEventHandler _IApplicationEvents_Event.PlaybackEOF
		{
			add { add_PlaybackEOF(value); }
			remove { remove_PlaybackEOF(value); }
		}
		// Unadvises every sink left and releases the connection point
		public void Finalize()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// When nothing is connected there is nothing to unadvise, so calling Dispose or
				// Finalize a second time does nothing.
				if (m_ConnectionPoint != null)
				{
					// The helpers are unadvised without being removed one by one; the whole list
					// is dropped afterwards.
					foreach (_IApplicationEvents_SinkHelper tmp_SinkHelper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
					}
					// Releasing the connection point and nulling both fields returns the object to
					// its unconnected state, so a later add_ call opens a new connection through
					// Init.
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
