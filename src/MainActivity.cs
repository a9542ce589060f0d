/*
 * A full-screen clock activity shows a TextClock and sets its window flags and text size, spacing
 * and width from the "androidclock" preferences. It also loads two banner ads. A long press on the
 * clock opens the settings dialog, which changes this window directly and writes the same keys;
 * OnCreate reads them again on the next start. A helper builds a launcher-shortcut request whose
 * icon is downloaded over HTTP.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using Android.Text.Method;
using Android.Widget;
using Android.Graphics;
using System.Net;
using Java.IO;
using Java.Lang;
using Android.Views;
using Android.Webkit;
using Android.Content.Res;
using Android.Media;
using Android.Graphics.Drawables;

namespace androidclock
{
    [Activity(MainLauncher = true, Theme = "@android:style/Theme.Wallpaper.NoTitleBar.Fullscreen", Immersive = true)]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Root layout; HideNavOnMe sets its system UI visibility.
        /// </summary>
        private LinearLayout ll;
        /// <summary>
        /// Banner views from the Main layout; OnCreate loads a new request into the first two.
        /// </summary>
        protected AdView mAdView;
        protected AdView mAdView1;
        protected AdView mAdView2;
        protected AdView mAdView3;
        protected InterstitialAd mInterstitialAd;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);
            global.mainActivity = this;

            Window.AddFlags(WindowManagerFlags.TranslucentNavigation);
            Window.ClearFlags(WindowManagerFlags.ShowWallpaper);

            var textClock = FindViewById<TextClock>(Resource.Id.textClock1);
            // A long press opens the settings dialog. A plain tap only hides the navigation bar
            // again, because the system shows it after a touch.
            textClock.LongClick += (o, e)=>{
                settings();
            };
            textClock.Click += (p, e) => HideNavOnMe();

            ll = FindViewById<LinearLayout>(Resource.Id.linearLayout1);
            HideNavOnMe();

            var metrics = new Android.Util.DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(metrics);

            // The same private preferences file that settings.Save writes. Every flag defaults to
            // true, so on a first run the status and navigation bars are translucent, the
            // wallpaper shows, and the Fullscreen flag is cleared.
            ISharedPreferences mPrefs = Android.App.Application.Context.GetSharedPreferences("androidclock", FileCreationMode.Private);
            if (mPrefs.GetBoolean("TranslucentStatus", true))
            {
                Window.AddFlags(WindowManagerFlags.TranslucentStatus);
            }
            else
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            }
            // A stored true for "Fullscreen" clears the window flag, the inverse of the other
            // keys. The settings checkbox for it is likewise checked when the flag is absent.
            if (mPrefs.GetBoolean("Fullscreen", true))
            {
                Window.ClearFlags(WindowManagerFlags.Fullscreen);
            }
            else
            {
                Window.AddFlags(WindowManagerFlags.Fullscreen);
            }
            if (mPrefs.GetBoolean("TranslucentNavigation", true))
            {
                Window.AddFlags(WindowManagerFlags.TranslucentNavigation);
            }
            else
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentNavigation);
            }
            if (mPrefs.GetBoolean("ShowWallpaper", true))
            {
                Window.AddFlags(WindowManagerFlags.ShowWallpaper);
            }
            else
            {
                Window.ClearFlags(WindowManagerFlags.ShowWallpaper);
            }

            // Missing ints read as 0, and a stored 0 is unset and leaves the layout's value, as the
            // settings dialog treats it. The toast below shows the three stored values.
            int textSize = mPrefs.GetInt("SetTextSize", 0);
            int lineSpacing = mPrefs.GetInt("SetLineSpacing", 0);
            int textScaleX = mPrefs.GetInt("TextScaleX", 0);
            if (textSize > 0) textClock.SetTextSize(Android.Util.ComplexUnitType.Px, textSize);
            // Extra spacing is a percentage of the text size, offset by 100. With a 120 px size
            // and a stored 80, the extra is 120 * (80 - 100) / 100 = -24 px, which draws lines
            // closer; 100 adds nothing. TextSize is read after the line above, so it already holds
            // the stored size when one is set.
            if (lineSpacing > 0) textClock.SetLineSpacing(textClock.TextSize * (lineSpacing - 100) / 100, 1);
            // The value is stored as a percent: 150 becomes a horizontal stretch of 1.5.
            if (textScaleX > 0) textClock.TextScaleX = textScaleX / 100f;
            RunOnUiThread(() => Toast.MakeText(this, textSize.ToString() + " " + lineSpacing.ToString() + " " + textScaleX.ToString(), ToastLength.Long).Show());

            mAdView = FindViewById<AdView>(Resource.Id.adView);
            var adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);

            mAdView1 = FindViewById<AdView>(Resource.Id.adView1);
            var adRequest1 = new AdRequest.Builder().Build();
            mAdView1.LoadAd(adRequest1);

        }
        /// <summary>
        /// The settings activity reads and changes this window through global.mainActivity, so the
        /// field must be set before StartActivity.
        /// </summary>
        private void settings()
        {
            global.mainActivity = this;
            var subActivity = new  Intent(this,typeof(settings));
            StartActivity(subActivity);
        }
        /// <summary>
        /// Sets only HideNavigation, which replaces any other visibility flags on the layout. The
        /// system clears it on the next touch, which is why OnCreate, a tap and settings.Save call
        /// this. Any exception is swallowed and leaves the bars as they were.
        /// </summary>
        public void HideNavOnMe()
        {
            try
            {
                ll.SystemUiVisibility = (StatusBarVisibility)(
                                    SystemUiFlags.HideNavigation
                                    );
            }
            catch
            {

            }
        }
        /// <summary>
        /// Asks the launcher, through the install-shortcut broadcast, to add a home-screen shortcut
        /// that starts this activity with a text extra.
        /// </summary>
        private void addShortcut()
        {
            Intent shortcutIntent = new Intent(this.ApplicationContext, typeof(MainActivity));
            shortcutIntent.SetAction("android.intent.action.MAIN");
            shortcutIntent.PutExtra("my_text", "This is my text to send. Jane Sample");
            
            Intent intent = new Intent();
            intent.PutExtra(Intent.ExtraShortcutIntent, shortcutIntent);
            intent.PutExtra(Intent.ExtraShortcutName, "Facebook");
            // A downloaded icon is passed as a bitmap. If the download returns null, the bundled
            // clock drawable is passed as an icon resource instead.
            Bitmap b = downloadImage("https://www.google.com/s2/favicons?domain=facebook.com");
            if (b == null)
                intent.PutExtra(Intent.ExtraShortcutIconResource,
                    Intent.ShortcutIconResource.FromContext(this.ApplicationContext, Resource.Drawable.clock_PNG6611));
           else
                 intent.PutExtra(Intent.ExtraShortcutIcon, b);
            intent.PutExtra("duplicate", false);
            intent.SetAction("com.android.launcher.action.INSTALL_SHORTCUT");
            this.ApplicationContext.SendBroadcast(intent);

        }
        /// <summary>
        /// Returns a 256x256 bitmap, stretched without filtering, or null if the download fails or
        /// the data is no image.
        /// </summary>
        public static Bitmap downloadImage(string url)
        {
            using WebClient webClient = new WebClient();
            Bitmap image = null;
            BitmapFactory.Options bmOptions = new BitmapFactory.Options();
            bmOptions.InSampleSize = 1;
            try
            {
                // Blocks the calling thread until the whole body has arrived.
                byte[] data = webClient.DownloadData(url);
                System.IO.Stream imageStream = new System.IO.MemoryStream(data);
                image = BitmapFactory.DecodeStream(imageStream, null, bmOptions);
                if (image != null) image = Bitmap.CreateScaledBitmap(image, 256, 256, false);

                imageStream.Close();

            }
            catch (IOException e)
            {
                // This is Java.IO.IOException, since System.IO is only used fully qualified. Other
                // exception types are not caught and reach the caller.
                e.PrintStackTrace();
            }
            catch (WebException e)
            {
                System.Console.Error.WriteLine(e);
            }
            return image;
        }
        private void OpenLinkWithChrome()
        {

        }




    }
}
