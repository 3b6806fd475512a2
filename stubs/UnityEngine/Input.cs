// Stand-in for Unity's Input and Screen: the host sets keys, touches and acceleration for the coming frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, C = 99, F = 102, S = 115, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static int stampFrame = -1;
        static bool touching, touchBegan, touchEnded;
        public static Vector3 acceleration;
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled;

        internal static void Reset()
        {
            down.Clear();
            touching = touchBegan = touchEnded = false;
            acceleration = Vector3.zero; mousePosition = Vector3.zero;
        }

        // A pressed key and a touch's start and end last one frame: the frame after the host set them.
        static void Age()
        {
            if (stampFrame == Time.frameCount) return;
            if (stampFrame >= 0 && Time.frameCount > stampFrame + 1) { down.Clear(); touchBegan = touchEnded = false; }
        }
        static void Stamp() { stampFrame = Time.frameCount; }

        // The host's calls.
        public static void PressKey(KeyCode key) { Age(); down.Add(key); Stamp(); }
        public static void SetTouch(bool touch, Vector2 position)
        {
            Age();
            if (touch && !touching) touchBegan = true;
            if (!touch && touching) { touchEnded = true; touchBegan = false; }
            touching = touch;
            mousePosition = position;
            Stamp();
        }

        public static bool GetKey(KeyCode key) { Age(); return down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { Age(); return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { Age(); return button == 0 && touchBegan; }
        public static int touchCount { get { Age(); return touching || touchEnded ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            Age();
            return new Touch { position = mousePosition, tapCount = 1, phase = touchBegan ? TouchPhase.Began : touchEnded ? TouchPhase.Ended : TouchPhase.Stationary };
        }
        public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
    }

    public static class Screen
    {
        public static int width = 480, height = 320;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
        public static int sleepTimeout;
    }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
}
