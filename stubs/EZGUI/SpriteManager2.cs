// Replacement for the free SpriteManager, renamed Sprite2/SpriteManager2 in this project, with its additions
// (AddSpriteGui, SetFigureInfo_Type1, renderQueue_evvetia). A sprite is a quad kept by its manager; UVs are in pixels.
using System.Collections.Generic;
using UnityEngine;

public class Sprite2
{
    public GameObject client;
    public SpriteManager2 manager;
    public bool gui;
    public Vector2 lowerLeftUV;
    public Vector2 uvDimensions;
    public float width, height;
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Color color = Color.white;

    public void SetuvDimensions(float w, float h) { uvDimensions = new Vector2(w, h); }
    public void SetSizeXY(float w, float h) { width = w; height = h; }
    public void SetColor(Color c) { color = c; }
    public void TransformBillboarded(Vector3 pos) { position = pos; }
    public void TransformBillboarded(Vector3 pos, Quaternion rot) { position = pos; rotation = rot; }
    public void RemoveSprite() { if (manager != null) manager.RemoveSprite(this); }
}

[RequireComponent(typeof(MeshRenderer))]
public class SpriteManager2 : MonoBehaviour
{
    public Material material = new Material((Shader)null) { renderQueue = 3000 };
    readonly List<Sprite2> sprites = new List<Sprite2>();

    // The render queue of the manager's material.
    public int renderQueue_evvetia
    {
        get { return material.renderQueue; }
        set { material.renderQueue = value; }
    }

    public int Count { get { return sprites.Count; } }

    public Sprite2 AddSprite(GameObject client, float width, float height, int leftPixelX, int bottomPixelY, int pixelWidth, int pixelHeight)
    {
        Sprite2 s = new Sprite2 { client = client, manager = this, width = width, height = height,
            lowerLeftUV = new Vector2(leftPixelX, bottomPixelY), uvDimensions = new Vector2(pixelWidth, pixelHeight) };
        if (client != null) s.position = client.transform.position;
        sprites.Add(s);
        return s;
    }

    // A sprite placed in screen pixels, drawn over the scene.
    public Sprite2 AddSpriteGui(GameObject client, float width, float height, int leftPixelX, int bottomPixelY, int pixelWidth, int pixelHeight)
    {
        Sprite2 s = AddSprite(client, width, height, leftPixelX, bottomPixelY, pixelWidth, pixelHeight);
        s.gui = true;
        return s;
    }

    public void RemoveSprite(Sprite2 sprite) { sprites.Remove(sprite); }

    // Puts the decimal digits of value on the digit sprites, left to right, each digit's UV taken from the
    // 48-pixel digit strip at pixel row 305; sprites beyond the number's digits get no size.
    public static void SetFigureInfo_Type1(Sprite2[] digits, int count, int value, Vector3 position, Color color, float size, float spacing, bool billboard)
    {
        string figures = Mathf.Abs(value).ToString();
        for (int i = 0; i < count && i < digits.Length; i++)
        {
            Sprite2 s = digits[i];
            if (s == null) continue;
            bool shown = i < figures.Length;
            s.SetColor(color);
            s.SetSizeXY(shown ? size : 0, shown ? size : 0);
            if (shown) s.lowerLeftUV = new Vector2((figures[i] - '0') * 48, 305);
            s.TransformBillboarded(position + Vector3.right * (i * size * spacing));
        }
    }
}
