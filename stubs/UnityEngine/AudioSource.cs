// Stand-in for the engine's AudioSource: this machine has no sound, so Play and Stop print a line.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + gameObject.name + " plays");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("sound: " + gameObject.name + " stops");
        }
    }
}
