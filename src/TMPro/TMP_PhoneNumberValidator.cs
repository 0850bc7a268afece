/*
 * Builds a number in the form "(ddd) ddd-dddd" one digit at a time, adding the brackets, space and
 * dash itself and returning the accepted digit. Non-digits return character zero with text
 * untouched. The loop walks every index up to the current length, but only the case equal to that
 * length edits text, and pos ends at whatever the last matching case set.
 */
using UnityEngine;


namespace TMPro
{
    /// <summary>
    /// Simple Validations of a PhoneNumber
    /// </summary>
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        /// <summary>
        /// Function to validate the text input
        /// </summary>
        /// <param name="text">The string to validate.</param>
        /// <param name="pos">The current character position.</param>
        /// <param name="ch">The character to validate.</param>
        /// <returns></returns>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            if (ch < '0' || ch > '9')
            {
               return (char)0;
            }
            // The length of text, not pos, picks the step, so the digit always goes on the end.
            int currentLength = text.Length;
            //Do a switch and check 
            for (int i = 0; i < currentLength + 1; i++)
            {
                // Typing from empty moves through lengths 0, 2, 3, 6, 7, 8, 10, 11, 12 and 13,
                // ending at 14; lengths 1, 4, 5 and 9 occur only if text begins in another state,
                // and those cases add the missing separator before the digit.
                switch (i)
                {
                    case 0:
                        if (i == currentLength)
                        {
                            // Case 0 replaces text with "(" and the digit, so length 0 becomes 2
                            // and pos becomes 2.
                            text = "(" + ch;
                        }
                        pos = 2;
                        break;

                    case 1:
                        if (i == currentLength)
                        {
                            text += ch;
                        }
                        pos = 2;
                        break;

                    case 2:
                        if (i == currentLength)
                        {
                            text += ch;
                        }
                        pos = 3;
                        break;

                    case 3:
                        if (i == currentLength)
                        {
                            // One operand is a string, so this concatenates: length 3 becomes 6,
                            // as in "(ddd) ", and pos 6 puts the caret after the space.
                            text += ch + ") ";
                        }
                        pos = 6;
                        break;

                    case 4:
                        if (i == currentLength)
                        {
                            text += ") " + ch;
                        }
                        pos = 7;
                        break;

                    case 5:
                        if (i == currentLength)
                        {
                            text += " " + ch;
                        }
                        pos = 7;
                        break;

                    case 6:
                        if (i == currentLength)
                        {
                            text += ch;
                        }
                        pos = 7;
                        break;

                    case 7:
                        if (i == currentLength)
                        {
                            text += ch;
                        }
                        pos = 8;
                        break;

                    case 8:
                        if (i == currentLength)
                        {
                            // Length 8 becomes 10 with the dash, and the next four digits fill
                            // lengths 10 to 13, ending at 14 characters.
                            text += ch + "-";
                        }
                        pos = 10;
                        break;

                    case 9:
                        if (i == currentLength)
                        {
                            text += "-" + ch;
                        }
                        pos = 11;
                        break;

                    case 10:
                        if (i == currentLength)
                        {
                            text += ch;
                        }
                        pos = 11;
                        break;

                    case 11:
                        if (i == currentLength)
                        {
                            text += ch;
                        }
                        pos = 12;
                        break;

                    case 12:
                        if (i == currentLength)
                        {
                            text += ch;
                        }
                        pos = 13;
                        break;

                    case 13:
                        if (i == currentLength)
                        {
                            text += ch;
                        }
                        pos = 14;
                        // Beyond length 13 no case matches the final index, so text stays as it
                        // is, pos keeps the 14 set by case 13, and ch is still returned.
                        break;
                }
            }

            return ch;
        }
    }
}
