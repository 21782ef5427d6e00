using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.Win32;

namespace Common {

    /// <summary>
    /// Helper for network and URL questions.
    /// </summary>
    public static class NetHelper {

        /// <summary>
        /// Regex for all unicode characters in title element.
        /// </summary>
        public static readonly Regex TitleRegex = new Regex(@"(?<=<title>).+?(?=</title>)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Regex for a valid IPv4 address.
        /// </summary>
        public static readonly Regex ValidIpAddressRegex = new Regex(@"^(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(?![^:/?#])",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Regex for ASCII characters in hostname.
        /// </summary>
        public static readonly Regex ValidHostnameRegex = new Regex(@"^(?:[a-zA-Z\d](?:[a-zA-Z\d-]{0,61}[a-zA-Z\d])?(?:\.[a-zA-Z\d](?:[a-zA-Z\d-]{0,61}[a-zA-Z\d])?)*)(?![^:/?#])",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Regex for ampersands that are not part of an HTML entity.
        /// </summary>
        public static readonly Regex AmpersandRegex = new Regex(@"&((?![a-zA-Z]+;))",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);


        /// <summary>
        /// The set of valid url characters.
        /// 
        /// https://www.w3.org/Addressing/URL/url-spec.txt
        /// </summary>
        public const string ValidUrlCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-._~:/?#[]@!$&'()*+,;=";

        /// <summary>
        /// The set 'unsafe' characters.
        /// </summary>
        public const string UnsafeUrlCharacters = "{}|\\^[]`\"<> ";


        /// <summary>
        /// The unsafe path characters.
        /// </summary>
        public const string UnsafePathCharacters = "$&+,:;=?@#";

        /// <summary>
        /// The unsafe quaery characters.
        /// </summary>
        public const string UnsafeQueryCharacters = "$,/:;?@#";

        private static readonly char[] HttpTrimCharacters = { '\t', '\n', '\v', '\f', '\r', ' ' };
        private static readonly char[] HttpSeparatorCharacters = { '(', ')', '<', '>', '@', ',', ';', ':', '\\', '"', '\'', '/', '[', ']', '?', '=', '{', '}', ' ', '\t', '\r', '\n' };

        #region Data url

        /// <summary>
        /// The http scheme prefix.
        /// </summary>
        public const string Http = @"http://";
        /// <summary>
        /// The https scheme prefix.
        /// </summary>
        public const string Https = @"https://";

        /// <summary>
        /// The prefix indicating a data url.
        /// </summary>
        public const string DataUrlStart = @"data:";

        /// <summary>
        /// Regex for parsing the data url.
        /// </summary>
        public static readonly Regex DataUrlRegex = new Regex(@"^data:(?<MediaType>[^;,]+(;[^;,]+=[^;,]+)*?)?(?<Base64Marker>;base64)?,(?<DataContet>.*)$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// The file name used for data URLs.
        /// </summary>
        public const string DataUrlFakeFileName = "data:temp.img";

        #endregion

        /// <summary>
        /// Convert string to URL.
        /// </summary>
        /// <param name="text"></param>
        /// <returns>An Uri or null if it can not be created.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Uri ToUriSafe(this string text) {
            try {
                // Null and malformed text both give null instead of an exception.
                return new Uri(text);
            } catch {
                return null;
            }
        }

        /// <summary>
        /// If the URL contains one or more invalid characters.
        /// </summary>
        /// <param name="url">URL to check for invalid URL characters.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsInvalidCharacters(string url) {
            char[] invalidChars;
            return ContainsInvalidCharacters(url, out invalidChars);
        }

        /// <summary>
        /// If the URL contains one or more invalid characters.
        /// </summary>
        /// <param name="url">URL to check for invalid URL characters.</param>
        /// <param name="invalidChars">Collected invalid characters.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsInvalidCharacters(string url, out char[] invalidChars) {
            if (string.IsNullOrWhiteSpace(url)) {
                throw new ArgumentNullOrWhiteSpaceException("url");
            }

            var list = new List<char>();
            foreach (char c in url) {
                if (!ValidUrlCharacters.Contains(c) && c != '%') {
                    list.Add(c);
                }
            }

            invalidChars = list.ToArray();
            return (list.Count > 0);
        }

        /// <summary>
        /// Get the TLD from a domain name such as youtube.com,
        /// www.google.com.
        /// 
        /// The string may not be a valid TLD, but it should at least be the
        /// shortest hostname portion of the url.
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTld(string domain) {
            if (domain == null) {
                throw new ArgumentNullException("domain");
            }
            if (!ValidHostnameRegex.IsMatch(domain)) {
                throw new ArgumentNotValidException("domain");
            }
            // The regex also accepts text with a port or path after the host, so for
            // "example.com:80" the last part returned is "com:80".
            return domain.Split('.').LastOrDefault();
        }

        /// <summary>
        /// Checks if the path of the URL contains one or more unsafe characters.
        /// 
        /// https://stackoverflow.com/a/1380401/2984677
        /// </summary>
        /// <param name="url"></param>
        /// <param name="unsafeChars"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UrlPathContainsUnsafeCharacters(string url, out char[] unsafeChars) {
            if (string.IsNullOrWhiteSpace(url)) {
                throw new ArgumentNullOrWhiteSpaceException("url");
            }

            // A relative or malformed URL makes the Uri constructor throw; the caller must pass an
            // absolute URL.
            var uri = new Uri(url);
            var path = uri.AbsolutePath;

            var list = new List<char>();
            foreach (char c in path) {
                if (UnsafePathCharacters.Contains(c)) {
                    list.Add(c);
                }
            }

            unsafeChars = list.ToArray();
            return (list.Count > 0);
        }

