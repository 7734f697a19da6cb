// Stand-in for Unity's art, sound and animation types (UnityEngine.Sprite, AudioClip, AudioSource,
// ParticleSystem, Animator): blank named placeholders that keep the state the game sets, so the
// host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank image with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A silent sound with a name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        bool paused;
        /// <summary>The clips played with PlayOneShot, oldest first.</summary>
        public List<AudioClip> oneShots { get; private set; } = new List<AudioClip>();

        internal override void OnCopied() => oneShots = new List<AudioClip>();

        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }
        public void Pause() { paused = isPlaying; isPlaying = false; }
        public void UnPause() { isPlaying = isPlaying || paused; paused = false; }
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    }

    /// <summary>A particle effect; it plays from the start, as one that plays on awake.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The bool parameters set so far, for the host to show.</summary>
        public IReadOnlyDictionary<string, bool> Bools => bools;

        internal override void OnCopied() => bools = new Dictionary<string, bool>(bools);

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }
}
