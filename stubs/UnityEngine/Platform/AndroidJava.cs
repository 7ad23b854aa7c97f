// Stand-in for UnityEngine's AndroidJavaObject, AndroidJavaClass and AndroidJNI on a device that is not Android: calls do nothing and answer default (the engine can't be had here).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public void Call(string methodName, params object[] args) { }

        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

        public void CallStatic(string methodName, params object[] args) { }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

        public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }

        public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }

        public void SetStatic<FieldType>(string fieldName, FieldType val) { }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public static class AndroidJNI
    {
        public static IntPtr ExceptionOccurred() { return IntPtr.Zero; }

        public static void ExceptionDescribe() { }

        public static void ExceptionClear() { }
    }
}
