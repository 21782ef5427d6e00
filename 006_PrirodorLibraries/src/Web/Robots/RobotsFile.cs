using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;
using System.Text;

using System.Text.RegularExpressions;
using Prirodor.Base.Net;
using Prirodor.Libraries.Urls;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Web.Robots {
    /// <summary>
    /// Robots.txt file reader.
    /// </summary>
    public class RobotsFile {
        /// <summary>
        /// Items.
        /// </summary>
        private readonly ObservableCollection<RobotsFileItem> items;
        /// <summary>
        /// Sitemaps.
        /// </summary>
        private readonly ObservableCollection<string> sitemaps;

        /// <summary>
        /// Regex.
        /// </summary>
        private static readonly Regex regex = new Regex(@"^\s*(?<key>[^:]*)\s*:\s*(?<value>.*)\s*$");

        /// <summary>
        /// Get items.
        /// </summary>
        public ObservableCollection<RobotsFileItem> Items {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return items; }
        }

        /// <summary>
        /// Get sitemaps.
        /// </summary>
        public ObservableCollection<string> Sitemaps {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return sitemaps; }
        }

        /// <summary>
        /// Gets a value indicating whether the file is empty or not contain valid content.
        /// </summary>
        public bool IsEmpty {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.Items.Count == 0 && this.Sitemaps.Count == 0; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RobotsFile() {
            this.items = new ObservableCollection<RobotsFileItem>();
            this.sitemaps = new ObservableCollection<string>();
        }

        /// <summary>
        /// Load by content.
        /// </summary>
        /// <param name="content">Content.</param>
        /// <param name="errors">Errors out. Empty, if no errors.</param>
        /// <returns>Robots file.</returns>
        public static RobotsFile Load(string content, out string[] errors) {
            RobotsFile ret = new RobotsFile();
            errors = new string[0];
            if (string.IsNullOrWhiteSpace(content))
                return ret;
            // Splitting only on "\n" leaves any "\r" on each line. The Trim call and the "\s*$" in
            // the regex drop it.
            string[] lines = content.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> malformedErrors = new List<string>();
            RobotsFileItem item = null;
            List<RobotsFileItem> group = new List<RobotsFileItem>();
            bool groupOpen = false;
            foreach (string line in lines) {
                if (!string.IsNullOrWhiteSpace(line)) {
                    string text = line.Trim();
                    // The key is everything before the first colon. A line with no colon fails the
                    // match and is reported as invalid.
                    Match match = regex.Match(text);
                    if (!match.Success) {
                        malformedErrors.Add(TextHelper.StringFormat(CommonResources.RobotsFile_Text_InvalidLine, text));
                        continue;
                    }
                    string type = match.Groups["key"].Value;
                    string value = match.Groups["value"].Value;
                    // Keys are compared ignoring case, so "user-agent" or "disallow" are accepted.
                    if (type.Equals("User-agent", StringComparison.OrdinalIgnoreCase)) {
                        // Consecutive User-agent lines form one group and share the rules that
                        // follow.
                        if (!groupOpen)
                            group.Clear();
                        item = new RobotsFileItem();
                        item.UserAgent = value;
                        ret.Items.Add(item);
                        group.Add(item);
                        groupOpen = true;
                    }
                    else if (type.Equals("Allow", StringComparison.OrdinalIgnoreCase) || type.Equals("Disallow", StringComparison.OrdinalIgnoreCase)) {
                        // Allow or Disallow lines that come before any User-agent are reported and
                        // dropped.
                        if (item == null)
                            malformedErrors.Add(TextHelper.StringFormat(CommonResources.RobotsFile_Text_UserAgentNotSpecified, text));
                        else {
                            RobotCrawlingOption option = (RobotCrawlingOption)Enum.Parse(typeof(RobotCrawlingOption), type, true);
                            foreach (RobotsFileItem groupItem in group)
                                groupItem.Values.Add(new RobotsFileItemValue(option, value));
                        }
                        groupOpen = false;
                    }
                    else if (type.Equals("Sitemap", StringComparison.OrdinalIgnoreCase))
                        ret.Sitemaps.Add(value);
                    else
                        malformedErrors.Add(TextHelper.StringFormat(CommonResources.RobotsFile_Text_InvalidLine, text));
                }
            }
            // Malformed lines do not stop parsing; the file is still returned along with every
            // error found.
            errors = malformedErrors.ToArray();
            return ret;
        }

        /// <summary>
        /// Loads from a file.
        /// </summary>
        /// <param name="filePath">Path.</param>
        /// <param name="errors">Errors out. Empty, if no errors.</param>
        /// <returns>Robots file or null if error occurred.</returns>
        public static RobotsFile LoadFromFile(string filePath, out string[] errors) {
            try {
                // Any read failure yields null, with the exception message as the only error.
                return Load(System.IO.File.ReadAllText(filePath), out errors);
            }
            catch (Exception e) {
                errors = new string[] { e.Message };
                return null;
            }
        }

        /// <summary>
        /// Loads from an URL.
        /// </summary>
        /// <param name="netProvider">Net provider.</param>
        /// <param name="url">Robots.txt url.</param>
        /// <param name="errors">Errors out. Empty, if no errors.</param>
        /// <returns>Robots file or null if error occurred.</returns>
        public static RobotsFile LoadFromUrl(INetProvider netProvider, Uri url, out string[] errors) {
            if (netProvider == null)
                throw new ArgumentNullException("netProvider");
            try {
                // This blocks on the download task. A faulted task is caught below and reported by
                // its exception message.
                return Load(netProvider.DownloadText(UrlLogSource.Analyzer, url).Result, out errors);
            }
            catch (Exception e) {
                errors = new string[] { e.Message };
                return null;
            }
        }

        /// <summary>
        /// Creates robots.txt url.
        /// </summary>
        /// <param name="url">Url.</param>
        /// <returns>Empty or robots.txt url.</returns>
        public static Uri CreateRobotsUrl(Uri url) {
            if (url == null)
                throw new ArgumentNullException("url");
            return new Uri(string.Format(@"{0}/robots.txt", url.GetLeftPart(UriPartial.Authority)));
        }

        /// <summary>
        /// Gets option.
        /// </summary>
        /// <param name="url">Url.</param>
        /// <param name="userAgent">User agent.</param>
        /// <returns>Robot crawling option.</returns>
        public RobotCrawlingOption? GetOption(Uri url, string userAgent) {
            if (url == null)
                throw new ArgumentNullException("url");

            // Returns null rather than None when there are no rules, so callers can tell "no
            // rules" apart from "no verdict".
            if (this.Items.Count == 0)
                return null;

            // The user agent is matched exactly, ignoring case, and only the first group with that
            // name is used.
            RobotsFileItem item = this.Items.FirstOrDefault(i => string.Equals(i.UserAgent, userAgent, StringComparison.OrdinalIgnoreCase));
            if (item == null)
                return null;

            // Picks the longest Disallow path that matches, so the most specific block rule wins.
            // A matched Disallow with an empty path means "block nothing" and is turned into
            // Allow.
            RobotsFileItemValue disallowed = item.Values.Where(i => i.Option == RobotCrawlingOption.Disallow && IsMatch(url, i.Path)).OrderByDescending(i => i.Path.Length).FirstOrDefault();
            if (disallowed != null && string.IsNullOrEmpty(disallowed.Path))
                return RobotCrawlingOption.Allow;

            // An Allow rule overrides the chosen Disallow only when its path is strictly longer.
            // For example, "Disallow: /a" and "Allow: /a/b" give Allow for "/a/b/c", but on equal
            // length the block wins. This uses IsMatch, so '*' and '$' are handled as patterns.
            RobotsFileItemValue allowed = item.Values.FirstOrDefault(i => i.Option == RobotCrawlingOption.Allow && IsMatch(url, i.Path) && (disallowed == null || i.Path.Length > disallowed.Path.Length));
            if (allowed != null)
                return RobotCrawlingOption.Allow;

            if (disallowed != null)
                return RobotCrawlingOption.Disallow;

            return RobotCrawlingOption.None;
        }

        /// <summary>
        /// Gets if the specified url is allowed.
        /// </summary>
        /// <param name="url">Url.</param>
        /// <param name="userAgent">User agent. Null if ignore.</param>
        /// <returns>True if the url is allowed.</returns>
        public bool IsAllowed(Uri url, string userAgent = null) {
            // The "*" group is consulted first and only decides when the named agent gives no
            // verdict. A missing, unmatched or None result for the agent falls back to it, and
            // only an explicit Disallow under "*" blocks.
            RobotCrawlingOption? anyOption = GetOption(url, "*");
            RobotCrawlingOption curOption = RobotCrawlingOption.None;
            if (!string.IsNullOrEmpty(userAgent))
                curOption = GetOption(url, userAgent) ?? RobotCrawlingOption.None;
            // With no rules at all, anyOption is null, which is not Disallow, so the url is
            // allowed.
            if (curOption == RobotCrawlingOption.None)
                return anyOption != RobotCrawlingOption.Disallow;
            return curOption == RobotCrawlingOption.Allow;
        }

        /// <summary>
        /// Gets if the specified url is match the specified path.
        /// </summary>
        /// <param name="url">Url.</param>
        /// <param name="path">Path.</param>
        /// <returns>True or false.</returns>
        public static bool IsMatch(Uri url, string path) {
            if (url == null)
                throw new ArgumentNullException("url");
            if (path == null)
                throw new ArgumentNullException("path");

            string urlPath = url.PathAndQuery;
            if (IsMatchInner(urlPath, path))
                return true;

            // A second attempt is made with a trailing slash added, so "Disallow: /dir/" also
            // blocks "/dir". It is skipped when adding the slash does not change the path.
            Uri addTrailingSlashUrl = new Uri(UrlNormalization.AddingTrailingSlash(url.AbsoluteUri));
            if (!string.Equals(addTrailingSlashUrl.PathAndQuery, urlPath, StringComparison.Ordinal)) {
                urlPath = addTrailingSlashUrl.PathAndQuery;
                if (IsMatchInner(urlPath, path))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets if the specified url path is match the specified path.
        /// </summary>
        /// <param name="urlPath">Url path.</param>
        /// <param name="path">Path.</param>
        /// <returns>True or false.</returns>
        private static bool IsMatchInner(string urlPath, string path) {
            // A trailing '$' anchors the pattern to the end of the url path. Without it the
            // pattern is only anchored at the start, so it works as a prefix match.
            bool checkFullMatch = TextHelper.EndsWith(path, '$');
            StringBuilder regexPath = new StringBuilder();
            regexPath.Append("^");
            if (TextHelper.EndsWith(path, '$'))
                path = path.Substring(0, path.Length - 1);
            // Each '*' becomes ".*" and everything else is escaped as literal text. For example,
            // "/a*.php$" becomes "/a.*\.php$".
            string[] pathParts = path.Split(new Char[] { '*' }, StringSplitOptions.None);
            regexPath.Append(string.Join(".*", pathParts.Select(Regex.Escape)));
            if (checkFullMatch)
                regexPath.Append("$");
            Regex regex = new Regex(regexPath.ToString());
            return regex.IsMatch(urlPath);
        }
    }

    /// <summary>
    /// Robots file item.
    /// </summary>
    public class RobotsFileItem {
        /// <summary>
        /// Values.
        /// </summary>
        private readonly ObservableCollection<RobotsFileItemValue> values;
        /// <summary>
        /// User agent.
        /// </summary>
        private string userAgent;

        /// <summary>
        /// User agent.
        /// </summary>
        public string UserAgent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return userAgent; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { userAgent = value; }
        }

        /// <summary>
        /// Get values.
        /// </summary>
        public ObservableCollection<RobotsFileItemValue> Values {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return values; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RobotsFileItem() {
            this.values = new ObservableCollection<RobotsFileItemValue>();
        }
    }

    /// <summary>
    /// Robots file item value.
    /// </summary>
    public class RobotsFileItemValue {
        /// <summary>
        /// Gets crawling option.
        /// </summary>
        private readonly RobotCrawlingOption option;
        /// <summary>
        /// Gets path.
        /// </summary>
        private readonly string path;

        /// <summary>
        /// Gets crawling option.
        /// </summary>
        public RobotCrawlingOption Option {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return option; }
        }

        /// <summary>
        /// Gets path.
        /// </summary>
        public string Path {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return path; }
        }

        /// <summary>
        /// Costructor.
        /// </summary>
        /// <param name="option">Option.</param>
        /// <param name="path">Path.</param>
        public RobotsFileItemValue(RobotCrawlingOption option, string path) {
            this.option = option;
            this.path = path;
        }

        /// <summary>
        /// Gets string.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString() {
            return string.Format("{0}: {1}", this.Option, this.Path);
        }
    }
}
