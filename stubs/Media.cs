// Stand-in for Unity's sound, particles and sprites. Nothing is heard or drawn: each clip that plays
// is printed by name, and art is a blank placeholder with a name.
using System;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine("Sound: " + clip?.name);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound: " + clip?.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class ParticleSystem : Component
    {
        float rate;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public EmissionModule emission => new EmissionModule(this);

        // Like Unity's, a copy of the module still sets its particle system.
        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) => this.system = system;

            public float rateOverTime { get => system.rate; set => system.rate = value; }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
