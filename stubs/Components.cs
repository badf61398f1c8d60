// Stand-in for Unity's Animator, AudioSource, Light, MeshRenderer and CanvasGroup: a plain
// replacement, since no registry serves the Unity engine. It records state; it plays no sound
// and draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
        public bool GetBool(string name) => triggers.Contains(name);
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int v) ? v : 0;
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        bool playing;
        double playAt;

        public bool isPlaying => playing && running && Engine.now + 1e-5 >= playAt;
        public void Play() => PlayDelayed(0);
        public void PlayDelayed(float delay) { playing = true; playAt = Engine.now + delay; }
        public void Stop() => playing = false;

        internal override void OnEngineEnable() { if (playOnAwake) Play(); }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class MeshRenderer : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}
