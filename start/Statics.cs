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
                if (!p.Key.IsInitOnly) p.Key.SetValue(null, Copy(p.Value));
                else if (p.Value is Array) Array.Copy((Array)p.Value, (Array)p.Key.GetValue(null), ((Array)p.Value).Length);
                else if (p.Value is ICollection) Fill(p.Key.GetValue(null), p.Value);
            }
        }

        // A collection's copy: of its kind, with its comparer, its items in their order.
        static object Copy(object value)
        {
            if (value is Array) return ((Array)value).Clone();
            if (!(value is ICollection)) return value;
            PropertyInfo comparer = value.GetType().GetProperty("Comparer");
            ConstructorInfo withComparer = comparer == null ? null : value.GetType().GetConstructor(new[] { comparer.PropertyType });
            object copy = withComparer != null ? withComparer.Invoke(new[] { comparer.GetValue(value) }) : Activator.CreateInstance(value.GetType());
            Fill(copy, value);
            return copy;
        }

        // Puts the items of a collection into another of its kind, in place of that one's own.
        static void Fill(object target, object items)
        {
            target.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(target, null);
            if (target is IDictionary)
            {
                foreach (DictionaryEntry e in (IDictionary)items) ((IDictionary)target)[e.Key] = e.Value;
                return;
            }
            MethodInfo add = target.GetType().GetMethod("Add") ?? target.GetType().GetMethod("Enqueue") ?? target.GetType().GetMethod("Push");
            // a stack lists its top first, so it is pushed from the bottom
            IEnumerable<object> order = add.Name == "Push" ? ((IEnumerable)items).Cast<object>().Reverse() : ((IEnumerable)items).Cast<object>();
            foreach (object o in order) add.Invoke(target, new[] { o });
        }
    }
}
