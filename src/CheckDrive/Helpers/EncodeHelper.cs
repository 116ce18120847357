/*
 * Re-encodes a string through code page 850 into UTF-16 text, strips null characters and appends a
 * newline. Null input returns null.
 */
using System;
using System.Text;

namespace CheckDrive.Helpers
{
    public static class EncodeHelper
    {
        public static string ToUnicode(string textToEncode)
        {
            if (textToEncode == null)
            {
                return null;
            }

            var encode850 = Encoding.GetEncoding(850);
            var unicode = Encoding.Unicode;

            byte[] textAsBytes;
            try
            {
                // Characters that code page 850 cannot represent are replaced by the encoding's
                // fallback character.
                textAsBytes = encode850.GetBytes(textToEncode);
            } catch (ArgumentNullException)
            {
                return null;
            }

            var result = Encoding.Convert(encode850, unicode, textAsBytes);

            // Counting the UTF-16 bytes with the single-byte code page 850 gives one char per
            // byte, twice what the text needs. For example, "abcde" yields 10 bytes and 10 slots
            // for 5 chars; the unused slots stay '\0' and are removed at the end.
            var unicodeCharCount = encode850.GetCharCount(result, 0, result.Length);

            var unicodeChars = new char[unicodeCharCount];

            unicode.GetChars(result, 0, result.Length, unicodeChars, 0);

            var resultText = new string(unicodeChars);

            return resultText.Replace("\0", "") + Environment.NewLine;
        }
    }
}
