// The start: builds the first scene, runs the frame loop and reads typed commands, one a line:
// wait S, tap NAME, hold NAME S, slide NAME V, tilt X Y, touch, release, key NAME, show, quit. "--fresh" starts from an empty save.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Start
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Application.persistentDataPath = Environment.GetEnvironmentVariable("EVVETIA_SAVE") ?? Path.Combine(AppContext.BaseDirectory, "save");
            if (Array.IndexOf(args, "--fresh") >= 0 && Directory.Exists(Application.persistentDataPath))
                Directory.Delete(Application.persistentDataPath, true);
            Scenes.Start();
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                Console.WriteLine("> " + line.Trim());
                try { if (!Run(words[0], words.Length > 1 ? words[1] : "")) break; }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { Console.WriteLine("bad command " + line.Trim()); }
            }
        }

        // "NAME" or "NAME N": the (Nth) active control on the screen of that GameObject name.
        public static GameObject Control(string name)
        {
            string[] parts = name.Split(' ');
            int n;
            int index = parts.Length > 1 && int.TryParse(parts[parts.Length - 1], out n) ? n : 1;
            string target = index > 1 || parts.Length > 1 && int.TryParse(parts[parts.Length - 1], out n) ? string.Join(" ", parts, 0, parts.Length - 1) : name;
            int seen = 0;
            foreach (AutoSpriteControlBase c in UnityEngine.Object.FindObjectsOfType<AutoSpriteControlBase>())
                if (c.name == target && c.transform.position.magnitude < 1000f && ++seen == index) return c.gameObject;
            return null;
        }

        // Where the camera of the field shows it: " at X Y" of the screen, 0 to 1 from the lower left.
        static string At(Component c)
        {
            if (Define.mainCamera == null) return "";
            Vector3 at = Define.mainCamera.camera.WorldToViewportPoint(c.transform.position);
            return string.Format(CultureInfo.InvariantCulture, " at {0:0.00} {1:0.00}", at.x, at.y);
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        // "NAME V" or "NAME N V": the control's words and the number after the last space.
        static string[] NameAndNumber(string rest)
        {
            int cut = rest.LastIndexOf(' ');
            return new[] { rest.Substring(0, Math.Max(cut, 0)), rest.Substring(cut + 1) };
        }

        static bool Run(string command, string rest)
        {
            switch (command)
            {
                case "wait": Engine.RunSeconds(Number(rest)); break;
                case "tap":
                    if (!UIManager.Tap(Control(rest))) Console.WriteLine("no active control " + rest);
                    Engine.Frame();
                    break;
                case "hold":
                    string[] nameAndTime = NameAndNumber(rest);
                    GameObject held = Control(nameAndTime[0]);
                    if (!UIManager.Hold(held, true)) Console.WriteLine("no active control " + nameAndTime[0]);
                    Engine.RunSeconds(Number(nameAndTime[1]));
                    UIManager.Hold(held, false);
                    break;
                case "slide":
                    string[] nameAndValue = NameAndNumber(rest);
                    if (!UIManager.Slide(Control(nameAndValue[0]), Number(nameAndValue[1]))) Console.WriteLine("no active slider " + nameAndValue[0]);
                    Engine.Frame();
                    break;
                case "tilt":
                    string[] xy = rest.Split(' ');
                    Input.acceleration = new Vector3(Number(xy[0]), Number(xy[1]), -1);
                    break;
                case "touch": Input.SetTouch(true, new Vector2(Screen.width / 2, Screen.height / 2)); Engine.Frame(); break;
                case "release": Input.SetTouch(false, new Vector2(Screen.width / 2, Screen.height / 2)); Engine.Frame(); break;
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); Engine.Frame(); break;
                case "show":
                    Console.WriteLine("scene " + Application.loadedLevelName);
                    foreach (string s in UIManager.Screen()) Console.WriteLine("  " + s);
                    foreach (Item item in Define.itemList) Console.WriteLine("  item " + item.type + ": " + item.state);
                    foreach (Animal animal in UnityEngine.Object.FindObjectsOfType<Animal>()) Console.WriteLine("  animal " + animal.type + At(animal) + (animal.bHit ? ", down" : ""));
                    foreach (UFO ufo in UnityEngine.Object.FindObjectsOfType<UFO>()) Console.WriteLine("  ufo" + At(ufo) + (ufo.transform.GetChild(0).gameObject.activeSelf ? ", beam" : ""));
                    foreach (string s in com.unity3d.player.UnityPlayer.currentActivity.textEntries.Values) Console.WriteLine("  system text: " + s.Trim(' ', '_'));
                    break;
                case "quit": return false;
                default: Console.WriteLine("unknown command " + command); break;
            }
            return true;
        }
    }
}
