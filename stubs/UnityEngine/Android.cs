// Stands in for Unity's bridge to the phone's Java side: classes and objects made by class name,
// each call logged with its arguments. A string constant answers its own name, an object result
// a new stand-in object. Nothing runs on a phone.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        void Trace(string kind, string name, object[] args)
        {
            Debug.Log("Android " + className + "." + kind + " " + name + "(" + string.Join(", ", args) + ")");
        }

        T Answer<T>(string name)
        {
            if (typeof(T) == typeof(string)) return (T)(object)name;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + name);
            return default(T);
        }

        public T GetStatic<T>(string fieldName) { Trace("GetStatic", fieldName, new object[0]); return Answer<T>(fieldName); }
        public void Call(string methodName, params object[] args) { Trace("Call", methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Trace("Call", methodName, args); return Answer<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) { Trace("CallStatic", methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Trace("CallStatic", methodName, args); return Answer<T>(methodName); }

        public override string ToString() { return className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
