/*
 * Exposes localized strings as read-only static properties of the partial class CommonResources.
 * Every getter has the same shape: it calls
 * MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG
 * with an integer, uses the string it returns as the resource name, and asks the class's static
 * ResourceManager for that name in resourceCulture. The getters share only those two static
 * members and hold no state of their own. They can therefore be read in any order and any number
 * of times, and each read repeats the whole lookup.
 */
using System.Resources;
using System.Runtime.CompilerServices;

namespace Common.Res {
    public partial class CommonResources {
        /// <summary>
        /// The property name is never used as the lookup key. The key comes only from the integer
        /// argument below, so renaming this property leaves the returned text unchanged, while
        /// editing the integer makes it read a different entry. Callers compile against the name,
        /// so a rename still breaks them.
        /// </summary>
        public static string RobotsFile_Text_InvalidLine {
            // NoInlining stops the JIT from folding this getter into its callers, so each read
            // goes through a real call to this accessor. Every getter in this file carries the
            // same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The steps run inside out: the key method runs first, and its result becomes
                // GetString's name argument, so if it throws, no lookup happens. GetString
                // searches resourceCulture, then its parent cultures, then the neutral resources,
                // and returns null when no entry matches. When resourceCulture is null, the lookup
                // uses the thread's current UI culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(114720), resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing is cached here or in any other getter. Reading this property twice runs the key
        /// call and the resource lookup twice, so a caller that needs the text inside a tight loop
        /// can hold the returned string in a local.
        /// </summary>
        public static string RobotsFile_Text_UserAgentNotSpecified {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Each property passes its own integer, and along the file these rise from 114720
                // in the first getter to 118032 in the last. Keep a new property's argument
                // distinct from those already used, because reusing one hands the key method the
                // same input as another property.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(114778), resourceCulture);
            }
        }
        
