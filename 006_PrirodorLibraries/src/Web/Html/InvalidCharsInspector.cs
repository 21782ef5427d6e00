namespace Prirodor.Libraries.Web.Html
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Text;
    using Common;
    using Common.Res;

    /// <summary>
    /// Builds warning messages for characters in plain text that should be written as HTML
    /// entities.
    /// </summary>
    public static class InvalidCharsInspector
    {
        /// <summary>
        /// Gets any "&" warnings that need to be addressed.
        /// </summary>
        /// <param name="plainText">Plain text to warn about.</param>
        /// <returns>Array of warnings about the input text, empty if none.</returns>
        public static string[] GetAmpersandWarnings(string plainText)
        {
            if (string.IsNullOrWhiteSpace(plainText))
            {
                return new string[0];
            }

            List<string> results = new List<string>();
            // Trimming happens before searching, so reported indexes refer to the trimmed text.
            plainText = plainText.Trim();
            int[] indexes = FindIndexOfChar(plainText, '&');
            foreach (int index in indexes)
            {
                string candidate = GetFullWordAroundIndex(index, plainText);
                // A word that decodes to itself holds no entity; "&amp;" changes when decoded,
                // while "a&b" stays the same and gets a warning.
                string decoded = WebUtility.HtmlDecode(candidate);
                if (decoded.Equals(candidate, StringComparison.OrdinalIgnoreCase))
                {
                    // It wasn't encoded.
                    results.Add(string.Format(CommonResources.WarningText_AmpersandNotEncoded, TextHelper.GetContext(plainText, "\"{0}\"", index, index + 1, 2, "<i><b>", "</b></i>")));
                }
            }

            return results.ToArray();
        }

        /// <summary>
        /// Gets any tag ending warnings that need to be addressed.
        /// </summary>
        /// <param name="plainText">Plain text to warn about.</param>
        /// <returns>Array of warnings about the input text, empty if none.</returns>
        public static string[] GetEndTagSignsWarnings(string plainText)
        {
            if (string.IsNullOrWhiteSpace(plainText))
            {
                return new string[0];
            }

            List<string> results = new List<string>();
            plainText = plainText.Trim();
            int[] indexes = FindIndexOfChar(plainText, '>');
            foreach (int index in indexes)
            {
                // Every ">" is reported, with no check for an existing entity.
                results.Add(string.Format(CommonResources.WarningText_TagNotEncoded, TextHelper.GetContext(plainText, "\"{0}\"", index, index + 1, 2, "<i><b>", "</b></i>")));
            }

            return results.ToArray();
        }

        /// <summary>
        /// Gets any single quotation warnings that need to be addressed.
        /// </summary>
        /// <param name="plainText">Plain text to warn about.</param>
        /// <returns>Array of warnings about the input text, empty if none.</returns>
        public static string[] GetSingleQuotationsWarnings(string plainText)
        {
            if (string.IsNullOrWhiteSpace(plainText))
            {
                return new string[0];
            }

            List<string> results = new List<string>();
            plainText = plainText.Trim();
            int[] indexes = FindIndexOfChar(plainText, '\'');
            foreach (int index in indexes)
            {
                results.Add(string.Format(CommonResources.WarningText_SingleQuotationNotEncoded, TextHelper.GetContext(plainText, "\"{0}\"", index, index + 1, 2, "<i><b>", "</b></i>")));
            }

            return results.ToArray();
        }

        /// <summary>
        /// Returns every position of the character in ascending order; for "a&amp;&amp;b" and
        /// '&amp;' that is [1, 2].
        /// </summary>
        private static int[] FindIndexOfChar(string s, char needle)
        {
            int position = 0;
            List<int> indexes = new List<int>();

            while (position >= 0 && position < s.Length)
            {
                position = s.IndexOf(needle, position);
                if (position == -1)
                {
                    break;
                }

                indexes.Add(position);
                // Step past the match so the next search does not find the same character again.
                position++;
            }

            return indexes.ToArray();
        }

        /// <summary>
        /// Returns the run of non-whitespace characters starting at the index; the text before the
        /// index is used only when nothing follows it.
        /// </summary>
        private static string GetFullWordAroundIndex(int index, string s)
        {
            StringBuilder word = new StringBuilder();
            word.Append(s[index]);
            for (int j = index + 1; j < s.Length; j++)
            {
                char current = s[j];
                if (char.IsWhiteSpace(current))
                {
                    break;
                }

                word.Append(current);
            }

            // We have no characters beyond the "&" sign.
            if (word.Length == 1)
            {
                // Walks backwards and appends, so the result is reversed to restore order; "x&"
                // gives "x&".
                for (int j = index - 1; j >= 0; j--)
                {
                    char current = s[j];
                    if (char.IsWhiteSpace(current))
                    {
                        break;
                    }

                    word.Append(current);
                }

                return TextHelper.ReverseString(word.ToString());
            }
            else
            {
                return word.ToString();
            }
        }
    }
}
