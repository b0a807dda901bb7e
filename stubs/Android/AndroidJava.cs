/*
 * Stands in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable).
 * There is no Java side here: each call is written to the log and answers a blank result (a new
 * object for object results, "" for strings, the default for values); nothing throws. A runnable
 * handed to runOnUiThread runs at once, as the device's UI thread would run it.
 */
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        string _className;

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android call " + _className + "." + methodName);
            if (methodName == "runOnUiThread" && args.Length > 0 && args[0] is AndroidJavaRunnable)
            {
                ((AndroidJavaRunnable)args[0])();
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Blank<T>(methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("Android static call " + _className + "." + methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return Blank<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("Android static field " + _className + "." + fieldName);
            return Blank<T>(fieldName);
        }

        public void Dispose()
        {
        }

        T Blank<T>(string memberName)
        {
            if (typeof(T) == typeof(string))
            {
                return (T)(object)"";
            }
            if (typeof(T).IsAssignableFrom(typeof(AndroidJavaObject)))
            {
                return (T)(object)new AndroidJavaObject(_className + "." + memberName);
            }
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }
}