        /// <summary>
        /// Checks if the query in the URL contains one or more unsafe characters.
        /// 
        /// https://stackoverflow.com/a/1380401/2984677
        /// </summary>
        /// <param name="url"></param>
        /// <param name="unsafeChars"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UrlQueryContainsUnsafeCharacters(string url, out char[] unsafeChars) {
            if (string.IsNullOrWhiteSpace(url)) {
                throw new ArgumentNullOrWhiteSpaceException("url");
            }

            var uri = new Uri(url);
            var query = uri.Query;
            if (string.IsNullOrEmpty(query)) {
                unsafeChars = new char[0];
                return false;
            }
            // Uri.Query includes the leading "?", which would otherwise always be reported as
            // unsafe.
            query = query.Substring(1, query.Length - 1);

            var list = new List<char>();
            foreach (char c in query) {
                if (UnsafeQueryCharacters.Contains(c)) {
                    list.Add(c);
                }
            }

            unsafeChars = list.ToArray();
            return (list.Count > 0);
        }

        /// <summary>
        /// Decode an url from an html element's attribute value.
        /// 
        /// The ampersands are encoded on many sites and should be decoded for display.
        /// 
        /// HTML ampersands:
        /// https://www.w3.org/TR/html4/appendix/notes.html#h-B.2.1
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecodeHtmlLink(string url) {
            if (string.IsNullOrEmpty(url)) {
                return url;
            }

            // Data URLs are returned untouched because their content may contain ampersands and
            // entity-like text that must not be decoded.
            if (url.StartsWith(DataUrlStart)) {
                return url;
            }

            // Bare ampersands are first escaped to "&amp;" so that HtmlDecode turns every
            // ampersand back into a single one. Existing entities such as "&amp;" or "&lt;" are
            // left alone and then decoded; "a=1&b=2" stays "a=1&b=2".
            return HttpUtility.HtmlDecode(AmpersandRegex.Replace(url, "&amp;"));
        }

