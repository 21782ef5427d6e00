/*
 * Holds update information read from or written to XML. Versions are kept as strings so they
 * serialize plainly and are parsed back into Version objects on demand, with an empty or null
 * string giving null. One constructor describes only an expired version and its update URL. The
 * other fills in full release details after checking that the minimum supported version is below
 * the latest.
 */
using System;
using System.Xml.Serialization;
using Common;

namespace Prirodor.Base.Updates
{
    [XmlRoot("update-info")]
    public sealed class UpdateInfo
    {
        [XmlElement("update-url")]
        public string UpdateUrl { get; set; }

        [XmlElement("latest-version")]
        public string LatestVersion { get; set; }

        [XmlElement("min-supported-version")]
        public string MinSupportedVersion { get; set; }

        [XmlElement("expired")]
        public bool VersionExpired { get; set; }

        [XmlElement("update-file-ext")]
        public string UpdateFileExtension { get; set; }

        /// <summary>
        /// Mapped to the text content of the root element, not to a child element.
        /// </summary>
        [XmlText]
        public string UpdateText { get; set; }

        [XmlElement("release-date")]
        public DateTime ReleaseDate { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances during
        /// deserialization.
        /// </summary>
        public UpdateInfo()
        {
        }

        /// <summary>
        /// Only for an expired version. Passing false throws, and the version fields stay null.
        /// </summary>
        public UpdateInfo(string updateUrl, bool expired)
        {
            if (string.IsNullOrEmpty(updateUrl))
                throw new ArgumentNullOrEmptyException(nameof(updateUrl));

            if (!expired)
                throw new ArgumentException("When set with true, you should not use this constructor");

            UpdateUrl = updateUrl;
            VersionExpired = true;
        }

        public UpdateInfo(string updateUrl, Version latestVersion, Version minSupportedVersion, string updateText, string fileExtension, DateTime releaseDate)
        {
            if (string.IsNullOrEmpty(updateUrl))
                throw new ArgumentNullOrEmptyException(nameof(updateUrl));

            if (latestVersion == null)
                throw new ArgumentNullException(nameof(latestVersion));

            // A null minimum is allowed, and any given minimum must be strictly lower than the
            // latest. For example, 2.0 against a latest of 2.0 throws, while 1.5 passes.
            if (minSupportedVersion != null && minSupportedVersion >= latestVersion)
                throw new ArgumentException("Invalid minimum supported version");

            UpdateUrl = updateUrl;
            LatestVersion = latestVersion.ToString();
            // A missing minimum is stored as an empty string, so GetMinSupportedVersion later
            // returns null.
            MinSupportedVersion = minSupportedVersion != null ? minSupportedVersion.ToString() : string.Empty;
            UpdateText = updateText;
            UpdateFileExtension = fileExtension;
            ReleaseDate = releaseDate;
        }

        public Version GetLatestVersion()
        {
            // A non-empty string that is not a valid version string makes the Version constructor
            // throw.
            return string.IsNullOrEmpty(LatestVersion) ? null : new Version(LatestVersion);
        }

        public Version GetMinSupportedVersion()
        {
            return string.IsNullOrEmpty(MinSupportedVersion) ? null : new Version(MinSupportedVersion);
        }
    }
}
