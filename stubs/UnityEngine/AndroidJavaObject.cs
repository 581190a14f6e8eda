// Stand-in for the engine's bridge to Java classes on the device (UnityEngine.AndroidJavaObject):
// it creates an instance of the class that stubs/ holds under that Java class's full name and calls
// its methods by name.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object instance;

        public AndroidJavaObject(string className, params object[] args)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
            instance = Activator.CreateInstance(type, args);
        }

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        public T Call<T>(string methodName, params object[] args) =>
            (T)instance.GetType().GetMethod(methodName).Invoke(instance, args);
    }
}
