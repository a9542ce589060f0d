// Stand-in for the rest of the Android runtime that the app names: Android.OS, Android.Runtime and the Java classes
// of Java.IO, with the namespaces that it imports and takes nothing from. It is not Android: see README.md.
namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // The ids in Resource.Designer.cs are final: the stand-in has no library resources to renumber.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Java.IO
{
    public class IOException : System.Exception
    {
        public void PrintStackTrace()
        {
            System.Console.Error.WriteLine(this);
        }
    }
}

namespace Java.Lang { }

namespace Android.Text.Method { }

namespace Android.Webkit { }

namespace Android.Media { }
