/*
 * Manages the application's license state by checking a license file in a fixed storage location
 * and mirroring the accepted license's id and email in registry settings. The constructor reads
 * any stored file. LoadLicense lets the user pick a new file, which ReadLicenseFile validates and
 * copies over the stored one. SetupLicense then confirms the id and email and sets IsLicensed.
 * Without a license, the trial day count from ISoftwareDefaults decides whether LicenseStatus is
 * Trial or Free. Changes to IsLicensed raise PropertyChanged and Changed, and CancelLicense clears
 * the registry keys and the stored file.
 */
#pragma warning disable 169, 414 // disable warnings for unused fields
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Common;
using Common.Res;

namespace Prirodor.Logic.Implementations.Core
{
    public sealed class LicensesManager : INotifyPropertyChanged, ILicensesManager
    {
        private readonly IRegistrySettings _registrySettings;
        private LicenseInfo _licenseInfo = new LicenseInfo();
        private bool _isLicensed;
        private readonly LicenseRejection? _rejection;
        private readonly string _licenseFilePath;
        private static readonly Guid[] BlockedLicenseIds = new Guid[0];
        /// <summary>
        /// Set once in the constructor, after the stored license has been read. It is still null
        /// during that read, so IsTrialPeriodActive is false there.
        /// </summary>
        private readonly int? _trialLeftDays;
        public int? TrialLeftDays => _trialLeftDays;
        /// <summary>
        /// True only for 1 to 15 days left. For example, 10 is active, while null, 0 or 16 is not.
        /// </summary>
        private bool IsTrialPeriodActive => (TrialLeftDays ?? 0) > 0 && (TrialLeftDays ?? 0) < 16;
        public DateTime SubscriptionExpiration => GetLicenseInfo().SubscriptionExpirationDate;
        /// <summary>
        /// Expired means the subscription end date is earlier than AppHelper.ReleaseDate.
        /// </summary>
        private bool IsSubscriptionExpired => SubscriptionExpiration < AppHelper.ReleaseDate;

        public bool IsLicensed
        {
            // NoInlining keeps Assembly.GetCallingAssembly reporting the real caller instead of
            // the method this accessor would be inlined into. The same attribute sits on every
            // member that passes the calling assembly to Sec.Check.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Sec.Check(Assembly.GetCallingAssembly());
                return _isLicensed;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                Sec.Check(Assembly.GetCallingAssembly());
                // Notifications fire only on an actual change. Setting the same value twice raises
                // nothing.
                if (value != _isLicensed)
                {
                    _isLicensed = value;
                    OnPropertyChanged(nameof(IsLicensed));
                    // LicenseStatus depends on IsLicensed, so bindings to it are refreshed too.
                    OnPropertyChanged(() => LicenseStatus);
                    Changed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public LicenseStatus LicenseStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null type means unlicensed and inside the trial window, which maps to Trial.
                LicenseType? ssstatus = GetLicenseType();
                if (ssstatus != null)
                {
                    switch (ssstatus.Value)
                    {
                        case LicenseType.Free:
                            return LicenseStatus.Free;
                        case LicenseType.Premium:
                            return LicenseStatus.Premium;
                    }
                }
                else
                {
                    return LicenseStatus.Trial;
                }
                // Reached for any licensed type other than Free or Premium.
                throw new ArgumentOutOfRangeException();
            }
        }
        public bool IsFree => LicenseStatus == LicenseStatus.Free;
        public bool IsTrial => LicenseStatus == LicenseStatus.Trial;
        /// <summary>
        /// Premium access is granted for Trial or Premium status, or for a Free status while trial
        /// days remain.
        /// </summary>
        public bool CanAccessPremiumFeature => LicenseStatus != LicenseStatus.Free || IsTrialPeriodActive;
        public string LicenseId => !IsLicensed ? string.Empty : GetLicenseGuid().ToString();

