using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SmsService.Utils
{
    /// <summary>
    /// The GSM 03.38 7-bit default alphabet and its extension table (reached through the escape code 0x1B).
    /// </summary>
    public static class CharMap
    {
        private const byte Escape = 0x1B;

        private const string Basic =
            "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
            "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";

        private static readonly Dictionary<char, byte> Extension = new Dictionary<char, byte>
        {
            { '\f', 0x0A }, { '^', 0x14 }, { '{', 0x28 }, { '}', 0x29 }, { '\\', 0x2F },
            { '[', 0x3C }, { '~', 0x3D }, { ']', 0x3E }, { '|', 0x40 }, { '€', 0x65 }
        };

        private static int BasicCode(char c)
        {
            return c == (char)Escape ? -1 : Basic.IndexOf(c);
        }

        /// <summary>
        /// True when the character has no GSM code, in the basic table or the extension.
        /// </summary>
        public static bool IsSpecialChar(char c)
        {
            return BasicCode(c) < 0 && !Extension.ContainsKey(c);
        }

        /// <summary>
        /// Accented letters written as plain ones: "ação" becomes "acao".
        /// </summary>
        public static string StrChar(string text)
        {
            var result = new StringBuilder();
            foreach (var c in (text ?? "").Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    result.Append(c);
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// The text as GSM codes, one byte a septet: an extension character is the escape code and its own code. A
        /// character with no code is sent without its accent, or as '?'.
        /// </summary>
        public static byte[] GetArray(string text)
        {
            var codes = new List<byte>();
            foreach (var c in text ?? "")
            {
                byte ext;
                if (Extension.TryGetValue(c, out ext))
                {
                    codes.Add(Escape);
                    codes.Add(ext);
                    continue;
                }
                int code = BasicCode(c);
                if (code < 0)
                {
                    var plain = StrChar(c.ToString());
                    code = plain.Length == 1 ? BasicCode(plain[0]) : -1;
                }
                codes.Add((byte)(code < 0 ? '?' : code));
            }
            return codes.ToArray();
        }

        public static string GetString(byte[] codes)
        {
            var text = new StringBuilder();
            for (int i = 0; i < codes.Length; i++)
            {
                if (codes[i] == Escape && i + 1 < codes.Length)
                {
                    byte code = codes[++i];
                    char ext = ' ';
                    foreach (var pair in Extension)
                    {
                        if (pair.Value == code)
                            ext = pair.Key;
                    }
                    text.Append(ext);
                }
                else if (codes[i] < Basic.Length && codes[i] != Escape)
                {
                    text.Append(Basic[codes[i]]);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Septets the text takes: two for an extension character, one for any other.
        /// </summary>
        public static int GetCharCount(string text)
        {
            int count = 0;
            foreach (var c in text ?? "")
                count += Extension.ContainsKey(c) ? 2 : 1;
            return count;
        }
    }
}
