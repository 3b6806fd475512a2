// Stand-in for the rest of the engine the game names: GUI skins and textures, fonts, meshes, gizmos, resources,
// the iPhone-era helpers. Nothing is drawn: each keeps the value it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Font : Object { }
    public class GUIStyle { public Font font; public int fontSize; }
    public class GUISkin : Object { public Font font; public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(); }
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = Color.white;
        public Rect pixelInset;
    }
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
        public void CombineMeshes(CombineInstance[] combine)
        {
            List<Vector3> v = new List<Vector3>();
            foreach (CombineInstance c in combine) if (c.mesh != null) foreach (Vector3 p in c.mesh.vertices) v.Add(c.transform.MultiplyPoint3x4(p));
            vertices = v.ToArray();
        }
    }
    public struct CombineInstance { public Mesh mesh; public Matrix4x4 transform; public int subMeshIndex; }
    public class MeshFilter : Component { public Mesh mesh = new Mesh(); public Mesh sharedMesh; }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawWireSphere(Vector3 c, float r) { }
        public static void DrawWireCube(Vector3 c, Vector3 s) { }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public static class iPhoneUtils
    {
        public static int vibrations;
        public static void Vibrate() { vibrations++; }
    }

    public static class iPhoneKeyboard
    {
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
    }
}
