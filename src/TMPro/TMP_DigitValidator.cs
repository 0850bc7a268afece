/*
 * Any non-digit is rejected by returning character zero, with text and pos left unchanged.
 */
using UnityEngine;


namespace TMPro
{
    /// <summary>
    /// Validator that only accepts digits.
    /// </summary>
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Custom Text Input Validation function that appends and returns the character if it is a digit
        /// </summary>
        /// <param name="text">The string to validate.</param>
        /// <param name="pos">The current character position.</param>
        /// <param name="ch">The character to validate.</param>
        /// <returns></returns>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                // A digit goes on the end of text whatever pos is, and pos moves to one past the
                // old value, so "12" at pos 2 with '5' becomes "125" at pos 3.
                text += ch;
                ++pos;
                return ch;
            }

            return (char)0;
        }
    }
}
