// Stand-in for TextMesh Pro (namespace TMPro): a plain replacement, since no registry serves it.
// Only the members that src/ calls; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }

    public class TMP_Dropdown : Behaviour
    {
        public int value;
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
