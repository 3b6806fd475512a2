// Stand-in for the Android side of the Unity player (Java class com.unity3d.player.UnityPlayer):
// UnitySendMessage for the native side's answers, and the activity that keeps SystemFontRenderer's text entries.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static readonly UnityPlayerActivity currentActivity = new UnityPlayerActivity();

        public static void UnitySendMessage(string objectName, string methodName, string text)
        {
            Engine.SendMessageNextFrame(objectName, methodName, text);
        }

        static UnityPlayer() { Engine.Resetting += () => currentActivity.textEntries.Clear(); }
    }

    // The activity draws each text entry into the native texture it names; here it keeps them by id.
    public class UnityPlayerActivity
    {
        public readonly Dictionary<int, string> textEntries = new Dictionary<int, string>();

        public void setTextEntry(int id, string text, int textureWidth, int textureHeight, int textSize, int textureId)
        {
            textEntries[id] = text;
        }

        public void removeTextEntry(int id)
        {
            textEntries.Remove(id);
        }
    }
}
