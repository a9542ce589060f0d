// Stand-in for Android.Views, Android.Widget and Android.Util of the Android runtime: the window, the views that the
// layouts hold and the toast, kept as state that the stand-in device (Device.cs) prints. It is not Android: see
// README.md.
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        Fullscreen = 0x400,
        ShowWallpaper = 0x100000,
        TranslucentStatus = 0x4000000,
        TranslucentNavigation = 0x8000000
    }

    [Flags]
    public enum SystemUiFlags
    {
        HideNavigation = 0x2
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1
    }

    public class WindowManagerLayoutParams
    {
        public WindowManagerFlags Flags { get; set; }
    }

    public class Window
    {
        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        public void AddFlags(WindowManagerFlags flags)
        {
            Attributes.Flags |= flags;
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
            Attributes.Flags &= ~flags;
        }

        // The stand-in device draws nothing, so it keeps no background.
        public void SetBackgroundDrawable(Drawable drawable)
        {
        }
    }

    public class WindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display
    {
        // The stand-in screen has no size that the app reads, so there is nothing to fill in.
        public void GetMetrics(DisplayMetrics outMetrics)
        {
        }
    }

    public class View
    {
        public int Id { get; set; }

        public StatusBarVisibility SystemUiVisibility { get; set; }

        public event EventHandler Click;

        public event EventHandler LongClick;

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public bool PerformLongClick()
        {
            LongClick?.Invoke(this, EventArgs.Empty);
            return LongClick != null;
        }

        // Takes one attribute of the layout element that the view is inflated from: @+id/NAME is Resource.Id.NAME.
        internal virtual void Set(string attribute, string value)
        {
            if (attribute == "id")
            {
                Id = Device.Id(value.Substring(value.IndexOf('/') + 1)).Value;
            }
        }

        public override string ToString()
        {
            return "navigation bar " + (SystemUiVisibility.HasFlag((StatusBarVisibility)SystemUiFlags.HideNavigation) ? "hidden" : "shown");
        }
    }
}

namespace Android.Widget
{
    public class LinearLayout : View
    {
    }

    public class TextView : View
    {
        /// <summary>
        /// Protected in this stub. Android's TextView.Text is public and can be set from code.
        /// </summary>
        protected string Text { get; set; }

        internal override void Set(string attribute, string value)
        {
            if (attribute == "text")
            {
                Text = value;
            }
            base.Set(attribute, value);
        }
    }

    public class Button : TextView
    {
        public override string ToString()
        {
            return "[" + Text + "]";
        }
    }

    public class CheckBox : Button
    {
        public bool Checked { get; set; }

        // As on Android, a click toggles the box before the click handlers run.
        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }

        public override string ToString()
        {
            return (Checked ? "[x] " : "[ ] ") + Text;
        }
    }

    public class TextClock : TextView
    {
        // In px.
        public float TextSize { get; private set; }

        public float LineSpacingExtra { get; private set; }

        public float LineSpacingMultiplier { get; private set; } = 1;

        public float TextScaleX { get; set; } = 1;

        // The stand-in knows one unit, px.
        public void SetTextSize(ComplexUnitType unit, float size)
        {
            TextSize = size;
        }

        public void SetLineSpacing(float add, float mult)
        {
            LineSpacingExtra = add;
            LineSpacingMultiplier = mult;
        }

        internal override void Set(string attribute, string value)
        {
            if (attribute == "textSize")
            {
                TextSize = float.Parse(value.Replace("px", ""), CultureInfo.InvariantCulture);
            }
            base.Set(attribute, value);
        }

        public override string ToString()
        {
            return DateTime.Now.ToString("HH:mm") + ", text size " + TextSize + " px, line spacing " + LineSpacingExtra + " px x " + LineSpacingMultiplier + ", scale x " + TextScaleX;
        }
    }

    public class SeekBar : View
    {
        private int max = 100;
        private int progress;

        /// <summary>
        /// This stub passes EventArgs.Empty. Xamarin's SeekBar.ProgressChanged uses
        /// SeekBar.ProgressChangedEventArgs, which carry the progress and whether the user made the
        /// change.
        /// </summary>
        public event EventHandler ProgressChanged;

        // Kept within 0..max; a change raises ProgressChanged.
        public int Progress
        {
            get { return progress; }
            set
            {
                value = Math.Clamp(value, 0, max);
                if (value != progress)
                {
                    progress = value;
                    ProgressChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        internal override void Set(string attribute, string value)
        {
            if (attribute == "max")
            {
                max = int.Parse(value);
            }
            if (attribute == "progress")
            {
                Progress = int.Parse(value);
            }
            base.Set(attribute, value);
        }

        public override string ToString()
        {
            return progress + "/" + max;
        }
    }

    public enum ToastLength
    {
        Short,
        Long
    }

    public class Toast
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Context and duration are ignored here, and Show prints the text at once. On Android the
        /// toast stays on screen for a short or long time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            Console.WriteLine("toast: " + text);
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
    }

    public enum ComplexUnitType
    {
        Px = 0
    }
}
