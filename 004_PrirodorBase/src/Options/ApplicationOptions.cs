/*
 * Declares a fixed catalogue of application-wide option keys as static readonly fields. Each key
 * is built from a literal Guid and a second argument whose type varies from key to key: bool, int,
 * string, or an enum from the analysis, export or model namespaces. Nothing here reads or writes a
 * value. Other code hands these keys to an options manager, as OptionsBase does when Reset writes
 * each key's DefaultValue for a page's SettingKeys. Because the fields are static readonly, each
 * key object is created once, when the class is first used, and every caller shares it.
 */
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Export;
using Prirodor.Base.Model;
using System;

namespace Prirodor.Base.Options
{
    /// <summary>
    /// The class holds no instance state and every member is static, so code refers to keys as
    /// ApplicationOptions.Name without creating an object; sealed keeps the catalogue from being
    /// extended by inheritance.
    /// </summary>
    public sealed class ApplicationOptions : IOptionsKeys
    {
        /// <summary>
        /// Each Guid must stay unique across all keys below, since the Guid is the only per-key
        /// literal besides the second argument; copying a line to add a key means replacing its
        /// Guid.
        /// </summary>
        public static readonly OptionKey OpenRecentOnStartSettingKey =
            new OptionKey(new Guid("{A2A817E6-ADF9-4F88-8B9D-AD7F0E6D387E}"), true);
        public static readonly OptionKey NoConfirmExitSettingKey =
            new OptionKey(new Guid("{370BC221-AC06-4ACF-AFDB-A8876F0E2E7F}"), false);
        public static readonly OptionKey AutoSaveProjectOnExitSettingKey =
            new OptionKey(new Guid("{EF7BA7BC-8133-42B2-9E8C-1E36573BF6BB}"), false);
        /// <summary>
        /// The second argument here is an enum member rather than a bool, so any code reading this
        /// key's value has to treat it as a UrlSourceType.
        /// </summary>
        public static readonly OptionKey DefaultInputUrlSettingKey =
            new OptionKey(new Guid("{C497FF85-A6CF-4709-86CA-29988BF33F4E}"), UrlSourceType.Sitemap);
        public static readonly OptionKey DontShowAnalysisFinishedWithErrorsSettingKey =
            new OptionKey(new Guid("{FCF77613-A69D-4659-9CAF-67CF27730B63}"), false);
        /// <summary>
        /// Despite the name, the argument is an empty string, not a bool, so this key's value is
        /// text.
        /// </summary>
        public static readonly OptionKey PlaySoundAfterAnalysisSettingKey =
            new OptionKey(new Guid("{4816388B-83B8-482E-B7C4-347226802BD3}"), string.Empty);
        /// <summary>
        /// This key and the next take int arguments, 1 and 5, rather than bools, so their values
        /// must be read as numbers.
        /// </summary>
        public static readonly OptionKey NotifyOnConnectionErrorsSettingKey =
            new OptionKey(new Guid("{C38BC8F5-EA95-4505-B337-3016C999A2BC}"), 1);
        public static readonly OptionKey ConnectionErrorsLimitSettingKey =
            new OptionKey(new Guid("{474BF1C8-2E27-4823-9595-EFFC10C5A648}"), 5);
        /// <summary>
        /// Another enum-typed key, from the Export namespace, like the sitemap default above.
        /// </summary>
        public static readonly OptionKey AfterExportOptionSettingKey =
            new OptionKey(new Guid("{E0A3B384-5E59-4100-877A-D00EFA712AD6}"),
            AfterExportOption.OpenFile);
        /// <summary>
        /// Proxy keys: the six after this one have Guids that differ from this one only in the last
        /// digit of the first group, counting 2 through 7, so an edit that misses that digit would
        /// give two keys the same Guid.
        /// </summary>
        public static readonly OptionKey UseDefaultProxySettingKey =
            new OptionKey(new Guid("{092C9CB1-B9C6-4407-BD75-13D6FE278108}"), false);
        public static readonly OptionKey WebProxyHostSettingKey =
            new OptionKey(new Guid("{092C9CB2-B9C6-4407-BD75-13D6FE278108}"), string.Empty);
        /// <summary>
        /// Int-typed; the other proxy keys are bool or string.
        /// </summary>
        public static readonly OptionKey WebProxyPortSettingKey =
            new OptionKey(new Guid("{092C9CB3-B9C6-4407-BD75-13D6FE278108}"), 0);
        public static readonly OptionKey WebProxyBypassOnLocalSettingKey =
            new OptionKey(new Guid("{092C9CB4-B9C6-4407-BD75-13D6FE278108}"), false);
        public static readonly OptionKey WebProxyCredentialsUsernameSettingKey =
            new OptionKey(new Guid("{092C9CB5-B9C6-4407-BD75-13D6FE278108}"), string.Empty);
        public static readonly OptionKey WebProxyCredentialsPasswordSettingKey =
            new OptionKey(new Guid("{092C9CB6-B9C6-4407-BD75-13D6FE278108}"), string.Empty);
        public static readonly OptionKey WebProxyCredentialsDomainSettingKey =
            new OptionKey(new Guid("{092C9CB7-B9C6-4407-BD75-13D6FE278108}"), string.Empty);

