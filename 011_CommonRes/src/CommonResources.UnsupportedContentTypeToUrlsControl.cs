/*
 * Exposes localized text as static read-only string properties on the partial CommonResources
 * class, and looks each one up at read time instead of storing it. Every getter passes a fixed
 * integer to
 * MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG.
 * It then uses the string that call returns as the name it asks the class's ResourceManager for,
 * under resourceCulture. ResourceManager and resourceCulture are the only state the getters share,
 * so the value resourceCulture holds at the moment of a read decides which text comes back. The
 * properties need no call order among themselves: none caches a result and none reads another.
 */
namespace Common.Res {
    public partial class CommonResources {
        
        /// <summary>
        /// Static and getter-only, so callers need no instance and cannot assign it. Each read
        /// repeats the lookup, so a change to resourceCulture between two reads can give different
        /// text from this same property.
        /// </summary>
        public static string UnsupportedContentTypeUrl_Text_Reason {
            // NoInlining keeps the getter a real call at run time, so it shows as its own frame in
            // stack traces. It has no effect on the value returned.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The integer 149114 goes unchanged to DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG, and
                // its string result becomes the name passed to GetString. Whatever GetString
                // yields is returned directly, with no null check or default text applied here.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149114), resourceCulture);
            }
        }
        
        /// <summary>
        /// Same shape as the property above. Only the integer argument, 149192, differs, and that
        /// argument alone decides which entry is read.
        /// </summary>
        public static string UpdateDialog_Text_NewVersionAvailable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149192), resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads through integer 149270. A new property in this file means copying the whole
        /// getter, NoInlining attribute included, and supplying the integer for the intended entry.
        /// </summary>
        public static string UpdateDownloadDialog_Text_Starting {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149270), resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads through 149342. The arguments in this file rise strictly from 149114 at the top to
        /// 152518 at the end, and no two of the 53 properties share one.
        /// </summary>
        public static string UpdateFailedDialog_Text_UpdateFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149342), resourceCulture);
            }
        }
        
        /// <summary>
        /// For example, reading CommonResources.UrlInfo_Authority calls
        /// DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149418), then calls GetString with that name and
        /// resourceCulture, and returns the result.
        /// </summary>
        public static string UrlInfo_Authority {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149418), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149456. Nothing here trims, formats or joins the text, so callers get exactly
        /// what GetString returned.
        /// </summary>
        public static string UrlInfo_DomainName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149456), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149496. With no setter, code that tries to assign this property fails to
        /// compile instead of replacing the text.
        /// </summary>
        public static string UrlInfo_Fragment {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149496), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149532. Two reads in a row run two full lookups, because no field keeps the
        /// first result.
        /// </summary>
        public static string UrlInfo_Host {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149532), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149560, looked up the same way as every other property here; no property
        /// depends on any other.
        /// </summary>
        public static string UrlInfo_IsLocalhost {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149560), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149602. The text comes from resourceCulture at the moment of the read, not from
        /// the culture at the time the class was first used.
        /// </summary>
        public static string UrlInfo_IsSecured {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149602), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149640. Renaming the property changes only how callers refer to it; the entry
        /// it reads is fixed by the integer alone.
        /// </summary>
        public static string UrlInfo_Parameters {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149640), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149680, the next in the ascending run after UrlInfo_Parameters' 149640.
        /// </summary>
        public static string UrlInfo_Path {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149680), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149708. Like the rest, the getter does no work beyond the two calls, so it has
        /// no side effects of its own.
        /// </summary>
        public static string UrlInfo_PathAndQuery {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149708), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149752. The result is a string even where the name suggests a number, because
        /// GetString returns text.
        /// </summary>
        public static string UrlInfo_Port {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149752), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149780. Changing this integer alone switches which entry the property returns,
        /// with no other edit needed here.
        /// </summary>
        public static string UrlInfo_Query {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149780), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149810, passed as a literal, so the name asked for cannot vary between reads
        /// except through what DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG returns.
        /// </summary>
        public static string UrlInfo_Scheme {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149810), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149842. The same getter pattern repeats for each UrlInfo entry, so every one of
        /// them behaves alike toward null or missing entries.
        /// </summary>
        public static string UrlInfo_Suffix {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149842), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149874. resourceCulture is the second argument to GetString in every getter, so
        /// all properties follow the same culture at once.
        /// </summary>
        public static string UrlInfo_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149874), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149900, the last of the UrlInfo group, which runs from 149418 upward in the
        /// file's order.
        /// </summary>
        public static string UrlInfo_UserInfo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149900), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 149936. This and the next property form a pair whose arguments, 149936 and
        /// 150008, sit next to each other in the sequence.
        /// </summary>
        public static string UrlInfoPageControl_Text_RequestUrl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(149936), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150008. It is read the same way as its pair above; only the integer differs.
        /// </summary>
        public static string UrlInfoPageControl_Text_ResponseUrl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150008), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150082. Static access means the lookup runs on whatever thread reads the
        /// property; the getter itself holds no lock.
        /// </summary>
        public static string UrlKeywordDensity_Count {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150082), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150132. Each read allocates nothing here beyond what the two calls produce.
        /// </summary>
        public static string UrlKeywordDensity_Density {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150132), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150186. Its text is separate from UrlLogItem_Url's, because the two pass
        /// different integers, 150186 and 150310.
        /// </summary>
        public static string UrlKeywordDensity_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150186), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150232. Like every getter here, it returns the lookup result without storing
        /// it.
        /// </summary>
        public static string UrlLogItem_Created {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150232), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150272, read through the same two-step lookup as the other properties.
        /// </summary>
        public static string UrlLogItem_Source {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150272), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150310. See UrlKeywordDensity_Url, which has a similar name but reads a
        /// different integer.
        /// </summary>
        public static string UrlLogItem_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150310), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150342, the first of four UrlLogSource properties with rising arguments up to
        /// 150478.
        /// </summary>
        public static string UrlLogSource_Analyzer {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150342), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150388. Each UrlLogSource property stands alone; reading one does not load or
        /// affect the others.
        /// </summary>
        public static string UrlLogSource_Browser {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150388), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150432. The text follows resourceCulture like every other property in the file.
        /// </summary>
        public static string UrlLogSource_Internal {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150432), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150478, the last UrlLogSource entry.
        /// </summary>
        public static string UrlLogSource_Utilization {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150478), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150530. Longer message texts are fetched exactly like short labels, with no
        /// formatting placeholders filled in here.
        /// </summary>
        public static string UrlNormalization_Text_ChangeSemantics {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150530), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150608. If the text holds format markers, callers must fill them, since this
        /// getter only returns the raw string.
        /// </summary>
        public static string UrlNormalization_Text_DefaultNormalization {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150608), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150696. Returned as stored, with no trailing punctuation or whitespace added.
        /// </summary>
        public static string UrlNormalization_Text_FinalNormalizedUrl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150696), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150780, the last of the UrlNormalization_Text group.
        /// </summary>
        public static string UrlNormalization_Text_UsuallyPreserveSemantics {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150780), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150876, the first of the UrlNormalizationSettings properties, which run up to
        /// 152044.
        /// </summary>
        public static string UrlNormalizationSettings_AddTrailingSlash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150876), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 150962. Long property names do not affect the lookup; only the integer reaches
        /// DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG.
        /// </summary>
        public static string UrlNormalizationSettings_AddWwwAsTheFirstDomainLabel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(150962), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151070. Same pattern as the rest, with no special handling for this setting's
        /// text.
        /// </summary>
        public static string UrlNormalizationSettings_CapitalizeLettersInEscapeSequences {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151070), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151192. The gap of 150 from the previous argument is larger than most, but the
        /// getter treats it like any other.
        /// </summary>
        public static string UrlNormalizationSettings_DecodePercentEncodedOctetsOfUnreservedCharacters {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151192), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151342. Read each time it is accessed, so a UI that refreshes after a culture
        /// change picks up the new text.
        /// </summary>
        public static string UrlNormalizationSettings_LimitProtocols {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151342), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151424, looked up under resourceCulture.
        /// </summary>
        public static string UrlNormalizationSettings_RemoveDirectoryIndex {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151424), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151518. Independent of the neighboring settings properties, though all of them
        /// share one lookup path.
        /// </summary>
        public static string UrlNormalizationSettings_RemoveDuplicateSlashes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151518), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151616. Returns the lookup result directly.
        /// </summary>
        public static string UrlNormalizationSettings_RemoveTheFragment {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151616), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151704. The longest property name in the file still uses the same two-call
        /// getter.
        /// </summary>
        public static string UrlNormalizationSettings_RemoveTheQuestionMarkWhenTheQueryIsEmpty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151704), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151838. No caching, so this is read afresh each time.
        /// </summary>
        public static string UrlNormalizationSettings_RemoveUnusedQueryVariables {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151838), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 151944. Follows the current resourceCulture.
        /// </summary>
        public static string UrlNormalizationSettings_ReplaceIpWithDomainName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(151944), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 152044, the last of the UrlNormalizationSettings group.
        /// </summary>
        public static string UrlNormalizationSettings_SortTheQueryParameters {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(152044), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 152142. Used on its own, it returns only text and has no part in deciding
        /// whether anything changed.
        /// </summary>
        public static string UrlNormalizationStepControl_Text_NoChange {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(152142), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 152228. This and the next property are read the same way, with arguments 152228
        /// and 152332.
        /// </summary>
        public static string UrlNormalizerSettingsControl_Text_DirectoryIndexes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(152228), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 152332. Returns raw text from GetString.
        /// </summary>
        public static string UrlNormalizerSettingsControl_Text_ExcludedParameters {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(152332), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 152440. It reads an entry separate from UrlParameter_Value's, which uses
        /// 152478.
        /// </summary>
        public static string UrlParameter_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(152440), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 152478. Same lookup as its pair above.
        /// </summary>
        public static string UrlParameter_Value {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(152478), resourceCulture);
            }
        }
        
        /// <summary>
        /// The final property, using the highest argument in the file, 152518. A new property
        /// placed after it follows the same getter shape.
        /// </summary>
        public static string UrlsControl_Text_Add {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // As in every getter above, the string returned by
                // DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG becomes the name, resourceCulture picks the
                // culture, and the result passes straight back to the caller.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(152518), resourceCulture);
            }
        }
    }
}
