using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace Common
{
	/// <summary>
	/// Helpers for text: checks, encoding and joining.
	/// </summary>
	public static class TextHelper
	{
		/// <summary>
		/// Matches text that holds no underscore.
		/// </summary>
		public static readonly Regex TextWithoutUnderscoreRegex = new Regex("^[^_]+$", RegexOptions.Compiled);

		/// <summary>
		/// Matches a MIME type such as "text/html" (type and subtype, without parameters).
		/// </summary>
		public static readonly Regex MimeTypeRegex = new Regex(@"^[a-zA-Z0-9][a-zA-Z0-9!#$&^_.+-]*/[a-zA-Z0-9][a-zA-Z0-9!#$&^_.+-]*$", RegexOptions.Compiled);

		/// <summary>
		/// Matches each run of white space.
		/// </summary>
		public static readonly Regex RegexWhiteSpaces = new Regex(@"\s+", RegexOptions.Compiled);

		/// <summary>
		/// Matches an e-mail address anywhere in a text.
		/// </summary>
		public static readonly Regex EmailRegex = new Regex(@"[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}", RegexOptions.Compiled);

		/// <summary>
		/// Quickly finds the words that hold an "@" between other characters, the candidates for
		/// <see cref="EmailRegex"/>.
		/// </summary>
		public static readonly Regex FastEmailRegex = new Regex(@"[^\s@<>""']+@[^\s@<>""']+", RegexOptions.Compiled);

		/// <summary>
		/// Matches a GUID such as "0f8fad5b-d9cb-469f-a165-70867728950e" anywhere in a text.
		/// </summary>
		public static readonly Regex GuidRegex = new Regex(@"[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}", RegexOptions.Compiled);

		/// <summary>
		/// The pattern of a home page address: an absolute http(s) URL, or a host name with an
		/// optional path.
		/// </summary>
		public static readonly string HomePageRegex = @"^((https?://)?([\w-]+\.)+[\w-]+(:\d+)?(/[^\s]*)?|https?://[^\s/]+(/[^\s]*)?)$";

		private static readonly Regex ProtocolRegex = new Regex(@"^[a-zA-Z][a-zA-Z0-9+.-]*://", RegexOptions.Compiled);

		private static readonly Regex WordSeparatorsRegex = new Regex(@"[\s,;:!?""“”„«»]+", RegexOptions.Compiled);

		/// <summary>
		/// Formats the text with the arguments in the current culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string StringFormat(this string format, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, format, args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsMimeType(string text)
		{
			return !string.IsNullOrEmpty(text) && MimeTypeRegex.IsMatch(text);
		}

		/// <summary>
		/// Tells whether the text begins with an XML declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsXml(string text)
		{
			return !string.IsNullOrEmpty(text) && text.TrimStart().StartsWith("<?xml", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Gets the encoding name from a charset declaration such as "text/html; charset=utf-8" or
		/// "charset=utf-8"; text without "charset=" is taken as the name itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ParseMetaEncoding(string text)
		{
			if (text == null)
				throw new ArgumentNullException(nameof(text));

			int index = text.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
			string name = index < 0 ? text : text.Substring(index + "charset=".Length);
			int end = name.IndexOf(';');
			if (end >= 0)
				name = name.Substring(0, end);

			return name.Trim().Trim('"', '\'').Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ContainsWhiteSpaces(string text)
		{
			return text != null && text.Any(char.IsWhiteSpace);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string JoinWithNewLine(IEnumerable<string> lines)
		{
			return string.Join(Environment.NewLine, lines);
		}

		/// <summary>
		/// Escapes the characters that XML gives a meaning (&lt; &gt; &amp; &quot; &apos;).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string StringEncode(this string text)
		{
			return SecurityElement.Escape(text);
		}

		/// <summary>
		/// Removes the quotation marks at the start and end of the text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RemoveSurroundingQuotations(this string text)
		{
			if (text == null)
				throw new ArgumentNullException(nameof(text));

			return text.Trim('"');
		}

		/// <summary>
		/// Tells whether the text is an absolute http or https address.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsUrl(this string text)
		{
			Uri uri;
			return !string.IsNullOrWhiteSpace(text) && Uri.TryCreate(text, UriKind.Absolute, out uri) &&
				   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}

		/// <summary>
		/// Tells whether the text starts with a protocol such as "http://".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool StartsWithProtocol(string text)
		{
			return text != null && ProtocolRegex.IsMatch(text);
		}

		/// <summary>
		/// Tells whether the text is an address, with its protocol or without it ("example.com/page").
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsUrlWithoutProtocol(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return false;
			if (StartsWithProtocol(text))
				return IsUrl(text);

			// Without a protocol the host must hold a dot, so a single word is no address.
			Uri uri;
			return Uri.TryCreate(Uri.UriSchemeHttp + "://" + text, UriKind.Absolute, out uri) && uri.Host.Contains('.');
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEmail(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return false;

			Match match = EmailRegex.Match(text);
			return match.Success && match.Index == 0 && match.Length == text.Length;
		}

		/// <summary>
		/// Hides the local part of an e-mail address except its first character, e.g.
		/// "john@example.com" gives "j***@example.com".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string HideEmailAddress(string email)
		{
			if (string.IsNullOrEmpty(email))
				return email;

			int at = email.IndexOf('@');
			int length = at < 0 ? email.Length : at;
			if (length <= 1)
				return email;

			return email.Substring(0, 1) + new string('*', length - 1) + email.Substring(length);
		}

		/// <summary>
		/// Tells whether the text is a full path of a file; with mustExist the file must exist too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsFilePath(this string text, bool mustExist = true)
		{
			if (string.IsNullOrWhiteSpace(text) || text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;

			try
			{
				if (!Path.IsPathRooted(text) || string.IsNullOrEmpty(Path.GetFileName(text)))
					return false;
			}
			catch (ArgumentException)
			{
				return false;
			}

			return !mustExist || File.Exists(text);
		}

		/// <summary>
		/// Tells whether the text matches the pattern, where "*" stands for any characters and "?"
		/// for one character.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsWildcardMatch(string pattern, string text, bool ignoreCase)
		{
			if (pattern == null)
				throw new ArgumentNullException(nameof(pattern));
			if (text == null)
				throw new ArgumentNullException(nameof(text));

			string regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
			return Regex.IsMatch(text, regex, (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None) | RegexOptions.Singleline);
		}

		/// <summary>
		/// Collapses every run of white space to one space and trims both ends.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string InnerTrim(this string text)
		{
			if (text == null)
				return null;

			return RegexWhiteSpaces.Replace(text, " ").Trim();
		}

		/// <summary>
		/// Replaces each control character (line breaks, tabs, NUL …) with the replacement.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReplaceSpecialChars(string text, string replacement)
		{
			if (text == null)
				return null;

			var builder = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				if (char.IsControl(c))
					builder.Append(replacement);
				else
					builder.Append(c);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Cuts the text to at most maxLength characters, ending a cut text with the suffix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CutToLength(string text, int maxLength, string suffix)
		{
			if (text == null || text.Length <= maxLength)
				return text;

			suffix = suffix ?? string.Empty;
			return text.Substring(0, Math.Max(0, maxLength - suffix.Length)) + suffix;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TrimLeft(string text, int count)
		{
			return text.Substring(Math.Min(count, text.Length));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TrimRight(string text, int count)
		{
			return text.Substring(0, Math.Max(0, text.Length - count));
		}

		/// <summary>
		/// Replaces length characters from index on with the replacement.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Replace(string text, int index, int length, string replacement)
		{
			if (text == null)
				throw new ArgumentNullException(nameof(text));

			return text.Substring(0, index) + replacement + text.Substring(index + length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Contains(string text, string value, StringComparison comparison)
		{
			return text != null && value != null && text.IndexOf(value, comparison) >= 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EndsWith(string text, char value)
		{
			return !string.IsNullOrEmpty(text) && text[text.Length - 1] == value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReverseString(string text)
		{
			if (text == null)
				return null;

			char[] chars = text.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}

		/// <summary>
		/// Splits the text into its words, at white space and punctuation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] ParseWords(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return new string[0];

			// A full stop ends a word only at its end, so "3.5" and "example.com" stay whole.
			return WordSeparatorsRegex.Split(text).Select(i => i.TrimEnd('.')).Where(i => i.Length != 0).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetWordsCount(string text)
		{
			return ParseWords(text).Length;
		}

		/// <summary>
		/// Counts the places where value stands in text as a whole word or words: no letter or
		/// digit touches it on either side, so "cat" is not counted in "cats" or "category".
		/// Places do not overlap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetNumberOfOccurrences(string value, string text, StringComparison comparison)
		{
			if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(text))
				return 0;

			int count = 0;
			int index = text.IndexOf(value, comparison);
			while (index >= 0)
			{
				int end = index + value.Length;
				bool whole = (index == 0 || !char.IsLetterOrDigit(text[index - 1])) && (end == text.Length || !char.IsLetterOrDigit(text[end]));
				if (whole)
					count++;
				index = text.IndexOf(value, whole ? end : index + 1, comparison);
			}
			return count;
		}

		/// <summary>
		/// Splits the text into lines at "\r\n", "\n" or "\r"; empty lines are left out when asked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] ToLines(string text, bool removeEmptyLines)
		{
			if (text == null)
				return new string[0];

			return text.Split(new[] { "\r\n", "\n", "\r" }, removeEmptyLines ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
		}

		/// <summary>
		/// Reads a list written one item a line: items are trimmed and empty lines left out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] DeserializeList(string text)
		{
			return ToLines(text, true).Select(i => i.Trim()).Where(i => i.Length != 0).ToArray();
		}

		/// <summary>
		/// Makes a name that none of the existing names has: the name itself, else "name (2)",
		/// "name (3)" and so on. Names are compared without regard to case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CreateName(string name, string[] existingNames)
		{
			if (name == null)
				throw new ArgumentNullException(nameof(name));

			var names = new HashSet<string>(existingNames ?? new string[0], StringComparer.OrdinalIgnoreCase);
			string result = name;
			for (int i = 2; names.Contains(result); i++)
			{
				result = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", name, i);
			}
			return result;
		}

		/// <summary>
		/// Gets the 1-based number of the line that holds the position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetLineNumber(this string text, int position)
		{
			if (text == null)
				throw new ArgumentNullException(nameof(text));

			int end = Math.Min(Math.Max(position, 0), text.Length);
			int line = 1;
			for (int i = 0; i < end; i++)
			{
				if (text[i] == '\n')
					line++;
			}
			return line;
		}

		/// <summary>
		/// Gets the text from the start of the position's line up to the position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetLineUntilStreamPosition(string text, int position)
		{
			if (text == null)
				throw new ArgumentNullException(nameof(text));

			int end = Math.Min(Math.Max(position, 0), text.Length);
			int start = end == 0 ? 0 : text.LastIndexOf('\n', end - 1) + 1;
			return text.Substring(start, end - start).TrimEnd('\r');
		}

		/// <summary>
		/// Gets the position in the text of a 1-based line and column, or null when the text has no
		/// such place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int? GetStreamPosition(string text, int line, int column)
		{
			if (text == null || line < 1 || column < 1)
				return null;

			int start = 0;
			for (int i = 1; i < line; i++)
			{
				start = text.IndexOf('\n', start) + 1;
				if (start == 0)
					return null;
			}

			int position = start + column - 1;
			return position <= text.Length ? position : (int?)null;
		}

		/// <summary>
		/// Gets the keyword's first place in the text with the given number of words on each side,
		/// the keyword put between prefix and suffix; empty when the text lacks the keyword.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetContext(string text, string keyword, int words, string prefix, string suffix, StringComparison comparison)
		{
			if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(keyword))
				return string.Empty;

			int index = text.IndexOf(keyword, comparison);
			if (index < 0)
				return string.Empty;

			return GetContext(text, "{0}", index, index + keyword.Length, words, prefix, suffix);
		}

		/// <summary>
		/// Gets the text between start and end with the given number of words on each side, that
		/// text put between prefix and suffix, the whole formatted with format.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetContext(string text, string format, int start, int end, int words, string prefix, string suffix)
		{
			if (text == null)
				throw new ArgumentNullException(nameof(text));

			int from = start;
			for (int w = 0; w < words && from > 0; w++)
			{
				while (from > 0 && char.IsWhiteSpace(text[from - 1]))
					from--;
				while (from > 0 && !char.IsWhiteSpace(text[from - 1]))
					from--;
			}

			int to = end;
			for (int w = 0; w < words && to < text.Length; w++)
			{
				while (to < text.Length && char.IsWhiteSpace(text[to]))
					to++;
				while (to < text.Length && !char.IsWhiteSpace(text[to]))
					to++;
			}

			string context = text.Substring(from, start - from) + prefix + text.Substring(start, end - start) + suffix + text.Substring(end, to - end);
			return string.Format(CultureInfo.CurrentCulture, format, context);
		}

		/// <summary>
		/// Writes a number of bytes with the largest fitting unit, e.g. 1536 gives "1.5 KB".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToSizeString(this long bytes)
		{
			string[] units = { "B", "KB", "MB", "GB", "TB" };
			double value = bytes;
			int unit = 0;
			while (Math.Abs(value) >= 1024 && unit < units.Length - 1)
			{
				value /= 1024;
				unit++;
			}
			return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", value, units[unit]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToSizeString(this int bytes)
		{
			return ToSizeString((long)bytes);
		}

		/// <summary>
		/// Writes a speed given in bytes a second, in bits a second (Kb/s, Mb/s, Gb/s, 1000 based)
		/// or in bytes a second (KB/s …); no speed gives the empty speed text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToSpeedString(long bytesPerSecond, bool bits)
		{
			if (bytesPerSecond <= 0)
				return bits ? CommonRes.TextHelper_Text_EmptyBitSpeed : CommonRes.TextHelper_Text_EmptyByteSpeed;
			if (!bits)
				return ToSizeString(bytesPerSecond) + CommonRes.TextHelper_Text_PerSecond;

			double value = bytesPerSecond * 8.0;
			if (value >= 1e9)
				return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", value / 1e9, CommonRes.TextHelper_Text_GigaPerSecond);
			if (value >= 1e6)
				return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", value / 1e6, CommonRes.TextHelper_Text_MegaPerSecond);
			if (value >= 1e3)
				return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", value / 1e3, CommonRes.TextHelper_Text_KiloPerSecond);
			return string.Format(CultureInfo.CurrentCulture, "{0:0} {1}{2}", value, CommonRes.TextHelper_Text_Bit, CommonRes.TextHelper_Text_PerSecond);
		}

		/// <summary>
		/// Writes a duration with its two largest units, e.g. "2 d 3 h", "5 min 10 s" or "250 ms".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToTimeString(this TimeSpan time)
		{
			if (time <= TimeSpan.Zero)
				return CommonRes.TextHelper_Text_ZeroMs;
			if (time.TotalDays >= 1)
				return string.Format(CultureInfo.CurrentCulture, "{0} d {1} h", (int)time.TotalDays, time.Hours);
			if (time.TotalHours >= 1)
				return string.Format(CultureInfo.CurrentCulture, "{0} h {1} min", time.Hours, time.Minutes);
			if (time.TotalMinutes >= 1)
				return string.Format(CultureInfo.CurrentCulture, "{0} min {1} s", time.Minutes, time.Seconds);
			if (time.TotalSeconds >= 1)
				return string.Format(CultureInfo.CurrentCulture, "{0} s", time.Seconds);
			return string.Format(CultureInfo.CurrentCulture, "{0} ms", time.Milliseconds);
		}
	}

	internal sealed partial class ElementGenerator
	{
		/// <summary>
		/// Appends the readable public properties of value: simple values as property elements,
		/// other objects as nested item elements. An object already written is not written again,
		/// so reference cycles end; properties of the excluded types are left out.
		/// </summary>
		private void AppendItemContent(object value, string name)
		{
			if (name != null)
				this.builder.AppendFormat("<item name=\"{0}\">", EncodeName(name));

			if (!this.processedObjects.Contains(value))
			{
				this.processedObjects.Add(value);
				foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
				{
					if (!property.CanRead || property.GetIndexParameters().Length != 0 || this.excludeTypes.Contains(property.PropertyType))
						continue;

					object propertyValue = GetPropertyValue(property, value);
					Type type = propertyValue?.GetType();
					if (type == null || type.IsPrimitive || type.IsEnum || propertyValue is string || propertyValue is decimal || propertyValue is DateTime)
						this.builder.AppendFormat("<property name=\"{0}\">{1}</property>", EncodeName(property.Name), EncodeValue(propertyValue));
					else
						this.AppendItemContent(propertyValue, property.Name);
				}
			}

			if (name != null)
				this.builder.Append("</item>");
		}
	}
}
