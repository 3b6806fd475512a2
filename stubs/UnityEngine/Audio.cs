// Stand-in for Unity's audio: no sound; sources keep their clip, volume, pitch and whether they play.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time;
        public bool loop, playOnAwake = true, mute, ignoreListenerVolume;
        public bool isPlaying { get; private set; }
        public int playCount { get; private set; }
        public void Play() { isPlaying = clip != null; playCount++; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { playCount++; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { playCount++; }
        public static int clipsPlayedAtPoint;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { clipsPlayedAtPoint++; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { clipsPlayedAtPoint++; }
    }
}
