// Stand-in for Unity's AudioMixer (UnityEngine.Audio) and legacy Dropdown (UnityEngine.UI): a
// plain replacement, since no registry serves the Unity engine. They hold values; nothing is
// drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public int value;

        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> texts) => options.AddRange(texts.Select(t => new OptionData { text = t }));
        public void RefreshShownValue() { }
        public void SetValueWithoutNotify(int input) => value = input;
    }
}
