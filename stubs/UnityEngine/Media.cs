// Stand-in for the Unity engine: sprites, renderers, animators and audio. Nothing is drawn or
// heard; what the game reads back (clip lengths, playing state, state lengths) behaves as in Unity.
using System;

namespace UnityEngine
{
    /// <summary>A picture, known by its name.</summary>
    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public float startWidth, endWidth;

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        /// <summary>Length of the current state's clip, which the host sets.</summary>
        public float stateLength;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { length = stateLength };
        }

        // Starts the state the trigger leads to; no state machine is run here.
        public void SetTrigger(string triggerName) { }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    /// <summary>Plays in real time: a clip stops after its length unless it loops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        float volumeValue = 1;
        [NonSerialized] bool playing;
        [NonSerialized] float playEnd;
        [NonSerialized] float oneShotEnd;

        public float volume
        {
            get { return volumeValue; }
            set { volumeValue = Math.Max(0f, Math.Min(1f, value)); }
        }

        public bool isPlaying
        {
            get
            {
                float now = Time.realtimeSinceStartup;
                return (playing && (loop || now < playEnd)) || now < oneShotEnd;
            }
        }

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            playEnd = Time.realtimeSinceStartup + clip.length;
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = 0;
        }

        public void Pause() { playing = false; }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot == null) return;
            oneShotEnd = Math.Max(oneShotEnd, Time.realtimeSinceStartup + oneShot.length);
        }

        /// <summary>Plays at the volume times volumeScale; nothing is heard here.</summary>
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { PlayOneShot(oneShot); }

        internal override void OnEngineEnable()
        {
            if (playOnAwake && enabled) Play();
        }
    }
}
