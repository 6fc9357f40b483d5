// Stand-in for the Unity engine (UnityEngine): legacy animation state and audio sources. No clip
// data exists here: a clip the scene has not given is blank, 1 s long. Audio sources keep their
// state and record what was started, so that the host can print what a player would hear.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        public float time;
        public float speed = 1;
        public float length = 1;
        public bool enabled;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public IEnumerable<AnimationState> States => states.Values;

        public AnimationState this[string clip]
        {
            get
            {
                if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState { name = clip };
                return s;
            }
        }

        /// <summary>Plays the clip from where it stands and stops the others.</summary>
        public void Play(string clip)
        {
            foreach (AnimationState s in states.Values) s.enabled = false;
            this[clip].enabled = true;
        }

        public void CrossFade(string clip) => Play(clip);

        public void Stop(string clip) => this[clip].enabled = false;

        /// <summary>Time moves by speed; at either end the clip stops and rewinds to 0.</summary>
        internal void Advance(float dt)
        {
            foreach (AnimationState s in states.Values)
            {
                if (!s.enabled) continue;
                s.time += s.speed * dt;
                if (s.time >= s.length || s.time <= 0) { s.time = 0; s.enabled = false; }
            }
        }
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>What sources started or stopped, in order: the host reads and clears it.</summary>
        public static readonly List<string> Played = new List<string>();

        float volume0 = 1, playUntil;
        bool playing;

        public AudioClip clip;
        public bool playOnAwake = true;
        public bool loop;
        public float pitch = 1;

        public float volume { get => volume0; set => volume0 = Mathf.Clamp01(value); }

        public bool isPlaying => playing && (loop || Time.time < playUntil);

        public void Play()
        {
            playing = true;
            playUntil = Time.time + (clip ? clip.length : 0);
            Played.Add($"{Name(clip)}{(loop ? " (loop)" : "")} vol {volume:0.##}");
        }

        public void Stop()
        {
            if (isPlaying) Played.Add($"{Name(clip)} stopped");
            playing = false;
        }

        public void PlayOneShot(AudioClip oneShot) => Played.Add($"{Name(oneShot)} vol {volume:0.##}");

        static string Name(AudioClip c) => c ? c.name : "(no clip)";
    }
}
