using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Records each callback the plugin hands on: the interface method's name and its arguments.
public class Callbacks : DispatchProxy
{
    public List<KeyValuePair<string, object[]>> Got = new List<KeyValuePair<string, object[]>>();

    protected override object Invoke(MethodInfo method, object[] args)
    {
        Got.Add(new KeyValuePair<string, object[]>(method.Name, args));
        return null;
    }

    public T As<T>()
    {
        T proxy = DispatchProxy.Create<T, Callbacks>();
        ((Callbacks)(object)proxy).Got = Got;
        return proxy;
    }

    // The arguments of the last call of that name.
    public object[] Last(string name) { return Got.Last(p => p.Key == name).Value; }
    public int Count(string name) { return Got.Count(p => p.Key == name); }
    public HSPResult Result(string name) { return Last(name).OfType<HSPResult>().Single(); }

    // A fresh engine with the plugin's controller on a GameObject, its instance created through the platform stand-in.
    public static void StartPlatform()
    {
        Engine.Reset();
        new GameObject("HSPUnityPluginController").AddComponent<HSPUnityPluginController>();
        HSPCore.CreateInstance(10170, "EVVETIA", "1.0.3");
    }
}
