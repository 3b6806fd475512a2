/*
 * Fills a list item with a user name and a square photo. Its coroutine starts on each enable until
 * a photo is shown. After a wait of delay seconds in unscaled time, it draws the name and tries a
 * cached PNG under the persistent data path, stopping there if that gives a texture. Otherwise it
 * waits the delay again, downloads photoURL, writes the result to the cache through SaveData and
 * shows it. The loaded texture belongs to this component and is destroyed with it.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ItemPhotoLoader : MonoBehaviour
{
    [System.NonSerialized]
    public float delay;
    [System.NonSerialized]
    public string photoURL = string.Empty;
    [System.NonSerialized]
    public string userName = string.Empty;
    [System.NonSerialized]
    public float photoSize = 73f;
    /// <summary>
    /// Once true, enabling the object starts no new load.
    /// </summary>
    [System.NonSerialized]
    public bool endLoad;

    Texture2D photoTexture;

    void OnDestroy()
    {
        if (photoTexture != null)
        {
            Destroy(photoTexture);
        }
    }

    public void LoadStart()
    {
        if (!endLoad)
        {
            StartCoroutine("PhotoLoader");
        }
    }

    void OnEnable()
    {
        LoadStart();
    }

    IEnumerator PhotoLoader()
    {
        yield return null;

        // Counts down a copy, so delay keeps its value for the second wait below.
        float delay_ = delay;
        while (true)
        {
            delay_ -= Define.deltaTimeNoScale;
            if (delay_ < 0f) break;
            yield return null;
        }

        yield return null;

        SimpleSprite sprite = transform.FindChild("name").GetComponent<SimpleSprite>();

        if (userName != null && userName.Length > 0)
        {
            SystemFontRenderer text = transform.FindChild("name").GetComponent<SystemFontRenderer>();
            text.renderedText = "_";
            text.BindMaterial(sprite.renderer.material);
            // After the text is set, the coroutine waits three frames before tinting the name
            // sprite black.
            text.text = userName + "                          _";

            yield return null;
            yield return null;
            yield return null;

            sprite.SetColor(Color.black);
        }

        if (photoURL != null && photoURL.Length > 0)
        {
            string[] fileName_ = photoURL.Split('/');
            // The cache name joins the last two URL segments with no separator, e.g.
            // ".../123/a.jpg" gives "123a.jpg", so the URL needs at least two '/'-separated parts.
            string fileName = fileName_[fileName_.Length - 2] + fileName_[fileName_.Length - 1];
            string localPath = "file:///"+Application.persistentDataPath + "/" + fileName;

            WWW www = new WWW(localPath);
            yield return www;

            if (www.error == null)
            {
                photoTexture = www.texture;
            }

            if (photoTexture)
            {
                // Set before showing the photo, so a later OnEnable does not reload it.
                endLoad = true;

                SimpleSprite spritePhoto = transform.FindChild("photo").GetComponent<SimpleSprite>();
                spritePhoto.renderer.material.mainTexture = photoTexture;

                // Maps the whole texture, width by height, onto a photoSize square.
                spritePhoto.Setup(photoSize, photoSize, new Vector2(0, photoTexture.height), new Vector2(photoTexture.width, photoTexture.height));
                spritePhoto.SetColor(Color.white);
                yield break;
            }
        }

        // Reached when there is no URL or no cached texture; waits delay again before going to the
        // network.
        delay_ = delay;
        while (true)
        {
            delay_ -= Define.deltaTimeNoScale;
            if (delay_ < 0f) break;
            yield return null;
        }

        if (photoURL != null && photoURL.Length > 0)
        {
            string[] fileName_ = photoURL.Split('/');
            string fileName = fileName_[fileName_.Length - 2] + fileName_[fileName_.Length - 1];
            string localPath = "file:///" + Application.persistentDataPath + "/" + fileName;

            WWW www = new WWW(photoURL);
            yield return www;

            // Keeps and caches the texture only when there is no error and the response body is
            // non-empty.
            if (www.error == null && www.text.Length > 0)
            {
                photoTexture = www.texture;

                SaveData(photoTexture.EncodeToPNG(), fileName);
            }

            if (photoTexture)
            {
                SimpleSprite spritePhoto = transform.FindChild("photo").GetComponent<SimpleSprite>();
                spritePhoto.renderer.material.mainTexture = photoTexture;

                spritePhoto.Setup(photoSize, photoSize, new Vector2(0, photoTexture.height), new Vector2(photoTexture.width, photoTexture.height));
                spritePhoto.SetColor(Color.white);
            }
        }

        // Also set when the download fails, so re-enabling does not retry it.
        endLoad = true;
    }


    void SaveData(byte[] byteData, string fileName)
    {
        Debug.Log("SaveData start " + Application.persistentDataPath + "/" + fileName);

        // FileMode.Create replaces any existing file of that name.
        FileStream fs = new FileStream(Application.persistentDataPath + "/" + fileName, FileMode.Create);
        fs.Seek(0, SeekOrigin.Begin);
        fs.Write(byteData, 0, byteData.Length);
        fs.Close();

        Debug.Log("SaveData end ");
    }
}
