/*
 * Checks a remote service for newer versions of the product and stores the time of the last
 * automatic check in registry settings. CanUpdate posts the current version and license id, reads
 * an XML UpdateInfo reply, and decides whether this installation may move to the latest version.
 * Failures are reported through out flags rather than thrown. The class also builds temporary
 * download paths and manages a hidden marker file in the storage root that records an expired
 * state.
 */
using Prirodor.API.Http;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Net;
using Prirodor.Base.Updates;
using Common;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml.Serialization;

namespace Prirodor.Logic.Implementations.Core
{
    public class Updater : IUpdater
    {
        private readonly ISoftwareDefaults _softwareDefaults;
        private readonly IStorageProvider _storageProvider;
        private readonly INetProvider _netProvider;
        private readonly ILicensesManager _licensesManager;
        private readonly IRegistrySettings _registrySettings;

        /// <summary>
        /// One serializer is shared by all instances, since it depends only on the UpdateInfo type.
        /// </summary>
        private static readonly XmlSerializer _updateInfoSerializer = new XmlSerializer(typeof(UpdateInfo));
        public const string RegistryKeyName = "update_check";

        public Updater(ISoftwareDefaults softwareDefaults, IStorageProvider storageProvider, INetProvider netProvider, ILicensesManager licensesManager, IRegistrySettings registrySettings)
        {
            if(softwareDefaults == null)
            {
                throw new ArgumentNullException("softwareDefaults");
            }
            if(storageProvider == null)
            {
                throw new ArgumentNullException("storageProvider");
            }
            if(netProvider == null)
            {
                throw new ArgumentNullException("netProvider");
            }
            if(licensesManager == null)
            {
                throw new ArgumentNullException("licensesManager");
            }
            if(registrySettings == null)
            {
                throw new ArgumentNullException("registrySettings");
            }

            _softwareDefaults = softwareDefaults;
            _storageProvider = storageProvider;
            _netProvider = netProvider;
            _licensesManager = licensesManager;
            _registrySettings = registrySettings;
        }

        public DateTime? GetLastUpdateCheck()
        {
            return _registrySettings.GetDateTime(RegistryKeyName);
        }

        public bool CanUpdate(string checkUrl, bool invokedByUser, out UpdateInfo info, out bool error, out bool serviceUnavailable)
        {
            if(string.IsNullOrEmpty(checkUrl))
            {
                throw new ArgumentNullOrEmptyException("checkUrl");
            }

            // All out values are set before the request, so every exit path, including a caught
            // exception, returns defined flags.
            info = null;
            error = false;
            serviceUnavailable = false;
            try
            {
                var responseBytes = _netProvider.CreateWebClient().UploadValues(UrlLogSource.Internal, checkUrl, new NameValueCollection() { { "version", _softwareDefaults.ProductVersion.ToString() }, { "licenseId", _licensesManager.LicenseId } });
                string responseText = CultureHelper.DataEncoding.GetString(responseBytes);
                // An empty reply counts as no update: the method falls through to false with
                // neither flag set.
                if(!string.IsNullOrEmpty(responseText))
                {
                    using(TextReader reader = new StringReader(responseText))
                    {
                        info = (UpdateInfo)_updateInfoSerializer.Deserialize(reader);
                    }
                    Version minimum = info.GetMinSupportedVersion();
                    // An update is offered only when the running version is older than the latest
                    // and not below the minimum supported one. For example, running 2.0 with
                    // latest 2.1 and minimum 1.5 gives true, but a minimum of 2.5 gives false.
                    if(_softwareDefaults.ProductVersion < info.GetLatestVersion() && (minimum == null || _softwareDefaults.ProductVersion >= minimum))
                    {
                        return true;
                    }
                }
            }
            catch(Exception e)
            {
                error = true;
                // A 503 reply from the service is reported as unavailability, not as an error. Any
                // other exception, including a failed deserialization, sets error.
                if(e is WebResponseException && ((WebResponseException)e).Response?.StatusCode == StatusCode.ServiceUnavailable)
                {
                    serviceUnavailable = true;
                    error = false;
                }
            }
            finally
            {
                //dont set update check when forced, on error or when the service is unavailable
                if(!invokedByUser && !error && !serviceUnavailable)
                {
                    // This runs even when true was returned above, so a successful automatic check
                    // is still recorded.
                    SetUpdateCheck();
                }
            }

            return false;
        }

        public string GenerateDownloadFilePath(string updateFileExtension)
        {
            // The GUID prefix makes each path unique. The extension is appended exactly as passed,
            // so it needs its own leading dot, and nothing is created on disk.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "-prirodor-update" + updateFileExtension);
        }

        public void SetUpdateCheck()
        {
            _registrySettings.SetKey(RegistryKeyName, DateTime.Now);
        }

        public bool IsExpired()
        {
            return File.Exists(GetExpiredFilePath());
        }

        public void Expire()
        {   
            File.Create(GetExpiredFilePath());
            File.SetAttributes(GetExpiredFilePath(), FileAttributes.Hidden);
        }

        private string GetExpiredFilePath()
        {
            // No folder names are passed, so the marker file lives directly in the storage root.
            return _storageProvider.GetFilePath("expired.xml");
        }
    }
}
