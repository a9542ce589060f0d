// Stand-in for Android.Content of the Android runtime: the context, intents and shared preferences, which the stand-in
// keeps in a file so that a commit survives to the next launch. It is not Android: see README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public class Context
    {
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return new SharedPreferences(name);
        }

        public void SendBroadcast(Intent intent)
        {
            Console.WriteLine("broadcast: " + intent);
        }
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);

        int GetInt(string key, int defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutInt(string key, int value);

        bool Commit();
    }

    /// <summary>
    /// The preferences NAME, kept beside the program in the file NAME.prefs, a line "key=value" each. Edit works on a
    /// fresh copy of the file, and Commit writes that copy back.
    /// </summary>
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly string file;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public SharedPreferences(string name)
        {
            file = Path.Combine(AppContext.BaseDirectory, name + ".prefs");
            if (File.Exists(file))
            {
                foreach (var line in File.ReadAllLines(file))
                {
                    var pair = line.Split('=', 2);
                    values[pair[0]] = pair[1];
                }
            }
        }

        public bool GetBoolean(string key, bool defValue)
        {
            return values.TryGetValue(key, out var value) ? bool.Parse(value) : defValue;
        }

        public int GetInt(string key, int defValue)
        {
            return values.TryGetValue(key, out var value) ? int.Parse(value) : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new SharedPreferences(Path.GetFileNameWithoutExtension(file));
        }

        public ISharedPreferencesEditor PutBoolean(string key, bool value)
        {
            values[key] = value.ToString();
            return this;
        }

        public ISharedPreferencesEditor PutInt(string key, int value)
        {
            values[key] = value.ToString();
            return this;
        }

        public bool Commit()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
            return true;
        }
    }

    public class Intent
    {
        public const string ExtraShortcutIntent = "android.intent.extra.shortcut.INTENT";
        public const string ExtraShortcutName = "android.intent.extra.shortcut.NAME";
        public const string ExtraShortcutIcon = "android.intent.extra.shortcut.ICON";
        public const string ExtraShortcutIconResource = "android.intent.extra.shortcut.ICON_RESOURCE";

        // The activity class that StartActivity creates.
        internal readonly Type Component;
        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        private string action;

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent SetAction(string action)
        {
            this.action = action;
            return this;
        }

        // Takes a string, a bool or a parcelable: an intent, a ShortcutIconResource or a bitmap.
        public Intent PutExtra(string name, object value)
        {
            extras[name] = value;
            return this;
        }

        public override string ToString()
        {
            return action + " " + Component + " {" + string.Join(", ", extras.Select(pair => pair.Key + "=" + pair.Value)) + "}";
        }

        public class ShortcutIconResource
        {
            private int resourceId;

            public static ShortcutIconResource FromContext(Context context, int resourceId)
            {
                return new ShortcutIconResource { resourceId = resourceId };
            }

            public override string ToString()
            {
                return "resource " + resourceId;
            }
        }
    }
}

namespace Android.Content.PM { }

namespace Android.Content.Res { }