        public event EventHandler Changed;

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicensesManager(ISoftwareDefaults softwareDefaults, IRegistrySettings registrySettings, IStorageProvider storageProvider)
        {
            if (softwareDefaults == null) throw new ArgumentNullException(nameof(softwareDefaults));
            _registrySettings = registrySettings ?? throw new ArgumentNullException(nameof(registrySettings));
            // The storage provider resolves the key "_licenseFilePath" to a path. A null provider
            // or a null result both throw for storageProvider.
            var assembly = storageProvider?.GetFilePath(nameof(_licenseFilePath));
            _licenseFilePath = assembly ?? throw new ArgumentNullException(nameof(storageProvider));
            if (File.Exists(_licenseFilePath))
            {
                LicenseRejection? biTake;
                // When VerifyStoredLicense runs here, IsLicensed has not been set yet, so it
                // returns true early. On rejection, the reason stays in _rejection for
                // SoftwareExpired.
                if (ReadLicenseFile(_licenseFilePath, out biTake) && VerifyStoredLicense())
                {
                    IsLicensed = true;
                }
                else
                {
                    _rejection = biTake;
                }
            }
            _trialLeftDays = softwareDefaults.TrialExpirationDaysLeft;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LoadLicense(IFileManager fileManager, out string fileName, out bool canceled, out LicenseRejection? rejection)
        {
            Sec.Check(Assembly.GetCallingAssembly());

            if (fileManager == null) throw new ArgumentNullException(nameof(fileManager));

            // On success, this only validates and installs the chosen file. IsLicensed is not
            // changed here; SetupLicense does that afterwards.
            if (fileManager.OpenFile(LocationGroup.License, CommonResources.FilterDialog_OpenLicenseFile, DialogFilters.OpenLicense, out string sstakeFileName))
            {
                fileName = sstakeFileName;
                canceled = false;
                return ReadLicenseFile(sstakeFileName, out rejection);
            }
            // When the dialog is cancelled, all out values are cleared and false is returned.
            rejection = null;
            fileName = null;
            canceled = true;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelLicense()
        {
            Sec.Check(Assembly.GetCallingAssembly());

            IsLicensed = false;
            // The email is kept under the key named after CanAccessPremiumFeature, matching
            // StoreLicense and TryGetStoredLicense.
            _registrySettings.DeleteKey(nameof(LicenseId), null);
            _registrySettings.DeleteKey(nameof(LicensesManager.CanAccessPremiumFeature), null);
            if (File.Exists(_licenseFilePath)) File.Delete(_licenseFilePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseInfo GetLicenseInfo()
        {
            Sec.Check(Assembly.GetCallingAssembly());

            return _licenseInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SoftwareExpired()
        {
            Sec.Check(Assembly.GetCallingAssembly());

            // The registry key TrialLeftDays works as a marker: once it holds 1, every later call
            // returns false.
            int? soSettings;
            try
            {
                soSettings = _registrySettings.GetKey<int?>(nameof(TrialLeftDays), null);
            }
            catch (InvalidCastException)
            {
                _registrySettings.SetKey(nameof(TrialLeftDays), 1, null);
                soSettings = 1;
            }
            if (soSettings == 1)
            {
                return false;
            }
            if (IsLicensed || _rejection == LicenseRejection.FreeObsolete)
            {
                _registrySettings.SetKey(nameof(TrialLeftDays), 1, null);
                return false;
            }
            // With no license and no active trial, the first call writes the marker and returns
            // true. Every later call then returns false. For example, TrialLeftDays = 0 gives true
            // once, then false.
            if (!IsTrialPeriodActive)
            {
                _registrySettings.SetKey(nameof(TrialLeftDays), 1, null);
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetupLicense(Guid id, string email)
        {
            // The id and email must match the file that ReadLicenseFile last parsed. The email
            // comparison ignores case. IsLicensed follows the library's current Licensed flag.
            if (_licenseInfo.Id == id && string.Equals(_licenseInfo.Email, email, StringComparison.OrdinalIgnoreCase))
            {
                IsLicensed = LicenseCore.Status.Licensed;
                StoreLicense(id, _licenseInfo.Email);
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool VerifyStoredLicense()
        {
            Sec.Check(Assembly.GetCallingAssembly());

            if (!IsLicensed)
            {
                return true;
            }
            if (!TryGetStoredLicense(out var ssid, out var ssemail))
            {
                CancelLicense();
                return false;
            }
            var ssinfo = GetLicenseInfo();
            if (ssinfo.Id != ssid)
            {
                CancelLicense();
                return false;
            }
            if (!string.Equals(ssinfo.Email, ssemail, StringComparison.OrdinalIgnoreCase))
            {
                CancelLicense();
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ReadLicenseFile(string filePath, out LicenseRejection? rejection)
        {
            Sec.Check(Assembly.GetCallingAssembly());

            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(filePath));
            }
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(CommonResources.Exception_FileNotFound, filePath);
            }
            // Captured before parsing, so an expired new file can restore the previously valid
            // license.
            var isLicensed = IsLicensed;
            rejection = null;
            // LicenseCore.Status holds the loaded file's Licensed flag and key/value list, which
            // GetLicenseValues reads below.
            LicenseCore.Status.LoadLicense(filePath);
            var ssist = LicenseCore.Status.Licensed;
            if (ssist)
            {
                try
                {
                    // Reset first so a failed parse does not leave fields from an earlier file.
                    _licenseInfo = new LicenseInfo();
                    var ssinfo = GetLicenseValues();
                    // All six Identification keys must be present. A missing key, a malformed
                    // Guid, a date not in yyyy.MM.dd, a non-integer type, or a duplicate key in
                    // GetLicenseValues all land in the catch below.
                    if (!ssinfo.ContainsKey("Identification:Id"))
                    {
                        throw new InvalidLicenseFileException();
                    }
                    if (!ssinfo.ContainsKey("Identification:_Date"))
                    {
                        throw new InvalidLicenseFileException();
                    }
                    if (!ssinfo.ContainsKey($"Identification:{nameof(_licenseInfo.SubscriptionExpirationDate)}"))
                    {
                        throw new InvalidLicenseFileException();
                    }
                    if (!ssinfo.ContainsKey($"Identification:{nameof(_licenseInfo.Name)}"))
                    {
                        throw new InvalidLicenseFileException();
                    }
                    if (!ssinfo.ContainsKey($"Identification:{nameof(_licenseInfo.Email)}"))
                    {
                        throw new InvalidLicenseFileException();
                    }
                    if (!ssinfo.ContainsKey($"Identification:{nameof(_licenseInfo.LicenseType)}"))
                    {
                        throw new InvalidLicenseFileException();
                    }
                    _licenseInfo.Id = new Guid(ssinfo["Identification:Id"]);
                    _licenseInfo.Date = DateTime.ParseExact(ssinfo["Identification:_Date"], "yyyy.MM.dd", CultureInfo.InvariantCulture);
                    _licenseInfo.SubscriptionExpirationDate = DateTime.ParseExact(ssinfo[$"Identification:{nameof(_licenseInfo.SubscriptionExpirationDate)}"], "yyyy.MM.dd", CultureInfo.InvariantCulture);
                    _licenseInfo.Name = ssinfo[$"Identification:{nameof(_licenseInfo.Name)}"];
                    _licenseInfo.Email = ssinfo[$"Identification:{nameof(_licenseInfo.Email)}"];
                    _licenseInfo.LicenseType = (LicenseType)int.Parse(ssinfo[$"Identification:{nameof(_licenseInfo.LicenseType)}"]);
                    if (_licenseInfo.LicenseType.In(LicenseType.Commercial, LicenseType.Personal))
                    {
                        throw new InvalidLicenseFileException();
                    }
                    if (BlockedLicenseIds.Contains(_licenseInfo.Id))
                    {
                        throw new InvalidLicenseFileException();
                    }
                }
                catch
                {
                    CancelLicense();
                    ssist = false;
                    return ssist;
                }
                // Free licenses pass parsing but are refused with FreeObsolete, which
                // SoftwareExpired treats like a license.
                if (_licenseInfo.LicenseType == LicenseType.Free)
                {
                    rejection = LicenseRejection.FreeObsolete;
                    CancelLicense();
                    ssist = false;
                    return ssist;
                }
                // The expiry check applies only to newly chosen files, not to the stored copy. If
                // a license was already active, the stored file is re-read to restore
                // _licenseInfo, and the method returns true with SubscriptionExpired set.
                // Otherwise it returns false.
                if (IsSubscriptionExpired && !string.Equals(_licenseFilePath, filePath, StringComparison.OrdinalIgnoreCase))
                {
                    rejection = LicenseRejection.SubscriptionExpired;
                    if (isLicensed)
                    {
                        ReadLicenseFile(_licenseFilePath, out _);
                    }
                    else
                    {
                        ssist = false;
                    }
                    return ssist;
                }
                if (!string.Equals(_licenseFilePath, filePath, StringComparison.OrdinalIgnoreCase))
                {
                    // The stored copy is overwritten, then re-read. This leaves _licenseInfo and
                    // the library state describing the stored file.
                    File.Copy(filePath, _licenseFilePath, true);
                    ReadLicenseFile(_licenseFilePath, out _);
                }
            }
            return ssist;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryGetStoredLicense(out Guid id, out string email)
        {
            Sec.Check(Assembly.GetCallingAssembly());

            var ssid = _registrySettings.GetKey<string>(nameof(LicenseId), null);
            var ssemail = _registrySettings.GetKey<string>(nameof(LicensesManager.CanAccessPremiumFeature), null);
            // Fails if either value is null or empty, or if the id is not a valid Guid. The out
            // values are then reset to Guid.Empty and null.
            if (string.IsNullOrEmpty(ssid) || string.IsNullOrEmpty(ssemail) || !Guid.TryParse(ssid, out id))
            {
                id = Guid.Empty;
                email = null;
                return false;
            }
            email = ssemail;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Guid GetLicenseGuid()
        {
            Sec.Check(Assembly.GetCallingAssembly());

            if (!IsLicensed)
            {
                return Guid.Empty;
            }
            return _licenseInfo.Id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenseType? GetLicenseType()
        {
            Sec.Check(Assembly.GetCallingAssembly());

            // Licensed returns the file's type. Unlicensed with 1 to 15 trial days returns null
            // (Trial), and otherwise returns Free.
            return IsLicensed ? _licenseInfo.LicenseType : !IsTrialPeriodActive ? LicenseType.Free : (LicenseType?)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StoreLicense(Guid id, string email)
        {
            Sec.Check(Assembly.GetCallingAssembly());

            // Both values are checked before writing, so the registry never receives an empty id
            // or a blank email.
            if (id == Guid.Empty)
            {
                throw new ArgumentException(nameof(id));
            }
            if (string.IsNullOrWhiteSpace(email))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(email));
            }
            _registrySettings.SetKey(nameof(LicenseId), id.ToString(), null);
            _registrySettings.SetKey(nameof(LicensesManager.CanAccessPremiumFeature), email, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<string, string> GetLicenseValues()
        {
            var dictionary = new Dictionary<string, string>();
            // Entries are copied by index from the library's key/value list. Keys and values are
            // converted with ToString, and a repeated key makes Dictionary.Add throw.
            for (int i = 0; i < LicenseCore.Status.KeyValueList.Count; i++)
            {
                var key = LicenseCore.Status.KeyValueList.GetKey(i).ToString();
                var value = LicenseCore.Status.KeyValueList.GetByIndex(i).ToString();
                dictionary.Add(key, value);
            }
            return dictionary;
        }

        #region [ INotifyPropertyChanged ]

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        /// <summary>
        /// The property name comes from ReflectionHelper applied to the lambda, for example ()
        /// =&gt; LicenseStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged<T>(Expression<Func<T>> expr) => OnPropertyChanged(ReflectionHelper.GetPropertyName(expr));

        #endregion
    }
}
