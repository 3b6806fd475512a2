// Stand-in for Unity's built-in components and assets (renderers, camera, audio, textures, materials).
// Nothing is drawn or played: each keeps the values it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public readonly Type type; public RequireComponent(Type t) { type = t; } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }
    public class ExecuteInEditMode : Attribute { }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }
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
        public byte[] EncodeToPNG() { return new byte[0]; }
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
        public void SetFloat(string property, float v) { properties[property] = v; }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 GetTextureOffset(string property) { return properties.TryGetValue(property + "_Offset", out object v) ? (Vector2)v : Vector2.zero; }
        public void SetTextureOffset(string property, Vector2 offset) { properties[property + "_Offset"] = offset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] materialList = { new Material((Shader)null) };
        public Material material { get { return materialList[0]; } set { materialList[0] = value; } }
        public Material sharedMaterial { get { return materialList[0]; } set { materialList[0] = value; } }
        public Material[] materials { get { return materialList; } set { materialList = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { public float time; }


    public class Camera : Behaviour
    {
        public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }
        public static Camera mainCamera { get { return main; } }
        public float far { get { return farClipPlane; } set { farClipPlane = value; } }
        public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
        public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        // Projection of a world point: viewport x and y in 0..1, z the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float halfHeight = orthographic ? orthographicSize : Mathf.Max(p.z, 1e-5f) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(0.5f + p.x / (halfHeight * aspect) * 0.5f, 0.5f + p.y / halfHeight * 0.5f, p.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float halfHeight = orthographic ? orthographicSize : v.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 p = new Vector3((v.x - 0.5f) * 2 * halfHeight * aspect, (v.y - 0.5f) * 2 * halfHeight, v.z);
            return transform.position + transform.rotation * p;
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public RenderTexture targetTexture;
        public int cullingMask = -1;
        public float orthographicSize = 5f, fieldOfView = 60f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public bool orthographic;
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
