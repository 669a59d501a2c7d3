/*
 * Runs a console tour of the interop library against the player, printing each result. Given at
 * least one file path, it hooks console handlers to the four application events through a provider
 * built by reflection. It then loads and enqueues the files, rearranges the playlist, drives
 * playback, reads the media library, sets and cancels a timer, sends window messages from three
 * objects and calls the script site. Before returning 0 it unhooks the handlers and disposes the
 * provider.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ActiveWinamp;

namespace Example
{
    /// <summary>
    /// Drives the player through the interop library: events, settings, items, the playlist,
    /// playback, the media library, timers, window messages and the script site.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Without a path there is nothing to enqueue and args[0] below would throw, so the
            // program stops with exit code 1.
            if (args.Length == 0)
            {
                Console.WriteLine("usage: mono Example.exe FILE...");
                return 1;
            }
            Application app = new Application();

            // Mono does not wire COM events itself: create the event provider as the CLR does.
            Type providerType = ((ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IApplicationEvents_Event), typeof(ComEventInterfaceAttribute))).EventProvider;
            // The attribute on the event interface names the provider type. The NonPublic flag
            // lets a constructor that is not public be reached, and the Application is passed as
            // its single argument.
            _IApplicationEvents_Event events = (_IApplicationEvents_Event)Activator.CreateInstance(providerType, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { app }, null);
            // Handlers are kept in locals so the same delegates can be removed at the end;
            // removing a new lambda would match nothing.
            _IApplicationEvents_ChangedTrackEventHandler track = () => Console.WriteLine("event: ChangedTrack");
            _IApplicationEvents_ChangedVolumeEventHandler volume = () => Console.WriteLine("event: ChangedVolume");
            _IApplicationEvents_ChangedStatusEventHandler status = () => Console.WriteLine("event: ChangedStatus");
            _IApplicationEvents_PlaybackEOFEventHandler eof = () => Console.WriteLine("event: PlaybackEOF");
            events.ChangedTrack += track;
            events.ChangedVolume += volume;
            events.ChangedStatus += status;
            events.PlaybackEOF += eof;

            app.SayHi();
            Console.WriteLine("version: " + app.GetWaVersion());
            Console.WriteLine("settings directory: " + app.GetIniDirectory());
            Console.WriteLine("settings file: " + app.GetIniFile());
            Console.WriteLine("send-to items: " + (app.GetSendToItems() ?? "null (Mono gives arrays in VARIANTs as null)"));

            foreach (string file in args)
            {
                // LoadItem takes the path by ref, and a foreach variable cannot be passed by ref,
                // so the path is copied first.
                string name = file;
                MediaItem item = app.LoadItem(ref name);
                Console.WriteLine("loaded: " + item.ATFString("%filename%"));
                item.Enqueue();
            }
            Playlist playlist = new Playlist();
            Show("playlist", playlist);
            if (args.Length >= 2)
            {
                playlist.SwapIndex(0, 1);
                Show("playlist after swapping 0 and 1", playlist);
            }
            try
            {
                // Index args.Length is one past the files enqueued above, so on a playlist holding
                // only them the call fails, and the ArgumentException is printed instead of ending
                // the program.
                playlist.DeleteIndex(args.Length);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("DeleteIndex(" + args.Length + ") failed: " + e.Message);
            }

            app.Play();
            for (int i = 0; i < args.Length; i++)
            {
                app.Skip();
            }
            app.Previous();
            app.Pause();
            app.StopPlayback();

            MediaLibrary library = new MediaLibrary();
            Console.WriteLine("library item: " + library.GetItem(args[0]).ATFString("%filename%"));
            Show("library", library);
            Console.WriteLine("query " + args[0] + ": " + (library.RunQueryArray(args[0]) ?? "null (Mono gives arrays in VARIANTs as null)"));

            // The returned id is what CancelTimer takes; a cancelled id is rejected with
            // ArgumentException, which the second call shows.
            int timer = app.SetTimeout(1000, new object());
            Console.WriteLine("timer: " + timer);
            app.CancelTimer(timer);
            try
            {
                app.CancelTimer(timer);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("second CancelTimer(" + timer + ") failed: " + e.Message);
            }

            // Each lParam has bits above the low 32, so a value cut to 32 bits on the way would
            // differ from the one sent.
            Console.WriteLine("Application.SendMsg: " + app.SendMsg(1024, 1, 1L << 32));
            Console.WriteLine("Application.PostMsg: " + app.PostMsg(1024, 2, 1L << 32));
            Console.WriteLine("MediaLibrary.SendMsg: " + library.SendMsg(1024, 3, 1L << 33));
            Console.WriteLine("MediaLibrary.PostMsg: " + library.PostMsg(1024, 4, 1L << 33));
            Console.WriteLine("Playlist.SendMsg: " + playlist.SendMsg(1024, 5, 1L << 34));
            Console.WriteLine("Playlist.PostMsg: " + playlist.PostMsg(1024, 6, 1L << 34));

            app.ExecVisPlugin("vis.dll");
            app.RunScript("script.js", "--quiet");
            app.UpdateTitle();
            app.ShowNotification();
            SiteManager site = new SiteManager();
            site.AttachEvents(app, "Player_");
            site.Quit();

            events.ChangedTrack -= track;
            events.ChangedVolume -= volume;
            events.ChangedStatus -= status;
            events.PlaybackEOF -= eof;
            ((IDisposable)events).Dispose();
            Console.WriteLine("done");
            return 0;
        }

        /// <summary>
        /// The foreach casts each element to MediaItem, so an enumeration yielding anything else
        /// throws InvalidCastException.
        /// </summary>
        private static void Show(string title, System.Collections.IEnumerable items)
        {
            Console.WriteLine(title + ":");
            foreach (MediaItem item in items)
            {
                Console.WriteLine("  " + item.ATFString("%filename%"));
            }
        }
    }
}