        /// <summary>
        /// Interface and result-display keys; most take true, with three enum-typed ones further
        /// down.
        /// </summary>
        public static readonly OptionKey ShowUrlHistorySettingKey =
            new OptionKey(new Guid("{66066C31-9D29-4C5F-AFC8-588668E44E85}"), true);
        public static readonly OptionKey RememberDirectoryLocationsSettingKey =
            new OptionKey(new Guid("{9197A7DD-6B05-4621-9C07-9D7617D69D5D}"), true);
        public static readonly OptionKey ContinuousDetailedResultsSettingKey =
            new OptionKey(new Guid("{CF1F31EC-1266-4A09-A3AA-F9547E3A4046}"), true);
        public static readonly OptionKey ContinuousSummarizedResultsSettingKey =
            new OptionKey(new Guid("{132BDF09-AE36-4F7E-9D7E-8419FC4F0AD1}"), true);
        public static readonly OptionKey ContinuousSummarizedResultsCountsSettingKey =
            new OptionKey(new Guid("{D7D19A7C-D23B-4665-86A1-2371BF199F7F}"), true);
        public static readonly OptionKey SuggestUrlFromClipboardSettingKey =
            new OptionKey(new Guid("{CAFD99CD-5675-4E4E-AAF3-A2C856404EBE}"), true);
        public static readonly OptionKey SuggestUrlFromClipboardOverwriteExistingSettingKey =
            new OptionKey(new Guid("{5451A9E2-B621-4883-8E7C-0E696F5DC57B}"), true);
        public static readonly OptionKey QuickAccessSortingMethodSettingKey =
            new OptionKey(new Guid("{50839F57-EB15-4082-8120-F93AD13BCDD9}"),
            QuickAccessSortingMethod.Alphabetically);
        public static readonly OptionKey DefaultViewTargetSettingKey =
            new OptionKey(new Guid("{EBCC4167-ADC8-4A0A-BE92-EBD58CA92B68}"),
            SitePageViewTarget.Source);
        public static readonly OptionKey ShowLineNumbersSettingKey =
            new OptionKey(new Guid("{D2237855-F8F9-49FB-B18F-43CE65CB4326}"), true);
        public static readonly OptionKey NavigationPaneItemsAdditionSettingKey =
            new OptionKey(new Guid("{6144CAD1-B7CE-491C-8E89-B11E9E451B9D}"),
            NavigationPaneItemsAddition.Bottom);
        /// <summary>
        /// Like RequestIdleTime below, this is a plain int argument with no unit given here.
        /// </summary>
        public static readonly OptionKey NotificationDurationSettingKey =
             new OptionKey(new Guid("{16A5AE71-01FC-48DC-BB2F-CF553A79E335}"), 2500);
        public static readonly OptionKey AnalysisStartActionSettingKey =
            new OptionKey(new Guid("{1A01EDFC-E5EC-4A68-B426-3E4DB1B59CAE}"),
            AnalysisBase.AnalysisStartAction.SummarizedDashboard);
        public static readonly OptionKey RequestIdleTimeSettingKey =
            new OptionKey(new Guid("{D5039A96-27A2-4B47-84C3-9061263F8E57}"), 300);
        public static readonly OptionKey DontShowExtensiveAnalysisWarningSettingKey =
            new OptionKey(new Guid("{83C3581C-E4DE-4788-B946-36A3F6AE97A7}"), false);
        public static readonly OptionKey OpenDialogOnNewHandledErrorsSettingKey =
            new OptionKey(new Guid("{113730CE-2A63-4EEE-8C9C-FBAC3565D8F1}"), true);
        public static readonly OptionKey DontShowAnalysisClearWarningSettingKey =
            new OptionKey(new Guid("{427F8C27-9223-4CD7-9E60-2B934B160E0D}"), false);

        /// <summary>
        /// Obsolete makes any reference to these two keys raise a compiler warning, but the fields
        /// are still declared and initialized along with the rest of the class.
        /// </summary>
        [Obsolete]
        public static readonly OptionKey AutoUpdatesIntervalSettingKey =
            new OptionKey(new Guid("{37140A26-4D6A-443E-AFC6-930A968D2FD8}"), 0);
        [Obsolete]
        public static readonly OptionKey AutoUpdatePublicSuffixListSettingKey =
            new OptionKey(new Guid("{C9F6DA1D-3F54-460F-AFDF-210DF8F9F26D}"), true);
    }
}
