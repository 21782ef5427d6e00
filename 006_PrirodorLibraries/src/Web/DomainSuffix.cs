/*
 * Models one suffix rule that is plain, contains "*" wildcards, or starts with "!" as an
 * exception, and tests hostnames against it. The constructor sets the two flags, and for wildcard
 * rules compiles three regexes that the match methods share; plain and exception rules use ordinal
 * string comparison instead. IsExactMatch and EndsFor return false for exception rules, while
 * IsExceptionRule answers only for them, and GetSuffix produces the concrete suffix a hostname
 * receives.
 */
using System;
using System.Text.RegularExpressions;
using Common;

namespace Prirodor.Libraries.Web
{
    public sealed class DomainSuffix
    {
        private const string Exception = "!";
        private const string Wildcard = "*";
        /// <summary>
        /// These three regexes are built only for wildcard rules and stay null otherwise, so each
        /// use is guarded by the IsWildcard checks.
        /// </summary>
        private readonly Regex _isMatchRegex;
        private readonly Regex _endsForRegex;
        private readonly Regex _suffixRegex;
        
        public string Suffix { get; }
        public bool IsWildcard { get; }
        public bool IsException { get; }
        
        private string ExceptionSuffix => Suffix.Substring(1, Suffix.Length - 1);
        private string ExceptionlessSuffix
        {
            get
            {
                var pointIndex = Suffix.IndexOf('.') + 1;
                return Suffix.Substring(pointIndex, Suffix.Length - pointIndex);
            }
        }

        public DomainSuffix(string suffix)
        {
            if (string.IsNullOrWhiteSpace(suffix))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(suffix));
            }
            Suffix = suffix;
            // Any "*" anywhere in the text makes the rule a wildcard, not only a leading one.
            IsWildcard = suffix.IndexOf('*') != -1;
            IsException = suffix.StartsWith(Exception);
            if (IsWildcard)
            {
                // Only "." and "*" are rewritten; "*" stands for one label. For "*.ck" the pattern
                // is "([^.]+)\.ck$". That pattern is anchored whole for an exact match, and needs at
                // least one more label in front for EndsFor.
                var regexSource = Suffix;
                regexSource = regexSource.Replace(".", @"\.");
                regexSource = regexSource.Replace("*", @"([^.]+)");
                regexSource += "$";
                _isMatchRegex = new Regex("^" + regexSource, RegexOptions.Compiled);
                _endsForRegex = new Regex(@"^(.*)\." + regexSource, RegexOptions.Compiled);
                // Anchored only at the end. The group takes the one label before the fixed tail,
                // so for "a.b.ck" group 1 is "b".
                _suffixRegex = new Regex(regexSource, RegexOptions.Compiled);
            }
        }

        public bool IsExactMatch(string hostname)
        {
            if (string.IsNullOrWhiteSpace(hostname))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(hostname));
            }
            // Exception rules never count as a match here; IsExceptionRule handles them.
            if (IsException) { return false; }
            if (!IsWildcard) { return string.Equals(hostname, Suffix, StringComparison.Ordinal); }
            return _isMatchRegex.IsMatch(hostname);
        }

        public bool EndsFor(string hostname)
        {
            if (string.IsNullOrWhiteSpace(hostname))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(hostname));
            }
            if (IsException) { return false; }
            // The added dot keeps "xck" from ending for "ck", and a hostname equal to the suffix
            // gives false, since it has no label in front.
            if (!IsWildcard) { return hostname.EndsWith("." + Suffix, StringComparison.Ordinal); }
            return _endsForRegex.IsMatch(hostname);
        }

        public bool IsExceptionRule(string hostname)
        {
            if (string.IsNullOrWhiteSpace(hostname))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(hostname));
            }
            if (!IsException) { return false; }
            // Matches the excepted name itself or any name below it, with a dot boundary.
            return string.Equals(hostname, ExceptionSuffix, StringComparison.Ordinal) || hostname.EndsWith("." + ExceptionSuffix, StringComparison.Ordinal); 
        }

        public string GetSuffix(string hostname)
        {
            if (string.IsNullOrWhiteSpace(hostname))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(hostname));
            }
            if (IsException)
            {
                // For an exception rule the result ignores the hostname: it is the rule minus its
                // first label.
                return ExceptionlessSuffix;
            }
            if (!IsWildcard) { return Suffix; }
            var match = _suffixRegex.Match(hostname);
            if (!match.Success) { return null; }
            // Every "*" is replaced by the first capture group, so "*.ck" with "a.b.ck" yields
            // "b.ck".
            return Suffix.Replace(Wildcard, match.Groups["1"].Value);
        }
    }
}
