/*
 * Builds a phone number of the form (XXX) XXX-XXXX from digit keystrokes, adding the brackets,
 * space and dash itself. The loop visits cases 0 up to the current length; only the case equal to
 * that length appends, yet each visited case sets pos, so the last one reached decides the caret.
 */
using UnityEngine;

namespace TMPro
{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            // Non-digits return the null character and leave text and pos untouched.
            if (ch < '0' || ch > '9') return (char)0;

            int length = text.Length;

            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    case 0: if (i == length) text = "(" + ch; pos = 2; break;
                    case 1: if (i == length) text = text + ch; pos = 2; break;
                    case 2: if (i == length) text = text + ch; pos = 3; break;
                    // E.g. "(55" has length 3, so typing 5 gives "(555) " with pos 6.
                    case 3: if (i == length) text = text + ch + ") "; pos = 6; break;
                    case 4: if (i == length) text = text + ") " + ch; pos = 7; break;
                    case 5: if (i == length) text = text + " " + ch; pos = 7; break;
                    case 6: if (i == length) text = text + ch; pos = 7; break;
                    case 7: if (i == length) text = text + ch; pos = 8; break;
                    // E.g. "(555) 12" plus 3 becomes "(555) 123-" with pos 10.
                    case 8: if (i == length) text = text + ch + "-"; pos = 10; break;
                    case 9: if (i == length) text = text + "-" + ch; pos = 11; break;
                    case 10: if (i == length) text = text + ch; pos = 11; break;
                    case 11: if (i == length) text = text + ch; pos = 12; break;
                    case 12: if (i == length) text = text + ch; pos = 13; break;
                    // With 14 or more characters no case matches the length, so text stays
                    // unchanged, pos ends at 14 and ch is still returned.
                    case 13: if (i == length) text = text + ch; pos = 14; break;
                }
            }

            return ch;
        }
    }
}
