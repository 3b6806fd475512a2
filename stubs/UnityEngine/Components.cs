// Stand-in for Unity's built-in components and assets (renderers, camera, audio, textures, materials).
// Nothing is drawn or played: each keeps the values it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }
    public class ExecuteInEditMode : Attribute { }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public int width, height;
        static int nextNativeId = 1;
        readonly int nativeId = nextNativeId++;
        public int GetNativeTextureID() { return nativeId; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height;
            pixels = new Color[width * height];
        }
        public void SetPixel(int x, int y, Color c) { pixels[y * width + x] = c; }
        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public int renderQueue = 2000;
        public Shader shader;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { mainTexture = source.mainTexture; color = source.color; renderQueue = source.renderQueue; shader = source.shader; }
        public void SetColor(string property, Color c) { if (property == "_Color") color = c; properties[property] = c; }
        public Color GetColor(string property) { return property == "_Color" ? color : properties.TryGetValue(property, out object v) ? (Color)v : Color.white; }
        public void SetFloat(string property, float v) { properties[property] = v; }
        public void SetTexture(string property, Texture t) { if (property == "_MainTex") mainTexture = t; properties[property] = t; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] materialList = { new Material((Shader)null) };
        public Material material { get { return materialList[0]; } set { materialList[0] = value; } }
        public Material sharedMaterial { get { return materialList[0]; } set { materialList[0] = value; } }
        public Material[] materials { get { return materialList; } set { materialList = value; } }
        public Material[] sharedMaterials { get { return materialList; } set { materialList = value; } }
        public bool isVisible { get { return enabled && gameObject.activeSelf; } }
    }
    public class MeshRenderer : Renderer { }

    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public RenderTexture targetTexture;
        public int cullingMask = -1;
        public float orthographicSize = 5f, fieldOfView = 60f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public bool orthographic;
        public CameraClearFlags clearFlags;
        // No renderer: a render draws nothing.
        public void Render() { }
    }

    public class GUIElement : Behaviour { }
    public class GUILayer : Behaviour { }
    public class GUIText : GUIElement
    {
        public string text;
        public int fontSize;
    }
}

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero, size = Vector3.one;
    }
    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true;
        public float mass = 1f, drag, angularDrag = 0.05f;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, playOnAwake = true, mute;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class Animation : Behaviour
    {
    }
}