        /// <summary>
        /// Parses a data url.
        /// </summary>
        /// <param name="dataUrl"></param>
        /// <param name="mediaType">Identified media type.</param>
        /// <param name="encoding">Character encoding is the media type have the meta data.</param>
        /// <param name="content">Collected content bytes.</param>
        /// <returns>True if successfully parsed the url.</returns>
        /// 
        /// https://en.wikipedia.org/wiki/Data_URI_scheme
        /// https://tools.ietf.org/html/rfc2397
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParseDataUrl(
            string dataUrl, out string mediaType, out Encoding encoding, out byte[] content) {

            encoding = null;
            mediaType = null;
            content = null;

            if (string.IsNullOrEmpty(dataUrl)) {
                return false;
            }

            // This test is case-sensitive even though the regex ignores case, so "DATA:" is
            // refused here.
            if (!dataUrl.StartsWith(DataUrlStart)) {
                return false;
            }

            var match = DataUrlRegex.Match(dataUrl);
            if (!match.Success) {
                return false;
            }

            var mediaGroup = match.Groups["MediaType"];
            // The optional media type group may hold "type;param=value" pairs; splitting on
            // semicolons gives, for "text/plain;charset=utf-8", the parts "text/plain" and
            // "charset=utf-8".
            var mediaTypeComponents = (mediaGroup.Success) ? mediaGroup.Value.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries) : new string[0];

            var dataGroup = match.Groups["DataContet"].Value;

            // media type is optional
            mediaType = mediaTypeComponents.Length == 0 || !TextHelper.IsMimeType(mediaTypeComponents[0]) ? null : mediaTypeComponents[0];

            var encodingString = mediaTypeComponents.FirstOrDefault(i => i.StartsWith("charset="));
            // Without a charset parameter the text content is encoded as ASCII. An unknown charset
            // name makes GetEncoding throw, and that exception is not caught here.
            encoding = encodingString != null ? Encoding.GetEncoding(TextHelper.ParseMetaEncoding(encodingString)) : Encoding.ASCII;

            // Spaces are turned back into plus signs, since a plus inside base64 content may have
            // been decoded to a space earlier; for text content the URL decode below sees the plus
            // and turns it into a space again.
            dataGroup = dataGroup.Replace(' ', '+');

