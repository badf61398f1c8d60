namespace TMPro
{
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Check if entered character is a number and append to the text.
            if (ch >= '0' && ch <= '9')
            {
                // Appends at the end whatever the caret position, so "12" plus '3' gives "123"
                // with pos 3.
                text += ch;
                pos += 1;
                return ch;
            }

            // Char 0 rejects the key.
            return (char)0;
        }
    }

}
