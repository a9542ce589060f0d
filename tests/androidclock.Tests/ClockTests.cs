/*
 * Runs the clock app in xUnit tests on the device of Device.cs. Most tests launch the MainLauncher
 * activity, type touches through Device.Touch, and then read back the window flags, the views on
 * the activity stack and the text the device printed to the captured console. The constructor
 * deletes the preferences file and redirects output, so each test begins as a first run. Tests
 * that save settings launch again to check that the committed preferences are read back. The last
 * test serves images from a local HttpListener to check downloadImage.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using SkiaSharp;
using Xunit;

// The device, its activity stack and the preferences file are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace androidclock.Tests
{
    /// <summary>
    /// The app as the stand-in device starts it and delivers its touches. Each test starts from empty preferences,
    /// with the screen's standard output kept for reading.
    /// </summary>
    public class ClockTests
    {
        /// <summary>
        /// The window flags that a first launch is expected to set when no preferences are stored.
        /// </summary>
        private const WindowManagerFlags FirstRunFlags = WindowManagerFlags.TranslucentStatus | WindowManagerFlags.TranslucentNavigation | WindowManagerFlags.ShowWallpaper;

        private readonly StringWriter screen = new StringWriter();

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty writer and a
        /// deleted androidclock.prefs file. That is the file that
        /// GetSharedPreferences("androidclock") reads.
        /// </summary>
        public ClockTests()
        {
            File.Delete(Path.Combine(AppContext.BaseDirectory, "androidclock.prefs"));
            Console.SetOut(screen);
        }

        /// <summary>
        /// Index 0 is the bottom activity, the clock. Index 1 is the activity that a hold on the
        /// clock pushes on top.
        /// </summary>
        private static T View<T>(int activity, int id) where T : View
        {
            return Device.Stack[activity].FindViewById<T>(id);
        }

        private static TextClock Clock => View<TextClock>(0, Resource.Id.textClock1);

        private static WindowManagerFlags Flags => Device.Stack[0].Window.Attributes.Flags;

        /// <summary>
        /// Device.Touch clears this flag on every shown view before it delivers a touch, so a true
        /// here means the app set the flag again afterwards.
        /// </summary>
        private static bool NavigationHidden => View<LinearLayout>(0, Resource.Id.linearLayout1).SystemUiVisibility.HasFlag((StatusBarVisibility)SystemUiFlags.HideNavigation);

        private static void Touch(params string[] touches)
        {
            foreach (var touch in touches)
            {
                Device.Touch(touch);
            }
        }

        [Fact]
        public void FirstLaunchSetsDefaultFlagsHidesNavigationAndRequestsBothBanners()
        {
            Device.Launch();
            Device.Print();

            Assert.Equal(FirstRunFlags, Flags);
            Assert.True(NavigationHidden);
            // The toast lists the three stored numbers, and each is 0 when nothing is stored. With
            // a stored 0, 150, 0 it reads "0 150 0".
            Assert.Contains("toast: 0 0 0", screen.ToString());
            Assert.Contains("adView1: banner place, ad requested", screen.ToString());
            Assert.Contains("adView: banner place, ad requested", screen.ToString());
            // These are the clock layout's own values: 120 px, no extra spacing and a scale of 1.
            Assert.Equal((120f, 0f, 1f), (Clock.TextSize, Clock.LineSpacingExtra, Clock.TextScaleX));
        }

        [Fact]
        public void StoredPreferencesSetTheClockAndStartTheDialog()
        {
            // The values are committed to the file before Launch, so the new preferences object
            // that the app opens reads them back.
            Application.Context.GetSharedPreferences("androidclock", FileCreationMode.Private).Edit()
                .PutBoolean("TranslucentStatus", false).PutBoolean("Fullscreen", false)
                .PutBoolean("TranslucentNavigation", false).PutBoolean("ShowWallpaper", false)
                .PutInt("SetTextSize", 0).PutInt("SetLineSpacing", 150).PutInt("TextScaleX", 0).Commit();

            Device.Launch();
            // A stored 0 leaves the layout's size and scale; the spacing follows the layout's size.
            Assert.Equal(WindowManagerFlags.Fullscreen, Flags);
            Assert.Contains("toast: 0 150 0", screen.ToString());
            // The spacing is 120 × (150 − 100) / 100 = 60.
            Assert.Equal((120f, 60f, 1f), (Clock.TextSize, Clock.LineSpacingExtra, Clock.TextScaleX));

            Touch("hold textClock1");
            // Full screen is on, so the inverted box is clear; seekBar2 takes the stored value, seekBar3 keeps 100.
            Assert.False(View<CheckBox>(1, Resource.Id.checkBox2).Checked);
            Assert.False(View<CheckBox>(1, Resource.Id.checkBox1).Checked);
            Assert.Equal(150, View<SeekBar>(1, Resource.Id.seekBar2).Progress);
            Assert.Equal(100, View<SeekBar>(1, Resource.Id.seekBar3).Progress);
        }

        [Fact]
        public void TapOnTheClockHidesTheNavigationBarThatTheTouchShowed()
        {
            Device.Launch();

            // The adView tap does nothing in the app, but the touch itself clears the hide flag.
            Touch("tap adView");
            Assert.False(NavigationHidden);
            Touch("tap textClock1");
            Assert.True(NavigationHidden);
        }

        [Fact]
        public void HoldOnTheClockOpensSettingsFromTheClockWindow()
        {
            Device.Launch();

            Touch("hold textClock1");

            // The hold pushes the settings activity above the clock. Its checkboxes and seek bars
            // show the clock's current state: all four boxes are checked, seekBar1 is the 120 px
            // size and seekBar2 is the neutral 100.
            Assert.IsType<settings>(Device.Stack[1]);
            Assert.All(new[] { Resource.Id.checkBox1, Resource.Id.checkBox2, Resource.Id.checkBox3, Resource.Id.checkBox4 }, id => Assert.True(View<CheckBox>(1, id).Checked));
            Assert.Equal(120, View<SeekBar>(1, Resource.Id.seekBar1).Progress);
            Assert.Equal(100, View<SeekBar>(1, Resource.Id.seekBar2).Progress);
        }

        [Fact]
        public void SeekBarsChangeTheClockAtOnce()
        {
            Device.Launch();
            Touch("hold textClock1", "slide seekBar1 200");
            // The expected values fit spacing = size × (seekBar2 − 100) / 100. With seekBar2 still
            // at 100, the spacing stays 0.
            Assert.Equal((200f, 0f), (Clock.TextSize, Clock.LineSpacingExtra));

            Touch("slide seekBar2 150");
            // The spacing is 200 × (150 − 100) / 100 = 100. At 50 it is 200 × (−50) / 100 = −100.
            Assert.Equal(100f, Clock.LineSpacingExtra);
            Touch("slide seekBar2 50");
            Assert.Equal(-100f, Clock.LineSpacingExtra);
            Touch("slide seekBar3 50");
            // The scale is seekBar3 / 100.
            Assert.Equal(0.5f, Clock.TextScaleX);

            // A language with a decimal comma keeps a fractional spacing, from either seek bar.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Touch("slide seekBar1 121");
                // seekBar2 is still at 50, so the spacing is 121 × (50 − 100) / 100 = −60.5.
                // Formatting the number with "de-DE" would write "-60,5".
                Assert.Equal(-60.5f, Clock.LineSpacingExtra);
                Touch("slide seekBar2 150");
                Assert.Equal(60.5f, Clock.LineSpacingExtra);
            }
            finally
            {
                // This restores the culture so that later code on this thread formats numbers as
                // before.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SaveAppliesTheFlagsClosesTheDialogAndTheNextLaunchStartsFromIt()
        {
            Device.Launch();
            Touch("hold textClock1", "tap checkBox1", "tap checkBox2", "slide seekBar1 200", "slide seekBar2 150", "slide seekBar3 50", "tap button1");

            // Unchecking checkBox1 and checkBox2 swaps TranslucentStatus for Fullscreen in the
            // first-run flags.
            var saved = WindowManagerFlags.Fullscreen | WindowManagerFlags.TranslucentNavigation | WindowManagerFlags.ShowWallpaper;
            Assert.Single(Device.Stack);
            Assert.Equal(saved, Flags);
            Assert.True(NavigationHidden);

            // Launch clears the stack, so the flags and clock values can only come from the
            // committed preferences file.
            Device.Launch();
            Assert.Equal(saved, Flags);
            Assert.Equal((200f, 100f, 0.5f), (Clock.TextSize, Clock.LineSpacingExtra, Clock.TextScaleX));
        }

        [Fact]
        public async Task DownloadImageReturnsTheServedImageAt256By256OrNull()
        {
            // Binding to port 0 lets the OS pick a free port. The listener is stopped at once so
            // that HttpListener can take that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            using var image = new SKBitmap(40, 30);
            image.Erase(SKColors.Red);
            var png = image.Encode(SKEncodedImageFormat.Png, 100).ToArray();
            var served = Task.Run(() =>
            {
                // The server answers exactly three requests, in this order: the PNG with 200, the
                // same PNG with 404, then an HTML page with 200. The downloadImage calls below
                // must come in the same order.
                foreach (var (status, body) in new[] { (200, png), (404, png), (200, Encoding.ASCII.GetBytes("<html></html>")) })
                {
                    var context = listener.GetContext();
                    context.Response.StatusCode = status;
                    context.Response.OutputStream.Write(body);
                    context.Response.Close();
                }
            });

            var bitmap = MainActivity.downloadImage(url + "icon.png");
            // A server error, or a page that is no image, gives null.
            Assert.Null(MainActivity.downloadImage(url + "missing.png"));
            Assert.Null(MainActivity.downloadImage(url + "portal.png"));

            // Awaiting the server task ends its loop and raises any error it hit.
            await served;
            // The served image is 40 × 30, so the test expects downloadImage to resize it to a
            // fixed 256 × 256 whatever its aspect ratio.
            Assert.Equal((256, 256), (bitmap.Width, bitmap.Height));
        }
    }
}
