using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Prirodor.Libraries.Http
{
	/// <summary>
	/// Provides parsing and management functions for a Cache-Control header.
	/// </summary>
	public class CacheControl
	{
		/// <summary>
		/// Regular expression used to split a Cache-Control header value by commas.
		/// </summary>
		private static readonly Regex CacheControlRegex = new Regex(@"\s*,\s*", RegexOptions.Compiled);
		/// <summary>
		/// Regular expression used to parse a key/value pair.
		/// </summary>
		private static readonly Regex KeyValuePairRegex = new Regex(@"\s*(?<key>[\w\-]+)(=(?<value>.+))?\s*", RegexOptions.Compiled);
		/// <summary>
		/// Provides a case-insensitive lookup based on parsed CacheResponseDirective values.
		/// </summary>
		private static readonly Dictionary<string, CacheResponseDirective> DirectivesByString;
		/// <summary>
		/// Gets a string of the cache control parsed.
		/// </summary>
		public string Value { get; }
		/// <summary>
		/// Gets a boolean indicating whether the Cache-Control header was able to be parsed, successfully or not.
		/// </summary>
		public bool Parsed { get; private set; }
		/// <summary>
		/// Gets a TimeSpan of the max age for the response.
		/// </summary>
		public TimeSpan? MaxAge { get; private set; }
		/// <summary>
		/// Gets a TimeSpan of the shared max age for the response by proxies.
		/// </summary>
		public TimeSpan? SharedMaxAge { get; private set; }
		/// <summary>
		/// Gets an array of CacheResponseDirectives.
		/// </summary>
		public CacheResponseDirective[] Directives { get; private set; }
		/// <summary>
		/// Creates a new instance of the CacheControl class based on the value string.
		/// </summary>
		/// <param name="value">A collection of cache directives.</param>
		private CacheControl(string value)
		{
			Value = value;
			Directives = new CacheResponseDirective[0];
		}
		/// <summary>
		/// Creates a new instance of the CacheControl class on the value string.
		/// </summary>
		/// <param name="value">A collection of cache directives.</param>
		public static CacheControl Parse(string value)
		{
			// A null value is rejected, but an empty or whitespace-only value is accepted and
			// yields an instance with no directives and Parsed left false.
			if (value == null)
				throw new ArgumentNullException("value");
			CacheControl parsed = new CacheControl(value);
			if (String.IsNullOrWhiteSpace(value))
				return parsed;
			// Splitting also drops the whitespace around each comma, so "public , max-age=60"
			// gives "public" and "max-age=60".
			string[] directiveValues = CacheControlRegex.Split(value);
			if (directiveValues.Length == 0)
				return parsed;
			List<CacheResponseDirective> directives = new List<CacheResponseDirective>();
			foreach (string directiveValue in directiveValues)
			{
				// The pattern is not anchored, so it matches the first key-like run in each piece.
				// Pieces with no word characters produce no directive.
				Match match = KeyValuePairRegex.Match(directiveValue);
				if (match.Success)
				{
					string key = match.Groups["key"].Value;
					// Keys with no entry in the lookup are still recorded, as CacheExtension, so
					// Directives keeps one entry per recognised piece.
					if (!DirectivesByString.ContainsKey(key))
						directives.Add(CacheResponseDirective.CacheExtension);
					else
					{
						CacheResponseDirective directive = DirectivesByString[key];
						directives.Add(directive);
						if (directive == CacheResponseDirective.MaxAge)
						{
							int seconds;
							// A value that is missing or not an integer, such as a quoted "60",
							// leaves MaxAge null while MaxAge stays in Directives. For "public,
							// max-age=3600", MaxAge is one hour. If the key repeats, the last
							// valid value wins.
							if (match.Groups["value"].Success && Int32.TryParse(match.Groups["value"].Value, out seconds))
								parsed.MaxAge = TimeSpan.FromSeconds(seconds);
						}
						if (directive == CacheResponseDirective.SharedMaxAge)
						{
							int seconds;
							if (match.Groups["value"].Success && Int32.TryParse(match.Groups["value"].Value, out seconds))
								parsed.SharedMaxAge = TimeSpan.FromSeconds(seconds);
						}
					}
				}
			}
			parsed.Directives = directives.ToArray();
			// Parsed is true only when at least one directive was recorded.
			parsed.Parsed = (directives.Count > 0);
			return parsed;
		}
		/// <summary>
		/// Returns a string representation of the cache control string.
		/// </summary>
		public override string ToString()
		{
			return Value;
		}
		/// <summary>
		/// Provides the one-time type initialization
		/// </summary>
		static CacheControl()
		{
			// Only enum values that carry a description are mapped, keyed by that description. Two
			// values with the same description would make Add throw and fail type initialization.
			DirectivesByString = new Dictionary<string, CacheResponseDirective>(StringComparer.OrdinalIgnoreCase);
			foreach (CacheResponseDirective directive in Enum.GetValues(typeof(CacheResponseDirective)))
			{
				if (Common.EnumHelper.HasDescription(directive))
					DirectivesByString.Add(Common.EnumHelper.GetDescription(directive), directive);
			}
		}
	}
}
