// Stand-in for Unity's Android bridge: AndroidJavaClass/AndroidJavaObject reach, by reflection, the C# class
// whose full name is the Java class name (the native side's stand-ins live in stubs/Platform).
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected Type javaClass;
        protected object instance;

        protected AndroidJavaObject() { }
        internal AndroidJavaObject(object instance) { this.instance = instance; javaClass = instance.GetType(); }
        public AndroidJavaObject(string className, params object[] args)
        {
            javaClass = Find(className);
            instance = Activator.CreateInstance(javaClass, args);
        }

        protected static Type Find(string className)
        {
            Type t = Engine.FindType(className);
            if (t == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
            return t;
        }

        // Chooses the overload whose parameter list takes these arguments.
        object Dispatch(object target, string methodName, object[] args)
        {
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            MethodInfo method = javaClass.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && Takes(m.GetParameters(), args));
            if (method == null)
                throw new Exception("java.lang.NoSuchMethodError: " + javaClass.FullName + "." + methodName + "(" + args.Length + " arguments)");
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
        static bool Takes(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length) return false;
            for (int i = 0; i < args.Length; i++)
            {
                Type p = parameters[i].ParameterType;
                if (args[i] == null ? p.IsValueType : !p.IsInstanceOfType(args[i])) return false;
            }
            return true;
        }
        static T Convert<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && value != null && !(value is AndroidJavaObject)) return (T)(object)new AndroidJavaObject(value);
            return (T)value;
        }

        public void Call(string methodName, params object[] args) { Dispatch(instance, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Convert<T>(Dispatch(instance, methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { Dispatch(null, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Convert<T>(Dispatch(null, methodName, args)); }
        public T GetStatic<T>(string fieldName)
        {
            FieldInfo f = javaClass.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            object value = f != null ? f.GetValue(null) : javaClass.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null);
            return Convert<T>(value);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { javaClass = Find(className); }
    }
}
