// Stand-in for Android.App of the Android runtime: the activity, its attribute and the application's context, for
// the stand-in device in Device.cs. It is not Android: README.md says what the phone build needs instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public bool Immersive { get; set; }
        public string Label { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        internal readonly List<View> Views = new List<View>();

        public Window Window { get; } = new Window();

        public WindowManager WindowManager { get; } = new WindowManager();

        public Context ApplicationContext => Application.Context;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Inflates the layout file that the Resource.Layout constant names: each element becomes the view class of its
        /// tag, and each attribute goes to that view.
        /// </summary>
        public void SetContentView(int layoutResID)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", "layout", Device.Name("Layout", layoutResID) + ".axml");
            foreach (var element in XDocument.Load(file).Descendants())
            {
                var tag = element.Name.LocalName.Split('.').Last();
                var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetTypes().Single(t => t.Name == tag && typeof(View).IsAssignableFrom(t)));
                foreach (var attribute in element.Attributes())
                {
                    view.Set(attribute.Name.LocalName, attribute.Value);
                }
                Views.Add(view);
            }
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Views.FirstOrDefault(v => v.Id == id);
        }

        // The stand-in device has one thread, which is the UI thread.
        public void RunOnUiThread(Action action)
        {
            action();
        }

        public void StartActivity(Intent intent)
        {
            Start(intent.Component);
        }

        // Takes this activity off the stack; the calling method goes on.
        public void Finish()
        {
            Device.Stack.Remove(this);
        }

        /// <summary>
        /// Creates the activity, puts it on top of the stack and calls its OnCreate.
        /// </summary>
        internal static Activity Start(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            Device.Stack.Add(activity);
            activity.OnCreate(null);
            return activity;
        }
    }
}
