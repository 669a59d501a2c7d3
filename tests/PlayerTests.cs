/*
 * Checks each part of the interop library by calling it as a program would, then asserting on
 * returned values, raised events or lines the player appends to a log file. xUnit makes a new
 * instance, with its own Application and Playlist, for each test. Fill clears the playlist before
 * filling it, so each test starts from known entries. Logged returns only the lines written during
 * one action, and Events builds the event provider the way the example does; each test that builds
 * one disposes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ActiveWinamp;
using Xunit;

// The stand-in is one state for the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each job of the library, called as a program calls it, against the stand-in for the player.
    /// </summary>
    public class PlayerTests
    {
        private readonly Application app = new Application();
        private readonly Playlist playlist = new Playlist();

        // The event provider, created as the CLR creates it for a COM object on Windows.
        private static _IApplicationEvents_Event Events(Application app)
        {
            Type providerType = ((ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IApplicationEvents_Event), typeof(ComEventInterfaceAttribute))).EventProvider;
            return (_IApplicationEvents_Event)Activator.CreateInstance(providerType, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { app }, null);
        }

        // The lines that the stand-in logs while the action runs.
        private static string[] Logged(Action action)
        {
            // PLAYER_LOG must name the log file; if it is unset, File.OpenRead below gets null and
            // throws.
            string path = Environment.GetEnvironmentVariable("PLAYER_LOG");
            // Reading from the length taken before the action returns only the lines appended
            // during it: a 120-byte log that gains two lines yields just those two. A missing file
            // counts as length 0.
            long start = File.Exists(path) ? new FileInfo(path).Length : 0;
            action();
            using (FileStream log = File.OpenRead(path))
            {
                log.Seek(start, SeekOrigin.Begin);
                return new StreamReader(log).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private static string[] Names(IEnumerable items)
        {
            // Names come out in enumeration order, so assertions check order as well as content.
            return items.Cast<MediaItem>().Select(item => item.ATFString("%filename%")).ToArray();
        }

        private MediaItem Load(string file)
        {
            // The ref can only change this copy of the parameter, never the caller's string.
            return app.LoadItem(ref file);
        }

        private void Fill(params string[] files)
        {
            playlist.Clear();
            foreach (string file in files)
            {
                Load(file).Enqueue();
            }
        }

        [Fact]
        public void PlaybackRaisesItsEvents()
        {
            Fill("a.mp3", "b.mp3");
            _IApplicationEvents_Event events = Events(app);
            var seen = new List<string>();
            events.ChangedTrack += () => seen.Add("track");
            events.ChangedVolume += () => seen.Add("volume");
            events.ChangedStatus += () => seen.Add("status");
            events.PlaybackEOF += () => seen.Add("eof");

            // With two entries, Play, Pause and StopPlayback each raise ChangedStatus. The first
            // Skip moves to b.mp3 (track), the second runs past the end (eof, no track), and
            // Previous raises track again.
            app.Play();
            app.Pause();
            app.StopPlayback();
            app.Skip();
            app.Skip();
            app.Previous();
            ((IDisposable)events).Dispose();

            Assert.Equal(new[] { "status", "status", "status", "track", "eof", "track" }, seen);
        }

        [Fact]
        public void ItemsFillThePlaylistInOrder()
        {
            Fill("a.mp3", "b.mp3");
            // Text outside the % tokens is kept and each token is replaced, so the pattern gives
            // <c.mp3|c.mp3>.
            Assert.Equal("<c.mp3|c.mp3>", Load("c.mp3").ATFString("<%filename%|%filename%>"));
            Load("c.mp3").Insert(0);
            Assert.Equal(new[] { "c.mp3", "a.mp3", "b.mp3" }, Names(playlist));

            // Swapping 0 and 2 in [c, a, b] gives [b, a, c]; deleting index 1 then leaves [b, c].
            playlist.SwapIndex(0, 2);
            Assert.Equal(new[] { "b.mp3", "a.mp3", "c.mp3" }, Names(playlist));
            playlist.DeleteIndex(1);
            Assert.Equal(new[] { "b.mp3", "c.mp3" }, Names(playlist));
            playlist.Clear();
            Assert.Empty(Names(playlist));
        }

        [Fact]
        public void TheLibraryHoldsTheItemsItGave()
        {
            MediaLibrary library = new MediaLibrary();
            Assert.Equal("lib.mp3", library.GetItem("lib.mp3").ATFString("%filename%"));
            // The item that GetItem returned must then appear when the library is enumerated.
            Assert.Contains("lib.mp3", Names(library));
        }

        [Fact]
        public void CancelTimerAcceptsATimerOnce()
        {
            int timer = app.SetTimeout(100, new object());
            app.CancelTimer(timer);
            Assert.Throws<ArgumentException>(() => app.CancelTimer(timer));
        }

        [Fact]
        public void SettingsAndVersion()
        {
            Assert.Equal(Environment.CurrentDirectory, app.GetIniDirectory());
            // The settings file must be under the current directory, after a '/' separator.
            Assert.StartsWith(Environment.CurrentDirectory + "/", app.GetIniFile());
            Assert.Equal(1, app.GetWaVersion());
        }

        [Fact]
        public void PlayerActionsReachThePlayer()
        {
            string[] lines = Logged(() =>
            {
                app.SayHi();
                app.ExecVisPlugin("vis.dll");
                app.RunScript("script.js", "one two");
                app.UpdateTitle();
                app.ShowNotification();
                app.RestartWinamp();
            });
            // Each call logs one line of class, method and space-separated arguments, in call
            // order.
            Assert.Equal(new[] { "Application.SayHi", "Application.ExecVisPlugin vis.dll", "Application.RunScript script.js one two",
                "Application.UpdateTitle", "Application.ShowNotification", "Application.RestartWinamp" }, lines);
        }

        [Fact]
        public void WindowMessagesKeepTheirArguments()
        {
            MediaLibrary library = new MediaLibrary();
            // 2^40 + 5 = 1099511627781; cut to 32 bits it would be 5, so the expected lines show
            // that the whole 64-bit value arrives.
            long lParam = (1L << 40) + 5;
            var answers = new List<int>();
            string[] lines = Logged(() =>
            {
                answers.Add(app.SendMsg(1024, 1, lParam));
                answers.Add(app.PostMsg(1025, 2, lParam));
                answers.Add(library.SendMsg(1026, 3, lParam));
                answers.Add(library.PostMsg(1027, 4, lParam));
                answers.Add(playlist.SendMsg(1028, 5, lParam));
                answers.Add(playlist.PostMsg(1029, 6, lParam));
            });
            // On every object SendMsg answers 0 and PostMsg answers 1.
            Assert.Equal(new[] { 0, 1, 0, 1, 0, 1 }, answers);
            Assert.Equal(new[] { "Application.SendMsg 1024 1 1099511627781", "Application.PostMsg 1025 2 1099511627781",
                "MediaLibrary.SendMsg 1026 3 1099511627781", "MediaLibrary.PostMsg 1027 4 1099511627781",
                "Playlist.SendMsg 1028 5 1099511627781", "Playlist.PostMsg 1029 6 1099511627781" }, lines);
        }

        [Fact]
        public void TheScriptSiteReachesThePlayer()
        {
            SiteManager site = new SiteManager();
            string[] lines = Logged(() =>
            {
                site.AttachEvents(app, "Player_");
                site.Quit();
            });
            Assert.Equal(new[] { "SiteManager.AttachEvents Player_", "SiteManager.Quit" }, lines);
        }

        [Fact]
        public void HandlersAreSubscribedOncePerAdd()
        {
            _IApplicationEvents_Event events = Events(app);
            int twice = 0, other = 0, again = 0;
            _IApplicationEvents_ChangedStatusEventHandler addedTwice = () => twice++;
            _IApplicationEvents_ChangedStatusEventHandler left = () => other++;
            // Removing a handler while none is subscribed does nothing.
            events.ChangedTrack -= () => { };
            events.ChangedVolume -= () => { };
            events.ChangedStatus -= left;
            events.PlaybackEOF -= () => { };
            // Adding addedTwice twice means one Play calls it twice: twice = 2, other = 1.
            events.ChangedStatus += addedTwice;
            events.ChangedStatus += addedTwice;
            events.ChangedStatus += left;
            app.Play();
            Assert.Equal(2, twice);

            // Each remove drops one copy. This Play gives twice = 3, other = 2; after the next
            // remove, Play leaves twice at 3 and brings other to 3.
            events.ChangedStatus -= addedTwice;
            app.Play();
            Assert.Equal(3, twice);
            events.ChangedStatus -= addedTwice;
            app.Play();
            Assert.Equal(3, twice);
            Assert.Equal(3, other);

            // The last remove releases the connection point; the next add subscribes again.
            events.ChangedStatus -= left;
            // This second remove finds nothing and must not throw; the handler added after it must
            // still be called, exactly once.
            events.ChangedStatus -= left;
            events.ChangedStatus += () => again++;
            app.Play();
            Assert.Equal(3, other);
            Assert.Equal(1, again);
            ((IDisposable)events).Dispose();
        }

        [Fact]
        public void DisposeUnadvisesEverySinkLeft()
        {
            _IApplicationEvents_Event events = Events(app);
            int calls = 0;
            events.ChangedStatus += () => calls++;
            events.ChangedTrack += () => calls++;
            // Each event with handlers holds one advised sink, so disposing with two must log two
            // Unadvise lines.
            string[] lines = Logged(() => ((IDisposable)events).Dispose());
            // Play raises ChangedStatus and Previous raises ChangedTrack, so calls staying 0 shows
            // that neither sink still receives events.
            app.Play();
            app.Previous();

            Assert.Equal(2, lines.Count(line => line.StartsWith("ConnectionPoint.Unadvise")));
            Assert.Equal(0, calls);
        }

        [Fact]
        public void BadArgumentsThrowArgumentException()
        {
            Fill("a.mp3");
            // With one entry, index 1 is past the end, -1 is negative and Insert(2) lies beyond
            // the count; LoadItem refuses an empty path.
            Assert.Throws<ArgumentException>(() => playlist.DeleteIndex(1));
            Assert.Throws<ArgumentException>(() => playlist.SwapIndex(0, -1));
            Assert.Throws<ArgumentException>(() => Load("b.mp3").Insert(2));
            Assert.Throws<ArgumentException>(() => Load(""));
            // The rejected calls leave the playlist as it was; the b.mp3 item whose insert failed
            // is not added.
            Assert.Equal(new[] { "a.mp3" }, Names(playlist));
        }
    }
}
