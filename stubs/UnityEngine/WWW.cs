// Stand-in for Unity's WWW: a file:// address is read from the disk; there is no network here, so any other
// address answers with an error, as an offline device would.
using System.IO;

namespace UnityEngine
{
    public class WWW
    {
        public readonly string url;
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return bytes == null ? null : new Texture2D(1, 1); } }

        public WWW(string url)
        {
            this.url = url;
            string path = url.StartsWith("file://") ? url.Substring("file://".Length) : null;
            if (path != null && File.Exists(path)) bytes = File.ReadAllBytes(path);
            else error = path != null ? "Couldn't open file " + path : "Could not resolve host: no network";
        }
    }
}
