// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass (not Unity itself): there is no Android device
// or Java VM here, so these only hold the class name; calls do nothing and return the type's default value
// (a Java object asked for is another empty holder).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;
        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Empty<ReturnType>(); }
        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Empty<ReturnType>(); }
        public FieldType Get<FieldType>(string fieldName) { return Empty<FieldType>(); }
        public FieldType GetStatic<FieldType>(string fieldName) { return Empty<FieldType>(); }
        public void Dispose() { }

        T Empty<T>()
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(m_ClassName) : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
