// Scene-building helpers: objects are made inactive, their fields set, then activated together, as a loaded scene.
// Art is blank: a field that holds art or a UI part and that the scene leaves empty gets a placeholder named after it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;


namespace Start
{
    public static class Build
    {
        // A new object, inactive until its scene is activated, under a parent, with these components.
        public static GameObject Make(string name, Transform parent = null, params Type[] components)
        {
            GameObject go = new GameObject(name, false);
            if (parent != null) go.transform.parent = parent;
            foreach (Type t in components) go.AddComponent(t);
            return go;
        }
        public static T Make<T>(string name, Transform parent = null) where T : Component
        {
            return Make(name, parent, typeof(T)).GetComponent<T>();
        }
        // A UI part or sprite: the component with a renderer, as EZ GUI's have.
        public static T Part<T>(string name, Transform parent) where T : Component
        {
            GameObject go = Make(name, parent, typeof(T) == typeof(Transform) ? new Type[0] : new[] { typeof(T) });
            if (typeof(T) == typeof(Transform)) return (T)(Component)go.transform;
            if (!go.GetComponent<Renderer>()) go.AddComponent<MeshRenderer>().material.mainTexture = new Texture2D(1, 1) { name = name };
            if (typeof(UIButton).IsAssignableFrom(typeof(T)) || typeof(SpriteRoot).IsAssignableFrom(typeof(T)))
                ((SpriteRoot)(Component)go.GetComponent<T>()).manager = go.AddComponent<SpriteManager2>();
            return go.GetComponent<T>();
        }

        // Named children as the code finds them: "name" (a SpriteText), "name:Type", "name:TypeA+TypeB" or "a/b:Type".
        public static void Parts(GameObject parent, params string[] specs) { Parts(parent.transform, specs); }
        public static void Parts(Component parent, params string[] specs)
        {
            foreach (string spec in specs)
            {
                string[] pathAndTypes = spec.Split(':');
                Transform at = parent.transform;
                string[] path = pathAndTypes[0].Split('/');
                for (int i = 0; i < path.Length - 1; i++) at = at.FindChild(path[i]) ?? Make(path[i], at).transform;
                string[] types = (pathAndTypes.Length > 1 ? pathAndTypes[1] : Kind(path[path.Length - 1])).Split('+');
                Transform child = at.FindChild(path[path.Length - 1]);
                GameObject go = child ? child.gameObject : ((Component)typeof(Build).GetMethod("Part").MakeGenericMethod(Engine.FindType(types[0]))
                    .Invoke(null, new object[] { path[path.Length - 1], at })).gameObject;
                foreach (string t in types.Skip(1)) go.AddComponent(t);
            }
        }

        // What a part is, by the name the code finds it under (texts otherwise).
        static string Kind(string name)
        {
            switch (name)
            {
                case "name": return "SimpleSprite+SystemFontRenderer";
                case "photo": case "photo front": return "SimpleSprite";
                case "button": case "buttonFront": case "buttonNext": return "UIButton";
                case "gauge": return "UIProgressBar";
                case "image": case "back": case "rabbit": case "windowBack": case "star0": case "star1": case "star2":
                case "medal": case "medal0": case "medal1": case "lock": case "coin image": return "PackedSprite";
                case "scroll - Knob": return "Transform";
                default: return "SpriteText";
            }
        }

        // An array of n parts named after the field, as a scene holds them.
        public static T[] Parts<T>(Component owner, string name, int count) where T : Component
        {
            return Enumerable.Range(0, count).Select(i => Part<T>(name + i, owner.transform)).ToArray();
        }

        static readonly Type[] partTypes =
        {
            typeof(SpriteText), typeof(SpriteRoot), typeof(UIScrollList), typeof(UIListItemContainer), typeof(SpriteManager2),
            typeof(Renderer), typeof(AudioSource), typeof(Camera), typeof(Collider), typeof(Rigidbody), typeof(GUITexture), typeof(Animation)
        };
        static readonly Type[] assetTypes = { typeof(Texture), typeof(Material), typeof(AudioClip), typeof(Font), typeof(GUISkin), typeof(Mesh), typeof(Shader) };

        // Fills what Unity's loading would: arrays, lists, strings and plain serializable data are never null; art and
        // UI parts the scene leaves empty get blank placeholders named after their fields (UI parts as children).
        public static T Fill<T>(T component) where T : Component { return Fill(component, component.transform); }
        public static T Fill<T>(T component, Transform partsUnder) where T : Component
        {
            for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.GetValue(component) != null) continue;
                    object value = Blank(f.FieldType, f.Name, partsUnder);
                    if (value != null) f.SetValue(component, value);
                }
            return component;
        }
        static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
        }
        static object Blank(Type type, string name, Transform owner)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (assetTypes.Any(a => a.IsAssignableFrom(type)))
            {
                Type make = type == typeof(Texture) ? typeof(Texture2D) : type;
                UnityEngine.Object asset = make == typeof(Material) ? new Material((Shader)null)
                    : make == typeof(Texture2D) ? new Texture2D(1, 1) : (UnityEngine.Object)Activator.CreateInstance(make, true);
                asset.name = name;
                return asset;
            }
            if (type == typeof(GameObject)) return Make(name, owner, typeof(MeshRenderer));
            if (type == typeof(Transform)) return Make(name, owner).transform;
            if (partTypes.Any(p => p.IsAssignableFrom(type)) && !type.IsAbstract)
                return typeof(Build).GetMethod("Part").MakeGenericMethod(type).Invoke(null, new object[] { name, owner });
            if (type.IsClass && !typeof(UnityEngine.Object).IsAssignableFrom(type) && type.GetCustomAttribute<SerializableAttribute>() != null
                && type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            return null;
        }

        // A prefab: built like a scene object, filled, then kept out of the scene for Instantiate to clone.
        public static T Prefab<T>(string name, params Type[] more) where T : Component
        {
            GameObject go = Make(name, null, new[] { typeof(T) }.Concat(more).ToArray());
            return go.GetComponent<T>();
        }
    }
}
