/*
 * A dialog for the clock's look works on the main activity through global.mainActivity. Checkboxes
 * start from the main window's current flags, and sliders start from its clock or from stored
 * values. Moving a slider previews the change on the clock at once. Save applies the checkboxes to
 * the main window and commits all seven values to the "androidclock" preferences that
 * MainActivity.OnCreate reads. It then closes the dialog and hides the navigation bar again.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;


namespace androidclock
{
    /// <summary>
    /// Holds the main activity so the settings dialog can change its window and clock. It is set
    /// when MainActivity starts, so a recreated one replaces the old, and again by
    /// MainActivity.settings.
    /// </summary>
    public static class global
    {
        public static Activity mainActivity;
        
    }
    [Activity(Label = "Settings", Theme = "@android:style/Theme.Holo.Dialog")]
    public class settings : Activity
    {
        private CheckBox chk1;
        private CheckBox chk2;
        private CheckBox chk3;
        private CheckBox chk4;
        private SeekBar SeekBar1;
        private SeekBar SeekBar2;
        private SeekBar SeekBar3;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.settings);
            // A transparent background lets the clock behind the dialog show through while the
            // sliders preview changes.
            Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));

            chk1 = FindViewById<CheckBox>(Resource.Id.checkBox1);
            // Checkbox states come from the flags the main window has now, not from preferences,
            // so they show what is applied.
            chk1.Checked = global.mainActivity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.TranslucentStatus);

            chk2 = FindViewById<CheckBox>(Resource.Id.checkBox2);
            // Checked means the Fullscreen flag is absent, matching how the "Fullscreen"
            // preference is read and written.
            chk2.Checked = !global.mainActivity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.Fullscreen);

            chk3 = FindViewById<CheckBox>(Resource.Id.checkBox3);
            chk3.Checked = global.mainActivity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.TranslucentNavigation);

            chk4 = FindViewById<CheckBox>(Resource.Id.checkBox4);
            chk4.Checked = global.mainActivity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.ShowWallpaper);

            var textClock = global.mainActivity.FindViewById<TextClock>(Resource.Id.textClock1);
            ISharedPreferences mPrefs = Android.App.Application.Context.GetSharedPreferences("androidclock", FileCreationMode.Private);
            SeekBar1 = FindViewById<SeekBar>(Resource.Id.seekBar1);
            // Starts at the clock's current size in px, truncated. The handler is attached only
            // after this, so setting Progress here fires no preview.
            SeekBar1.Progress = (int)textClock.TextSize;
            SeekBar1.ProgressChanged+=(o,e) => ApplyTextSize();

            var lineSpacing = mPrefs.GetInt("SetLineSpacing",0);
            var textScaleX = mPrefs.GetInt("TextScaleX", 0);

            SeekBar2 = FindViewById<SeekBar>(Resource.Id.seekBar2);
            // A stored 0 counts as unset, so the slider keeps its layout default.
            if (lineSpacing >0)SeekBar2.Progress = lineSpacing;
            SeekBar2.ProgressChanged += (o, e) => ApplyLineSpacing();

            SeekBar3 = FindViewById<SeekBar>(Resource.Id.seekBar3);
            if (textScaleX > 0) SeekBar3.Progress = textScaleX;
            SeekBar3.ProgressChanged += (o, e) => ApplyTextScaleX();

            var btn1 = FindViewById<Button>(Resource.Id.button1);
            btn1.Click += (o,e) => Save();

        }
        private void Save()
        {
            // Mirrors the flag handling in MainActivity.OnCreate, so the window now matches what
            // OnCreate will apply on the next start.
            if (chk1.Checked)
            {
                global.mainActivity.Window.AddFlags(WindowManagerFlags.TranslucentStatus);
            }
            else
            {
                global.mainActivity.Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            }
            if (chk2.Checked)
            {
                global.mainActivity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
            }
            else
            {
                global.mainActivity.Window.AddFlags(WindowManagerFlags.Fullscreen);
            }
            if (chk3.Checked)
            {
                global.mainActivity.Window.AddFlags(WindowManagerFlags.TranslucentNavigation);
            }
            else
            {
                global.mainActivity.Window.ClearFlags(WindowManagerFlags.TranslucentNavigation);
            }
            if (chk4.Checked)
            {
                global.mainActivity.Window.AddFlags(WindowManagerFlags.ShowWallpaper);
            }
            else
            {
                global.mainActivity.Window.ClearFlags(WindowManagerFlags.ShowWallpaper);
            }
            ISharedPreferences mPrefs = Android.App.Application.Context.GetSharedPreferences("androidclock", FileCreationMode.Private);
            ISharedPreferencesEditor mEditor = mPrefs.Edit();


            mEditor.PutBoolean("TranslucentStatus", chk1.Checked);
            mEditor.PutBoolean("Fullscreen", chk2.Checked);
            mEditor.PutBoolean("TranslucentNavigation", chk3.Checked);
            mEditor.PutBoolean("ShowWallpaper", chk4.Checked);
            // Every slider is saved even if untouched. A slider at 0 is stored as 0, which
            // MainActivity reads as unset.
            mEditor.PutInt("SetTextSize", SeekBar1.Progress);
            mEditor.PutInt("SetLineSpacing", SeekBar2.Progress);
            mEditor.PutInt("TextScaleX", SeekBar3.Progress);

            // Commit writes synchronously, so the values are stored before the dialog closes.
            mEditor.Commit();

            // The cast requires global.mainActivity to be a MainActivity.
            Finish();
            ((MainActivity)global.mainActivity).HideNavOnMe();
        }
        /// <summary>
        /// Line spacing is derived from the size, so it is recomputed here too. A 100 px size with
        /// spacing 130 gives 100 * (130 - 100) / 100 = 30 px extra.
        /// </summary>
        private void ApplyTextSize()
        {
            var textClock = global.mainActivity.FindViewById<TextClock>(Resource.Id.textClock1);
            textClock.SetTextSize(Android.Util.ComplexUnitType.Px, SeekBar1.Progress);
            double size = SeekBar1.Progress;
            double spacing = SeekBar2.Progress;
            spacing=(spacing-100) /100;
            textClock.SetLineSpacing((float)(size*spacing), 1);

        }
        private void ApplyLineSpacing()
        {
            var textClock = global.mainActivity.FindViewById<TextClock>(Resource.Id.textClock1);
            double size = SeekBar1.Progress;
            double spacing = SeekBar2.Progress;
            spacing = (spacing - 100) / 100;
            textClock.SetLineSpacing((float)(size * spacing), 1);
        }
        /// <summary>
        /// Progress is a percent: 100 gives normal width and 50 gives half. Here 0 gives a scale of
        /// 0, while MainActivity skips a stored 0.
        /// </summary>
        private void ApplyTextScaleX()
        {
            var textClock = global.mainActivity.FindViewById<TextClock>(Resource.Id.textClock1);
            float scaleX = SeekBar3.Progress;
            scaleX /= 100;
            textClock.TextScaleX=scaleX;
        }




    }
}
