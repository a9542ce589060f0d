// Stand-in for the Android device: it starts the app's MainLauncher activity, keeps the activity stack, delivers the
// touches typed on standard input and prints the screen after each. It is not Android: see README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static class Device
    {
        // Bottom first: the last activity is the one on top, which takes the touches.
        public static readonly List<Activity> Stack = new List<Activity>();

        public static void Main()
        {
            Launch();
            Print();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Touch(line);
                Print();
            }
        }

        /// <summary>
        /// Starts the app as a new process does: an empty stack, then the activity marked MainLauncher.
        /// </summary>
        public static Activity Launch()
        {
            Stack.Clear();
            return Activity.Start(typeof(Device).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
        }

        /// <summary>
        /// Delivers "tap ID", "hold ID" (a long press) or "slide ID N" (moves a seek bar to N) to the view ID of the top
        /// activity. As on Android, the touch first shows the navigation bar again.
        /// </summary>
        public static void Touch(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int progress = 0;
            if (words.Length < 2 || !(words[0] == "tap" || words[0] == "hold" || words[0] == "slide" && words.Length == 3 && int.TryParse(words[2], out progress)))
            {
                Console.WriteLine("unknown touch: " + line);
                return;
            }
            var id = Id(words[1]);
            var view = id == null ? null : Stack.Last().FindViewById<View>(id.Value);
            if (view == null || words[0] == "slide" && !(view is SeekBar))
            {
                Console.WriteLine("no view to " + words[0] + " here: " + words[1]);
                return;
            }
            foreach (var shown in Stack.SelectMany(a => a.Views))
            {
                shown.SystemUiVisibility &= ~(StatusBarVisibility)SystemUiFlags.HideNavigation;
            }
            if (words[0] == "tap")
            {
                view.PerformClick();
            }
            else if (words[0] == "hold")
            {
                view.PerformLongClick();
            }
            else
            {
                ((SeekBar)view).Progress = progress;
            }
        }

        // Every activity on the stack, bottom first, with its window flags and each view by id name with its state.
        public static void Print()
        {
            foreach (var activity in Stack)
            {
                var type = activity.GetType();
                Console.WriteLine("== " + (type.GetCustomAttribute<ActivityAttribute>().Label ?? type.Name) + ", window flags: " + activity.Window.Attributes.Flags);
                foreach (var view in activity.Views)
                {
                    Console.WriteLine("   " + Name("Id", view.Id) + ": " + view);
                }
            }
        }

        // The app's resource constants, Resource.KIND.NAME.
        static Type R(string kind)
        {
            return typeof(Device).Assembly.GetTypes().Single(t => t.Name == "Resource").GetNestedType(kind);
        }

        // Resource.Id.NAME, or null where the app has no such id.
        internal static int? Id(string name)
        {
            return (int?)R("Id").GetField(name)?.GetValue(null);
        }

        internal static string Name(string kind, int value)
        {
            return R(kind).GetFields().First(f => (int)f.GetValue(null) == value).Name;
        }
    }
}
