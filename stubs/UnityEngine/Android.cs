// Stand-in for Unity's AndroidJavaObject (UnityEngine): there is no Java here, so it makes the C#
// stand-in class of that Java name and calls its methods by name.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object instance;

        public AndroidJavaObject(string className, params object[] args) =>
            instance = Activator.CreateInstance(Type.GetType(className, true), args);

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        public T Call<T>(string methodName, params object[] args) =>
            (T)instance.GetType().GetMethod(methodName).Invoke(instance, args);
    }
}
