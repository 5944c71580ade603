// A stand-in for Unity's engine: sound and the log. Standard output is the speaker, standard error
// the engine's log.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A named blank placeholder for a sound file.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
