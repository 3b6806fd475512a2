// A new run of the program starts with the game's static fields as they were first initialised: the start can run
// the game more than once in one process (the tests do), so it keeps their first values and puts them back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Start
{
    static class Statics
    {
        static List<KeyValuePair<FieldInfo, object>> first;

        public static void FreshRun()
        {
            if (first == null)
            {
                Type[] types = typeof(V3Manager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).ToArray();
                foreach (Type t in types) RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                first = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    .Where(f => !f.IsLiteral).Select(f => new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null)))).ToList();
                return;
            }
            foreach (KeyValuePair<FieldInfo, object> p in first)
            {
                object value = Copy(p.Value);
                if (!p.Key.IsInitOnly) p.Key.SetValue(null, value);
                else if (p.Value is IList && !(p.Value is Array)) { IList list = (IList)p.Key.GetValue(null); list.Clear(); foreach (object o in (IList)value) list.Add(o); }
            }
        }

        static object Copy(object value)
        {
            if (value is Array) return ((Array)value).Clone();
            if (value is IDictionary)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry e in (IDictionary)value) copy[e.Key] = e.Value;
                return copy;
            }
            if (value is ICollection && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
            return value;
        }
    }
}
