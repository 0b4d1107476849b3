// A plain stand-in for the Unity engine's Android bridge (not Unity's code). There is no
// Android here: the objects record what is called on them, and the activity's
// startActivity prints the intent with all that was put on it.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly object[] args;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        /// <summary>Builder calls return the object called; java.io.File's exists checks the real file.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (className == "java.io.File" && methodName == "exists") return (T)(object)File.Exists((string)this.args[0]);
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (methodName == "startActivity") Debug.Log("startActivity: " + string.Join(" ", args.Select(Describe)));
        }

        void Record(string methodName, object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.ToString() : a)) + ")");
        }

        static string Describe(object o) { return o is AndroidJavaObject j ? j.Describe() : o + ""; }

        string Describe() { return className + (calls.Count > 0 ? " " + string.Join(" ", calls) : ""); }

        public override string ToString() { return className + "(" + string.Join(", ", args.Select(a => a + "")) + ")"; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>A string field gives its name; an object field gives an object named after it.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)fieldName;
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        /// <summary>Gives an object of this class made from the arguments (android.net.Uri.fromFile gives one for the file).</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className, args);
        }
    }
}