            try {
                // The base64 test looks at the regex group that holds the ";base64" marker,
                // since that marker is never part of the media type parts.
                content = match.Groups["Base64Marker"].Success
                    ? Convert.FromBase64String(dataGroup)
                    : encoding.GetBytes(HttpUtility.UrlDecode(dataGroup));
                return true;
            } catch (FormatException) {
                encoding = null;
                mediaType = null;
                content = null;
                return false;
            }
        }

        /// <summary>
        /// Try to get the file name from this url, if succeeded, otherwise will return null.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TryGetFileName(Uri url) {
            try {
                return GetFileName(url);
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Get the file name from this url.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileName(Uri url) {
            if (url == null) {
                throw new ArgumentNullException("url");
            }

            return Path.GetFileName(url.GetLeftPart(UriPartial.Path));
        }

        /// <summary>
        /// Decompress bytes by using the content encoding header. 
        /// </summary>
        /// <param name="contentEncoding"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Decompress(string contentEncoding, byte[] bytes) {
            if (bytes == null) {
                throw new ArgumentNullException("bytes");
            }
            if (!string.IsNullOrEmpty(contentEncoding)) {
                // The gzip test runs before the deflate test, so a header that names both is
                // treated as gzip; unknown encodings return the bytes unchanged.
                if (contentEncoding.IndexOf("gzip", StringComparison.OrdinalIgnoreCase) != -1) {
                    bytes = StreamHelper.DecompressGzip(bytes);
                } else if (contentEncoding.IndexOf("deflate", StringComparison.OrdinalIgnoreCase) != -1) {
                    bytes = StreamHelper.DecompressDeflate(bytes);
                }
            }
            return bytes;
        }

        /// <summary>
        /// Open the url in the system's web browser.
        /// </summary>
        /// <param name="url"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenUrl(Uri url) {
            if (url == null) {
                throw new ArgumentNullException("url");
            }

            OpenUrl(url.ToString());
        }

        /// <summary>
        /// Open the url in the system's web browser.
        /// </summary>
        /// <param name="url"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenUrl(string url, Browser browser = null) {
            if (string.IsNullOrEmpty(url)) {
                throw new ArgumentNullOrEmptyException("url");
            }
            try {
                if (browser != null) {
                    Process.Start(browser.Path, url);
                } else {
                    // With no browser, the URL is handed to the shell, which opens it with the
                    // registered handler.
                    Process.Start(url);
                }
            } catch (Win32Exception) {
            }
        }

        /// <summary>
        /// Get the browsers that is installed on the system.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Browser[] GetInstalledBrowsers() {
            const string keyPath = @"SOFTWARE\Clients\StartMenuInternet";

            // If the first path is missing, the Wow6432Node path under it is tried instead.
            var start = Registry.LocalMachine.OpenSubKey(keyPath) ??
                        Registry.LocalMachine.OpenSubKey(keyPath + @"\Wow6432Node");
            
            if (start == null) {
                return new Browser[0];
            }

            var subkeys = start.GetSubKeyNames();
            var list = new List<Browser>();
            foreach (string subkey in subkeys) {
                // Any browser entry missing a name, command or icon value throws on the null value
                // and is skipped.
                try {
                    var result = new Browser();
                    var key = start.OpenSubKey(subkey);
                    result.Name = key.GetValue(null).ToString();
                    result.Path = key.OpenSubKey(@"shell\open\command").GetValue(null).ToString().RemoveSurroundingQuotations();
                    result.IconPath = key.OpenSubKey(@"DefaultIcon").GetValue(null).ToString().RemoveSurroundingQuotations();

                    list.Add(result);
                } catch { }
            }
            string defaultBrowserPath = GetDefaultBrowserPath();
            // SingleOrDefault throws if two entries share the default browser path.
            var def = list.SingleOrDefault(i => string.Equals(i.Path, defaultBrowserPath, StringComparison.OrdinalIgnoreCase));
            if (def != null) {
                def.IsDefault = true;
            }
            return list.ToArray();
        }

        /// <summary>
        /// Check if the given text is a hostname or an IP address.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsHostnameOrIpAddress(string text) {
            bool isIpAddress;
            return IsHostnameOrIpAddress(text, out isIpAddress);
        }

        /// <summary>
        /// Check if the given text is a hostname or an IP address.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="isIpAddress"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsHostnameOrIpAddress(string text, out bool isIpAddress) {
            isIpAddress = false;

            if (string.IsNullOrWhiteSpace(text)) {
                return false;
            }

            // The IPv4 regex is tried first; IPAddress.TryParse then catches IPv6 and other forms
            // it accepts. Only after both fail is the hostname regex used.
            if (ValidIpAddressRegex.IsMatch(text)) {
                isIpAddress = true;
                return true;
            }

            IPAddress ipAddress;
            if (IPAddress.TryParse(text, out ipAddress)) {
                isIpAddress = true;
                return true;
            }

            return ValidHostnameRegex.IsMatch(text);
        }

        /// <summary>
        /// Check if the given text is a hostname.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsHostname(string text) {
            if (string.IsNullOrWhiteSpace(text)) {
                return false;
            }

            // A dotted quad also matches the hostname regex, so it is excluded explicitly.
            return ValidHostnameRegex.IsMatch(text) && !ValidIpAddressRegex.IsMatch(text);
        }

        /// <summary>
        /// Determine whether a System.Net.IPAddress object represents an IPv4 address.
        /// </summary>
        /// <param name="value">System.Net.IPAddress object.</param>
        /// <returns>true if the System.Net.IPAddress object is an IPv4 address; otherwise false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsIPv4(this IPAddress value) {
            if (value == null) {
                throw new ArgumentNullException();
            }
            return value.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>
        /// Determine whether a System.Net.IPAddress object represents an IPv6 address.
        /// </summary>
        /// <param name="value">System.Net.IPAddress object.</param>
        /// <returns>true if the System.Net.IPAddress object is an IPv6 address; otherwise false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsIPv6(this IPAddress value) {
            if (value == null) {
                throw new ArgumentNullException();
            }
            return value.AddressFamily == AddressFamily.InterNetworkV6;
        }

        /// <summary>
        /// Gets the path to the default browser.
        /// 
        /// http://stackoverflow.com/questions/17599753/get-default-browser
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDefaultBrowserPath() {

            RegistryKey key = null;
            try {

                key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                //trim off quotes
                var path = key.GetValue(null).ToString().RemoveSurroundingQuotations();
                // When the command does not end in "exe", everything after the last ".exe" is cut
                // off. For example, "C:\b\x.exe -- %1" becomes "C:\b\x.exe". The "exe" test is
                // case-sensitive while the search for ".exe" is not.
                if (!path.EndsWith("exe")) {
                    path = path.Substring(0, path.LastIndexOf(".exe", StringComparison.OrdinalIgnoreCase) + 4);
                }
                return path;
            } catch {
                return null;
            } finally {
                if (key != null) {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Create an absolute url from the given url and absolute url.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="onUri"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CreateAbsoluteUrl(string path, Uri onUri) {
            if (onUri == null) {
                throw new ArgumentNullException("onUri");
            }

            if (string.IsNullOrWhiteSpace(path)) {
                return onUri.AbsoluteUri;
            }
            try {
                Uri url;
                // Only http and https paths are parsed on their own; any other text, including
                // other schemes or "//host" forms, is resolved against onUri.
                if (path.ToLowerInvariant().StartsWith(Http) || path.ToLowerInvariant().StartsWith(Https)) {
                    url = new Uri(path);
                } else {
                    url = new Uri(onUri, path);
                }
                return url.AbsoluteUri;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Get the version of the operating system's version of Internet Explorer.
        /// 
        /// http://stackoverflow.com/questions/11128089/find-out-webbrowser-version
        /// https://msdn.microsoft.com/en-us/library/cwyb74f3(v=vs.100)
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Version GetInternetExplorerVersion() {

            try {
                return new Version((string)Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer").GetValue("Version"));
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Get the browser version emultion mode.
        /// 
        /// https://msdn.microsoft.com/en-us/library/ee330730.aspx#browser_emulation
        /// </summary>
        ///<returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BrowserEmulationMode GetWebBrowserVersionEmulation() {
            // The emulation value is keyed by the running executable's file name, so a renamed or
            // hosted executable reads a different entry.
            var fileName = Process.GetCurrentProcess().ProcessName + ".exe";

            var browserEmulationKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (browserEmulationKey != null) {
                //probe for current user settings
                object userMode = browserEmulationKey.GetValue(fileName);
                // The key is returned without being closed on this path.
                if (userMode == null) {
                    return BrowserEmulationMode.Unidentified;
                }
                // The cast throws if the stored value is not a DWORD.
                var result = (int)userMode;
                browserEmulationKey.Close();
                return (BrowserEmulationMode)result;
            }
            return BrowserEmulationMode.Unidentified;
        }

        /// <summary>
        /// Emulate the requested version in internet explorer WebBrowser control.
        /// 
        /// https://msdn.microsoft.com/en-us/library/ee330730.aspx#browser_emulation
        /// </summary>
        /// <param name="mode"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWebBrowserVersionEmulation(BrowserEmulationMode mode) {
            var fileName = Process.GetCurrentProcess().ProcessName + ".exe";

            // The key is created when it does not exist yet, so setting a mode works on a fresh
            // profile.
            var browserEmulationKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree) ??
                                      Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION");

            if (browserEmulationKey != null) {
                browserEmulationKey.SetValue(fileName, (int)mode, RegistryValueKind.DWord);
                browserEmulationKey.Close();
            }
        }

        /// <summary>
        /// Check if the given text is a valid url query.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidUrlQuery(string query) {

            if (string.IsNullOrEmpty(query)) {
                return true;
            }

            // no whitespaces are accepted
            if (TextHelper.ContainsWhiteSpaces(query)) {
                return false;
            }

            // The query is checked by appending it to a fixed absolute URL, so it is expected to
            // start with "?"; other text is judged as a path continuation.
            return Uri.IsWellFormedUriString("http://example.com" + query, UriKind.Absolute);
        }

        /// <summary>
        /// Check if the given text is a valid http header or header value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isHeaderValue"></param>
        /// <returns></returns>
        /// https://tools.ietf.org/html/rfc7230#section-2.1
        /// https://stackoverflow.com/a/23959201/2984677
        /// https://stackoverflow.com/a/18258730/2984677
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidHttpHeader(string name, bool isHeaderValue) {

            // Null and empty are treated alike: valid for a value, invalid for a name.
            if (string.IsNullOrEmpty(name)) {
                // an empty header name is only valid for header values
                if (!isHeaderValue) {
                    return false;
                }

                // empty string is valid
                return true;
            }

            if (isHeaderValue) {
                // Trimming happens before validation, so leading or trailing whitespace, including
                // carriage returns and line feeds, never counts against a value.
                name = name.Trim(HttpTrimCharacters);

                // VALIDATE: http://tools.ietf.org/html/rfc2616#section-4.2
                int state = 0;
                for (int index = 0; index < name.Length; index++) {
                    // The mask keeps only the low byte of each character, so a character above
                    // 0xFF is judged by its low byte; for example U+010D is checked as 0x0D and
                    // starts a line break.
                    char c = (char)(0xff & name[index]);

                    // A small state machine for folded header values: state 0 scans ordinary text,
                    // 1 has seen a carriage return and needs a line feed, 2 has seen a line feed
                    // and needs a space or tab to continue the fold. "a\r\n b" passes, "a\r\nb"
                    // and "a\rb" fail.
                    switch (state) {
                        case 0: // VALIDATING
                            if (c == /*(015)*/ '\r') {
                                state = 1;
                            } else if (c == /*(012)*/ '\n') {
                                state = 2;
                            } else if (c == /*(177)*/ '\x7f' || (c < /*(040)*/ ' ' && c != /*(011)*/ '\t')) {
                                return false;
                            }
                            break;
                        case 1: // LINE_FEED
                            if (c == /*(012)*/ '\n') {
                                state = 2;
                            } else {
                                return false;
                            }
                            break;
                        case 2: // LINE_LWS
                            if (c == /*(040)*/ ' ' || c == /*(011)*/ '\t') {
                                state = 0; // VALIDATING
                            } else {
                                return false; // INVALIDATED
                            }
                            break;
                    }
                }

                // A value may not end inside a fold, so "a\r\n" fails. After the trim this can
                // only happen through an embedded sequence, because trailing carriage returns and
                // line feeds are trimmed away first.
                if (state != 0) { // VALIDATING
                    return false; // INVALIDATED
                }
            } else {
                // Header names are tokens, so any separator, space or line-break character rejects
                // the name before the ASCII check.
                if (name.IndexOfAny(HttpSeparatorCharacters) != -1) {
                    return false;
                }

                if (ContainsNonAsciiChars(name)) {
                    return false;
                }
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ContainsNonAsciiChars(string token) {

            for (int i = 0; i < token.Length; ++i) {
                // Only printable ASCII from 0x20 to 0x7E counts; delete (0x7F) and all control
                // characters are reported as non-ASCII too.
                if (!(token[i] < 0x7f && token[i] > 0x1f)) {
                    return true;
                }
            }
            return false;
        }
    }
}