        /// <summary>
        /// The culture is read on every access, so switching resourceCulture, or the current UI
        /// culture when resourceCulture is null, changes what this getter and every other one
        /// returns on the next read, with no reload step.
        /// </summary>
        public static string SaveTemplateDialog_Text_ExistingTemplate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // There is no setter, so the text can be changed only in the resource data, not by
                // assigning to the property.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(114856), resourceCulture);
            }
        }
        
        public static string SaveTemplateDialog_Text_ExportProperties {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // If the entry found under the computed name is not a string, GetString throws
                // InvalidOperationException instead of returning a value. If no resource set can
                // be located even for the neutral culture, it throws
                // MissingManifestResourceException. Neither exception is caught here, so both
                // reach the caller.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(114940), resourceCulture);
            }
        }
        
        public static string SaveTemplateDialog_Text_NewTemplate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // To add a string, copy this shape exactly: a public static string property whose
                // getter carries NoInlining and returns ResourceManager.GetString on the computed
                // key with resourceCulture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115024), resourceCulture);
            }
        }
        
        public static string SaveTemplateDialog_Text_SaveProjectSettings {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Worked trace: reading this property calls the key method with 115098, passes the
                // result and resourceCulture to GetString, and returns the string found, or null
                // if the name has no entry.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115098), resourceCulture);
            }
        }
        
        public static string SaveTemplateDialog_Text_TemplateDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115188), resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is whatever the resource data holds under the computed key. Nothing
        /// here checks that it fits the property name, so a mismatch shows up only at run time.
        /// </summary>
        public static string SchemeType_Default {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115278), resourceCulture);
            }
        }
        
        public static string SchemeType_Http {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // SchemeType_Http and SchemeType_Https differ only in their integer arguments,
                // 115318 and 115352. The getters are otherwise identical, so a wrong integer
                // quietly returns another entry's text instead of failing.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115318), resourceCulture);
            }
        }
        
        public static string SchemeType_Https {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115352), resourceCulture);
            }
        }
        
        public static string SearchEngine_Baidu {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Each search-engine property is an independent lookup like the rest. Nothing here
                // groups them into a list or fixes an order among them.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115388), resourceCulture);
            }
        }
        
        public static string SearchEngine_Bing {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115428), resourceCulture);
            }
        }
        
        public static string SearchEngine_Error_EmptyName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Reading this property only fetches text. It performs no validation and raises
                // nothing itself.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115466), resourceCulture);
            }
        }
        
        public static string SearchEngine_Error_EmptyUrl {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115526), resourceCulture);
            }
        }
        
        public static string SearchEngine_Error_InvalidUrl {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115584), resourceCulture);
            }
        }
        
        public static string SearchEngine_Google {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115646), resourceCulture);
            }
        }
        
        public static string SearchEngine_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115688), resourceCulture);
            }
        }
        
        public static string SearchEngine_Url {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115726), resourceCulture);
            }
        }
        
        public static string SearchEngine_Yahoo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115762), resourceCulture);
            }
        }
        
        public static string SearchEngine_Yandex {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115802), resourceCulture);
            }
        }
        
        public static string SearchEnginesPane_Text_NoData {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // ResourceManager loads and keeps a resource set the first time a culture is used,
                // so later reads for that culture reuse the loaded set. Apart from that, reading a
                // property has no side effects.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115844), resourceCulture);
            }
        }
        
        public static string SearchFilterControl_Text_Intro {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115906), resourceCulture);
            }
        }
        
        public static string SelectSitePagesFilter_All {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(115970), resourceCulture);
            }
        }
        
        public static string SelectSitePagesFilter_Filtered {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116024), resourceCulture);
            }
        }
        
        public static string SeoDuplicateContentWizardPart_Text_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Fallback works entry by entry. If resourceCulture lacks this one key but a
                // parent culture has it, the parent's text is returned, even when neighbouring
                // properties come from the more specific culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116088), resourceCulture);
            }
        }
        
        public static string SeoDuplicateContentWizardPart_Text_Title {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116184), resourceCulture);
            }
        }
        
        public static string SeoKeywordsWizardPart_Text_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116268), resourceCulture);
            }
        }
        
        public static string SeoKeywordsWizardPart_Text_ExcludedKeywords {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116348), resourceCulture);
            }
        }
        
        public static string SeoKeywordsWizardPart_Text_TargetKeywords {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116438), resourceCulture);
            }
        }
        
        public static string SeoKeywordsWizardPart_Text_Title {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116524), resourceCulture);
            }
        }
        
        public static string SeoSettingsPanel_Text_FindDuplicateContent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116592), resourceCulture);
            }
        }
        
        public static string SeoSettingsPanel_Text_Keywords {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116680), resourceCulture);
            }
        }
        
        public static string SeoSettingsPanel_Text_MaxLength {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // SeoSettingsPanel_Text_MaxLength passes 116744 and
                // SeoSettingsPanel_Text_MinLength passes 116810. Despite their similar names they
                // are separate keys, so each integer can be edited on its own.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116744), resourceCulture);
            }
        }
        
        public static string SeoSettingsPanel_Text_MinLength {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116810), resourceCulture);
            }
        }
        
        public static string SeoSettingsPanel_Text_SeoTips {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116876), resourceCulture);
            }
        }
        
        public static string SeoSettingsPanel_Text_SeoTipsSetup {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(116938), resourceCulture);
            }
        }
        
        public static string SeoTipsDashboardPanel_Text_NoResults {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117010), resourceCulture);
            }
        }
        
        public static string SeoTipsDashboardPanel_Text_Title {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117086), resourceCulture);
            }
        }
        
        public static string SeoTipsReport_Text_NoRecords {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // A null return for a missing key passes through unchanged. String concatenation
                // treats it as empty text, but calling a method on it throws
                // NullReferenceException.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117154), resourceCulture);
            }
        }
        
        public static string SeoTipsWizardPart_Text_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117214), resourceCulture);
            }
        }
        
        public static string SeoTipsWizardPart_Text_Title {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117286), resourceCulture);
            }
        }
        
        public static string SeoTipText_ContentTooLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117346), resourceCulture);
            }
        }
        
        public static string SeoTipText_ContentTooShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117400), resourceCulture);
            }
        }
        
        public static string SeoTipText_EmptyContent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117456), resourceCulture);
            }
        }
        
        public static string SeoTipText_ImageEmptyAlt {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117506), resourceCulture);
            }
        }
        
        public static string SeoTipText_ImageMissingAlt {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117558), resourceCulture);
            }
        }
        
        public static string SeoTipText_InvalidCharacters {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117614), resourceCulture);
            }
        }
        
        public static string SeoTipText_MultipleTags {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117674), resourceCulture);
            }
        }
        
        public static string SeoTipText_PathContainsDisallowedStatement {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Whether the returned text contains format placeholders depends on the resource
                // data. This getter returns the text as stored, so a caller that passes it to
                // string.Format must supply the arguments the text expects.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117724), resourceCulture);
            }
        }
        
        public static string SeoTipText_PathContainsMultipleSpecialChars {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117812), resourceCulture);
            }
        }
        
        public static string SeoTipText_QueryIsNotEmpty {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117902), resourceCulture);
            }
        }
        
        public static string SeoTipText_RedirectUrlIsNotSemantic {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(117958), resourceCulture);
            }
        }
        
        public static string SeoTipText_RedirectUrlTooLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // This getter passes 118032, the largest integer used in this file, and otherwise
                // follows the same lookup as every property above it.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(118032), resourceCulture);
            }
        }
    }
}
