/*
 * String extension helpers for flag parsing, file-name cleanup, truncation, extension lookup,
 * substring search and formula detection.
 */
using System;
using System.IO;
using System.Security.Cryptography;


namespace CybeVel.CommonExt.Utils
{
    public static class StrExtention
    {
        /// <summary>
        /// Any number that fits in an sbyte counts, so "-3" is true. Values outside -128..127 and
        /// non-numeric text throw.
        /// </summary>
        public static bool TrueFalse(this string str)
        {
            // converts 1 or 0 to true or false
            return Convert.ToBoolean((sbyte.Parse(str)));
        }

        public static string AsFolderName(this string Str)
        {
            Str = Str.Replace("\\", "_");
            Str = Str.Replace("/", "_");
            // Quotes become apostrophes before the invalid-character pass, so a/b"c turns into
            // a_b'c rather than losing the quote.
            Str = Str.Replace("\"", "'");
            Str = Str.Replace("<", "");
            Str = Str.Replace(">", "");
            foreach (char c in Path.GetInvalidFileNameChars()) Str = Str.Replace(Convert.ToString(c), "");
            return Str;
        }
        public static string Truncate(this string str, int length)
        {
            if (length < 0)
                throw new ArgumentOutOfRangeException("length", "Length must be >= 0");
            if (str == null)
                return null;

            int maxLength = Math.Min(str.Length, length);
            return str.Substring(0, maxLength);
        }

        public static string FileExt(this string str)
        {
            return Path.GetExtension(str);
        }
        public static bool CaseInsensitiveContains(this string text, string value, StringComparison stringComparison = StringComparison.CurrentCultureIgnoreCase)
        {
            return text.IndexOf(value, stringComparison) >= 0;
        }

        /// <summary>
        /// A string such as ^#^ counts because the start and end delimiters may overlap. A null
        /// string throws.
        /// </summary>
        public static bool IsFormula(this string str)
        {
            // a formula text string is a text enclosed by special delimiter ^# text #^
            if (str.StartsWith("^#") && str.EndsWith("#^"))
                return true;
            else
                return false;
        }

    }
}
