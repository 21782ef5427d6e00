/*
 * Holds per-warning-code settings and a set of HTTP request and analyzer properties for a project.
 * Warning settings are found by code through GetSettings and the Warnings array.
 * InitializeWarnings merges the defaults into Warnings and subscribes the change handlers, and
 * ResetWarnings later overwrites their values with fresh defaults. IsDisabled and IsPartlyDisabled
 * report which boolean project properties switch a warning off, reading those properties through a
 * reflection cache that is built lazily. Every property setter ignores unchanged values, passes
 * the old and new value to TrackChange, and then raises PropertyChanged, sometimes for dependent
 * properties as well.
 */
using Prirodor.Libraries.Http;
using Prirodor.API.Warnings;
using Prirodor.Libraries.Warnings;
using Common;
using Common.Res;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Http = Prirodor.Libraries.Http;

namespace Prirodor.Libraries.Projects
{
    public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backing fields for the tracked properties below; they are written only through the
        /// setters, so every change goes through TrackChange and notification.
        /// </summary>
        private int maximumAutomaticRedirections;
        private RequestMethod requestMethod;
        private bool appendQueryString;
        private Http.CacheLevel cachePolicyLevel;
        private string queryString;
        private int defaultEncodingCodePage;
        private string sentData;
        private bool sendChunked;
        /// <summary>
        /// Lazy cache filled by GetPropInfo, holding the property, its resolved display name, its
        /// AffectedWarningsAttribute and its optional PartlyAffectedWarningsAttribute; only
        /// properties carrying AffectedWarningsAttribute are included.
        /// </summary>
        private Tuple<PropertyInfo, string, AffectedWarningsAttribute, PartlyAffectedWarningsAttribute>[] propInfoCache;
        private SchemeType schemeType;
        private bool allowAutoRedirect;
        private int readWriteTimeout;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveException(WarningCode code, string url)
        {
            var setting = this.GetSettings(code);
            // SingleOrDefault throws if two exceptions share the same URL; if none matches, the
            // method does nothing.
            var exception = setting.Exceptions.SingleOrDefault(e => e.Url == url);
            if (exception != null)
                setting.Exceptions.Remove(exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveException(AnalysisWarning warning)
        {
            // Validated here because the overload below dereferences warning to get its code and
            // URL.
            if (warning == null)
                throw new ArgumentNullException("warning");
            RemoveException(warning.Code, warning.Url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEnabled(WarningCode code, bool enabled)
        {
            this.GetSettings(code).Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WarningSeverity GetSeverity(WarningCode code)
        {
            // The cast throws InvalidCastException when the setting for this code is not an
            // AnalysisWarningSetting, so call this only for codes that carry a severity.
            AnalysisWarningSetting setting = (AnalysisWarningSetting)this.GetSettings(code);
            return setting.Severity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetLimit(WarningCode code)
        {
            // Same rule as GetSeverity: only codes whose setting is a LimitAnalysisWarningSetting
            // have a limit.
            LimitAnalysisWarningSetting setting = (LimitAnalysisWarningSetting)this.GetSettings(code);
            return setting.Limit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetWarnings()
        {
            // Builds a fresh default set and copies its values onto the existing objects instead
            // of replacing them, so the change-tracker subscriptions stay attached.
            foreach (BasicAnalysisWarningSetting setting in GetDefaultWarnings())
            {
                // Single throws if Warnings lacks this code or holds it twice, so
                // InitializeWarnings must have run first.
                var warning = Warnings.Single(w => w.Code == setting.Code);
                warning.Enabled = setting.Enabled;
                // Severity and limit are copied only when the default's type carries them; a
                // setting of both types gets both.
                AnalysisWarningSetting analysisWarning = setting as AnalysisWarningSetting;
                if (analysisWarning != null)
                    ((AnalysisWarningSetting)warning).Severity = analysisWarning.Severity;
                LimitAnalysisWarningSetting limitAnalysisWarning = setting as LimitAnalysisWarningSetting;
                if (limitAnalysisWarning != null)
                    ((LimitAnalysisWarningSetting)warning).Limit = limitAnalysisWarning.Limit;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeWarnings()
        {
            foreach (BasicAnalysisWarningSetting setting in GetDefaultWarnings())
            {
                // Only codes missing from Warnings are added; existing entries keep their loaded
                // values.
                if (Warnings.SingleOrDefault(w => w.Code == setting.Code) == null)
                {
                    // The new default is prepended and the array re-sorted by numeric code,
                    // keeping Warnings ordered. For example, codes 1 and 3 plus a missing default
                    // 2 give 1, 2, 3.
                    Warnings = new[] { setting }.Concat(Warnings).OrderBy(s => (int)s.Code).ToArray();
                }
            }
            // Subscriptions are added every time this runs and cover both loaded and newly added
            // settings.
            foreach (BasicAnalysisWarningSetting setting in Warnings)
            {
                setting.ValueChangeTracker += OnValueChangeTracker;
                setting.CollectionChangeTracker += OnCollectionChangeTracker;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReplaceValues(BasicAnalysisWarningSetting[] data)
        {
            // Iterates over the existing settings, so entries in data whose code is not in
            // Warnings are ignored, and the objects in Warnings are kept rather than swapped out.
            foreach (BasicAnalysisWarningSetting setting in Warnings)
            {
                // Throws if data holds the same code twice; a code missing from data leaves that
                // setting untouched.
                BasicAnalysisWarningSetting newSetting = data.SingleOrDefault(d => d.Code == setting.Code);
                if (newSetting != null)
                    newSetting.CopyValuesNonGeneric(setting);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsDisabled(WarningCode code, out string disabledBy)
        {
            // Properties are checked in cache order, and the first match wins, so disabledBy names
            // only one property even when several apply.
            foreach (var property in GetPropInfo())
            {
                // A property with AllWarnings set affects every code; otherwise the code must be
                // listed in the attribute.
                if (property.Item3.AllWarnings || property.Item3.WarningCodes.Contains(code))
                {
                    // Assumes every attributed property is a bool, since the unboxing cast throws
                    // otherwise; a false value means the warning is disabled.
                    if (!(bool)property.Item1.GetValue(this, null))
                    {
                        disabledBy = property.Item2;
                        return true;
                    }
                }
            }
            disabledBy = null;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsPartlyDisabled(WarningCode code, out string disabledBy)
        {
            // Unlike IsDisabled, every matching property is collected, not just the first.
            var list = new System.Collections.Generic.List<string>();
            foreach (var property in GetPropInfo())
            {
                // Only cached properties are seen, so a PartlyAffectedWarningsAttribute on a
                // property without AffectedWarningsAttribute is never considered.
                if (property.Item4 != null && property.Item4.WarningCodes.Contains(code))
                {
                    if (!(bool)property.Item1.GetValue(this, null))
                        list.Add(property.Item2);
                }
            }
            if (list.Count > 0)
            {
                // Names are joined with a comma and a space. For example, two false properties
                // named A and B give "A, B".
                disabledBy = string.Join(", ", list);
                return true;
            }
            disabledBy = null;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Tuple<PropertyInfo, string, AffectedWarningsAttribute, PartlyAffectedWarningsAttribute>[] GetPropInfo()
        {
            // Reflection runs once per instance; later calls return the same array.
            if (propInfoCache == null)
            {
                var info = new System.Collections.Generic.List<Tuple<PropertyInfo, string, AffectedWarningsAttribute, PartlyAffectedWarningsAttribute>>();
                // Reads public instance properties of ProjectSettings, including those declared in
                // other parts of this partial class.
                foreach (var property in typeof(ProjectSettings).GetProperties())
                {
                    var affectedWarnings = property.GetAttribute<AffectedWarningsAttribute>();
                    if (affectedWarnings == null)
                        continue;
                    var partlyAffectedWarnings = property.GetAttribute<PartlyAffectedWarningsAttribute>();
                    var displayName = property.GetAttribute<DisplayAttribute>();
                    // GetName resolves the display name through the attribute's resource type at
                    // this point, and the string is cached with the rest.
                    info.Add(new Tuple<PropertyInfo, string, AffectedWarningsAttribute, PartlyAffectedWarningsAttribute>(property, displayName.GetName(), affectedWarnings, partlyAffectedWarnings));
                }
                propInfoCache = info.ToArray();
            }
            return propInfoCache;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static BasicAnalysisWarningSetting[] GetDefaultWarnings()
        {
            // Each call creates new setting objects, one per entry in WarningCodeInfo.All, so
            // callers can change them without affecting other callers.
            return WarningCodeInfo.All.Select(i => i.CreateSettings()).ToArray();
        }

        [XmlElement("request-method")]
        [Display(Name = "ProjectSettings_RequestMethod", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public RequestMethod RequestMethod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return requestMethod; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The guard skips TrackChange and notification when the value is unchanged.
                if (value != requestMethod)
                {
                    // TrackChange is called before the field is written so it receives the old
                    // value.
                    TrackChange(requestMethod, value, ReflectionHelper.GetPropertyName(() => RequestMethod));
                    requestMethod = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => RequestMethod));
                    // SentData is also announced so that listeners bound to it re-read it after
                    // the method changes.
                    OnPropertyChanged(() => SentData);
                }
            }
        }

        [XmlElement("allow-auto-redirect")]
        [Display(Name = "ProjectSettings_AllowAutoRedirect", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public bool AllowAutoRedirect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allowAutoRedirect; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same pattern as RequestMethod: compare, track the old value, store, then notify.
                if (value != allowAutoRedirect)
                {
                    TrackChange(allowAutoRedirect, value, ReflectionHelper.GetPropertyName(() => AllowAutoRedirect));
                    allowAutoRedirect = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => AllowAutoRedirect));
                }
            }
        }

        [XmlElement("max-auto-redirections")]
        [Display(Name = "ProjectSettings_MaximumAutomaticRedirections", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public int MaximumAutomaticRedirections
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return maximumAutomaticRedirections; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No range check is made here; any int, including zero or a negative number, is
                // stored and tracked.
                if (value != maximumAutomaticRedirections)
                {
                    TrackChange(maximumAutomaticRedirections, value, ReflectionHelper.GetPropertyName(() => MaximumAutomaticRedirections));
                    maximumAutomaticRedirections = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => MaximumAutomaticRedirections));
                }
            }
        }

        [XmlElement("read-write-timeout")]
        [Display(Name = "ProjectSettings_ReadWriteTimeout", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public int ReadWriteTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return readWriteTimeout; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value is stored as given; no unit conversion or bounds are applied in this
                // setter.
                if (value != readWriteTimeout)
                {
                    TrackChange(readWriteTimeout, value, ReflectionHelper.GetPropertyName(() => ReadWriteTimeout));
                    readWriteTimeout = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => ReadWriteTimeout));
                }
            }
        }

        [XmlElement("send-chunked")]
        [Display(Name = "ProjectSettings_SendChunked", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public bool SendChunked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return sendChunked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != sendChunked)
                {
                    // SendChunked notifies three properties, because listeners to SentData and
                    // RequestMethod also need to re-read after it changes.
                    TrackChange(sendChunked, value, ReflectionHelper.GetPropertyName(() => SendChunked));
                    sendChunked = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => SendChunked));
                    OnPropertyChanged(() => SentData);
                    OnPropertyChanged(() => RequestMethod);
                }
            }
        }

        [XmlElement("sent-data")]
        [Display(Name = "ProjectSettings_SentData", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public string SentData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return sentData; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String != compares values, so null and an empty string count as different and
                // trigger tracking.
                if (value != sentData)
                {
                    TrackChange(sentData, value, ReflectionHelper.GetPropertyName(() => SentData));
                    sentData = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => SentData));
                }
            }
        }

        [XmlElement("query")]
        [Display(Name = "ProjectSettings_QueryString", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public string QueryString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return queryString; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same value comparison as SentData; changing between null and an empty string is
                // recorded as a change.
                if (value != queryString)
                {
                    TrackChange(queryString, value, ReflectionHelper.GetPropertyName(() => QueryString));
                    queryString = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => QueryString));
                }
            }
        }

        [XmlElement("append-query")]
        [Display(Name = "ProjectSettings_AppendQueryString", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public bool AppendQueryString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return appendQueryString; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The flag is only stored and announced here; how the query string is used depends
                // on code that reads this property.
                if (value != appendQueryString)
                {
                    TrackChange(appendQueryString, value, ReflectionHelper.GetPropertyName(() => AppendQueryString));
                    appendQueryString = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => AppendQueryString));
                }
            }
        }

        [XmlElement("scheme-type")]
        [Display(Name = "ProjectSettings_SchemeType", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Advanced)]
        public SchemeType SchemeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return schemeType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Enum values are compared directly, so assigning the current value raises no
                // notification.
                if (value != schemeType)
                {
                    TrackChange(schemeType, value, ReflectionHelper.GetPropertyName(() => SchemeType));
                    schemeType = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => SchemeType));
                }
            }
        }

        [XmlElement("default-encoding")]
        [Display(Name = "ProjectSettings_DefaultEncodingCodePage", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        public int DefaultEncodingCodePage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return defaultEncodingCodePage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The code page is not validated against installed encodings; any int is accepted.
                if (value != defaultEncodingCodePage)
                {
                    TrackChange(defaultEncodingCodePage, value, ReflectionHelper.GetPropertyName(() => DefaultEncodingCodePage));
                    defaultEncodingCodePage = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => DefaultEncodingCodePage));
                }
            }
        }

        [XmlElement("cache-policy")]
        [Display(Name = "ProjectSettings_CachePolicyLevel", ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        public Http.CacheLevel CachePolicyLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cachePolicyLevel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same pattern as the other setters; this property and DefaultEncodingCodePage
                // belong to the AnalyzerSetup group rather than Advanced.
                if (value != cachePolicyLevel)
                {
                    TrackChange(cachePolicyLevel, value, ReflectionHelper.GetPropertyName(() => CachePolicyLevel));
                    cachePolicyLevel = value;
                    OnPropertyChanged(ReflectionHelper.GetPropertyName(() => CachePolicyLevel));
                }
            }
        }
    }
}
