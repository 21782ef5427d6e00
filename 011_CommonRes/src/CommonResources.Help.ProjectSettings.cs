/*
 * Exposes read-only static string properties that each fetch one localized string through the
 * class's ResourceManager. Every getter first passes an integer constant to
 * DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG on
 * MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE to get the resource
 * key, then hands that key and resourceCulture to ResourceManager.GetString. Nothing is cached in
 * these getters, so each read repeats both calls, and a new value in resourceCulture affects the
 * very next read. The properties share only ResourceManager and resourceCulture, so they can be
 * read in any order.
 */
using System.Runtime.CompilerServices;

namespace Common.Res
{
    public partial class CommonResources
    {
        /// <summary>
        /// Builds its key by passing 57800 on every read and stores no result, so the key call and
        /// the lookup both run each time the property is used.
        /// </summary>
        public static string Help_ProjectSettings_DataExtractionByRegexes
        {
            // NoInlining stops the JIT from copying this getter into its callers, so each read
            // goes through this method as a separate call.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // With resourceCulture null, GetString uses the thread's CurrentUICulture; with
                // "fr-CA" it tries fr-CA, then fr, then the neutral resources, and returns the
                // first match.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(57800), resourceCulture);
            }
        }

        /// <summary>
        /// When no culture on the fallback chain has an entry for the key, GetString returns null
        /// rather than throwing, so display code reading this property must accept null.
        /// </summary>
        public static string Help_ProjectSettings_DataExtractionByTagsAttributes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // If the key call yields null, GetString throws ArgumentNullException before any
                // resource is searched.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(57892), resourceCulture);
            }
        }

        /// <summary>
        /// When the entry under this key holds an object that is not a string, GetString throws
        /// InvalidOperationException instead of converting it.
        /// </summary>
        public static string Help_ProjectSettings_DataExtractionByXPath
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(57998), resourceCulture);
            }
        }

        /// <summary>
        /// If no resource set exists for the requested culture or for the neutral resources,
        /// GetString throws MissingManifestResourceException rather than returning null.
        /// </summary>
        public static string Help_ProjectSettings_DataExtractionCollectPositions
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58086), resourceCulture);
            }
        }

        /// <summary>
        /// Changing resourceCulture between two reads returns the new culture's text on the second
        /// read, because the field is passed on every call.
        /// </summary>
        public static string Help_ProjectSettings_Date
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58192), resourceCulture);
            }
        }

        /// <summary>
        /// Static and getter-only, so callers read it without an instance and cannot assign it.
        /// </summary>
        public static string Help_ProjectSettings_DefaultEncodingCodePage
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58246), resourceCulture);
            }
        }

        /// <summary>
        /// When ResourceManager.IgnoreCase is true, the key built from 58338 matches an entry
        /// regardless of letter case; otherwise the match must be exact.
        /// </summary>
        public static string Help_ProjectSettings_DownloadBytesLimit
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58338), resourceCulture);
            }
        }

        /// <summary>
        /// Example: resourceCulture is de-DE and only the neutral resources hold key 58420, so the
        /// lookup falls through de-DE and de and returns the neutral text.
        /// </summary>
        public static string Help_ProjectSettings_DownloadSpeedLimit
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58420), resourceCulture);
            }
        }

        /// <summary>
        /// When both a de entry and a neutral entry exist for key 58502 and resourceCulture is
        /// de-DE, the de entry is returned and the neutral one is never reached.
        /// </summary>
        public static string Help_ProjectSettings_ExcludedKeywords
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58502), resourceCulture);
            }
        }

        /// <summary>
        /// No format arguments are applied, so any placeholders in the stored text reach the caller
        /// unfilled.
        /// </summary>
        public static string Help_ProjectSettings_Expect
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58580), resourceCulture);
            }
        }

        /// <summary>
        /// The key call for 58638 runs before GetString, so an exception thrown while producing the
        /// key surfaces here and no lookup takes place.
        /// </summary>
        public static string Help_ProjectSettings_FindDuplicateContent
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58638), resourceCulture);
            }
        }

        /// <summary>
        /// Two threads reading this property each compute their own key and call GetString
        /// separately, because the getter keeps no state of its own.
        /// </summary>
        public static string Help_ProjectSettings_HtmlGlobalAttributesEvents
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58724), resourceCulture);
            }
        }

        /// <summary>
        /// The result depends only on the key from 58822, resourceCulture and the ResourceManager's
        /// resources, because the getter takes no input.
        /// </summary>
        public static string Help_ProjectSettings_HtmlTagsAttributes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58822), resourceCulture);
            }
        }

        /// <summary>
        /// Fallback runs from a culture toward its parents and never toward child cultures: with
        /// resourceCulture "en" and an entry only under en-US, the neutral text for key 58904 is
        /// returned.
        /// </summary>
        public static string Help_ProjectSettings_IdleTime
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58904), resourceCulture);
            }
        }

        /// <summary>
        /// Strings are immutable, so a caller cannot change the stored text through the value it
        /// receives.
        /// </summary>
        public static string Help_ProjectSettings_IfModifiedSince
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(58966), resourceCulture);
            }
        }

        /// <summary>
        /// Each read repeats the lookup for key 59042, so a caller that needs the text many times
        /// in a loop can keep the returned string in a local.
        /// </summary>
        public static string Help_ProjectSettings_IncludeKeywords
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59042), resourceCulture);
            }
        }

        /// <summary>
        /// Passing the invariant culture as resourceCulture sends the lookup for key 59118 straight
        /// to the neutral resources.
        /// </summary>
        public static string Help_ProjectSettings_IncludeLinks
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59118), resourceCulture);
            }
        }

        /// <summary>
        /// A culture whose satellite resources are absent still gets text for key 59188 through the
        /// neutral fallback, unless the neutral resources also lack an entry.
        /// </summary>
        public static string Help_ProjectSettings_IncludeSpellcheck
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59188), resourceCulture);
            }
        }

        /// <summary>
        /// resourceCulture "pt-BR" with an entry only under "pt" returns the pt text for key 59268.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerDestinationTypes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59268), resourceCulture);
            }
        }

        /// <summary>
        /// Fallback uses only the culture's own parent chain, so "es-MX" falls back to "es" and
        /// never to "es-ES" when looking up key 59370.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerExcludeNoFollowLinks
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59370), resourceCulture);
            }
        }

        /// <summary>
        /// An ArgumentNullException thrown from this getter means the call made with 59480 produced
        /// no key; the culture plays no part in that failure.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerExclusions
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59480), resourceCulture);
            }
        }

        /// <summary>
        /// A null resourceCulture and an explicit CurrentUICulture produce the same text for key
        /// 59570, because GetString substitutes the latter for null.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerIdleTime
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59570), resourceCulture);
            }
        }

        /// <summary>
        /// The getter catches nothing, so any exception from the key call or from GetString reaches
        /// the code reading this property.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerMode
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59656), resourceCulture);
            }
        }

        /// <summary>
        /// NoInlining changes only how the getter is compiled; which text key 59734 resolves to is
        /// decided entirely by GetString.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerRepeatCount
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59734), resourceCulture);
            }
        }

        /// <summary>
        /// Example: resourceCulture en-GB searches for key 59826 under en-GB, then en, then the
        /// neutral resources.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerRequestTimeout
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59826), resourceCulture);
            }
        }

        /// <summary>
        /// The first read of key 59924 for a given culture can cause that culture's satellite
        /// resources to be loaded, so that read may take longer than later ones.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerResourceTypes
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(59924), resourceCulture);
            }
        }

        /// <summary>
        /// Like its neighbours, the getter passes resourceCulture as it stands, so key 60020 is
        /// resolved for whatever culture the field holds at the moment of the read.
        /// </summary>
        public static string Help_ProjectSettings_LinksCheckerSkipSourceUrls
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60020), resourceCulture);
            }
        }

        /// <summary>
        /// Key 60118 and resourceCulture are the only inputs to the lookup; changing the integer
        /// changes what is passed to the key call.
        /// </summary>
        public static string Help_ProjectSettings_LinksChecking
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60118), resourceCulture);
            }
        }

        /// <summary>
        /// A null result for key 60190 and an exception from a missing resource set are separate
        /// outcomes, and only the second interrupts the caller.
        /// </summary>
        public static string Help_ProjectSettings_MaximumAutomaticRedirections
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60190), resourceCulture);
            }
        }

        /// <summary>
        /// Key 60292 is resolved through the same ResourceManager as every other property here, so
        /// a change to that manager's resources affects all of them together.
        /// </summary>
        public static string Help_ProjectSettings_PluginExecutionTimeout
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60292), resourceCulture);
            }
        }

        /// <summary>
        /// With resourceCulture "it-IT" and entries under both it and the neutral resources for key
        /// 60382, the it text is returned.
        /// </summary>
        public static string Help_ProjectSettings_PluginsIncludedInAnalysis
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60382), resourceCulture);
            }
        }

        /// <summary>
        /// The call made with 60478 must return a non-null key for the lookup to run at all.
        /// </summary>
        public static string Help_ProjectSettings_QueryAppend
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60478), resourceCulture);
            }
        }

        /// <summary>
        /// The returned value for key 60546 is whatever GetString returns, null included, because
        /// the getter adds no default.
        /// </summary>
        public static string Help_ProjectSettings_QueryString
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60546), resourceCulture);
            }
        }

        /// <summary>
        /// When resourceCulture is null and the thread's UI culture changes between reads, key
        /// 60614 resolves against the new UI culture on the next read.
        /// </summary>
        public static string Help_ProjectSettings_ReadWriteTimeout
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60614), resourceCulture);
            }
        }

        /// <summary>
        /// An entry under key 60692 that holds a non-string object makes this read throw
        /// InvalidOperationException.
        /// </summary>
        public static string Help_ProjectSettings_RefererUrl
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60692), resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property has no side effect on the shared culture field; key 60758 is only
        /// looked up.
        /// </summary>
        public static string Help_ProjectSettings_RemoveDuplicates
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60758), resourceCulture);
            }
        }

        /// <summary>
        /// With IgnoreCase off, an entry whose name differs from the produced key only in letter
        /// case is not found, and null is returned.
        /// </summary>
        public static string Help_ProjectSettings_RequestContentType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60836), resourceCulture);
            }
        }

        /// <summary>
        /// Key 60918 follows the same child-to-parent search: a regional culture first, then its
        /// language, then the neutral resources.
        /// </summary>
        public static string Help_ProjectSettings_RequestMethod
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60918), resourceCulture);
            }
        }

        /// <summary>
        /// Each call to this getter evaluates the call with 60990 afresh; no earlier key is reused.
        /// </summary>
        public static string Help_ProjectSettings_RequestTimeout
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(60990), resourceCulture);
            }
        }

        /// <summary>
        /// If the resource set for the chosen culture cannot be located and there are no neutral
        /// resources, this read throws MissingManifestResourceException.
        /// </summary>
        public static string Help_ProjectSettings_SchemeType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61064), resourceCulture);
            }
        }

        /// <summary>
        /// The string for key 61130 is returned exactly as stored; any trimming or line-break
        /// handling is left to the caller.
        /// </summary>
        public static string Help_ProjectSettings_SemanticUrlDisallowedStatement
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61130), resourceCulture);
            }
        }

        /// <summary>
        /// Example: resourceCulture "nl-BE" with an entry for key 61236 only under nl returns the
        /// nl text.
        /// </summary>
        public static string Help_ProjectSettings_SemanticUrlDisallowUpperCase
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61236), resourceCulture);
            }
        }

        /// <summary>
        /// The static getter can be read before any instance of the class exists, since it touches
        /// only static members.
        /// </summary>
        public static string Help_ProjectSettings_SemanticUrlMaxDirectoryLevels
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61338), resourceCulture);
            }
        }

        /// <summary>
        /// The lookup result for key 61442 comes back unchanged; GetString does no formatting,
        /// escaping or encoding of the text.
        /// </summary>
        public static string Help_ProjectSettings_SemanticUrlValidCharacters
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61442), resourceCulture);
            }
        }

        /// <summary>
        /// An exception from the key call made with 61540 stops the read before GetString is
        /// reached.
        /// </summary>
        public static string Help_ProjectSettings_SendChunked
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61540), resourceCulture);
            }
        }

        /// <summary>
        /// The invariant culture as resourceCulture makes key 61608 resolve only against the
        /// neutral resources.
        /// </summary>
        public static string Help_ProjectSettings_SentData
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61608), resourceCulture);
            }
        }

        /// <summary>
        /// When no culture on the fallback chain has key 61670, the caller receives null and must
        /// choose what to show.
        /// </summary>
        public static string Help_ProjectSettings_SeoTips
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61670), resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property twice under the same culture repeats the whole lookup, because the
        /// getter does not keep the first result.
        /// </summary>
        public static string Help_ProjectSettings_SeoTipsSetup
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61730), resourceCulture);
            }
        }

        /// <summary>
        /// Key 61800 is resolved with resourceCulture at the time of the read, not at the time the
        /// class was first used.
        /// </summary>
        public static string Help_ProjectSettings_SerializationSettings
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61800), resourceCulture);
            }
        }

        /// <summary>
        /// A non-string value stored under key 61888 produces InvalidOperationException from
        /// GetString rather than a converted string.
        /// </summary>
        public static string Help_ProjectSettings_SerializeHtmlSource
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61888), resourceCulture);
            }
        }

        /// <summary>
        /// When resourceCulture is "sv-FI" and neither sv-FI nor sv has key 61972, the neutral text
        /// is returned if it exists, otherwise null.
        /// </summary>
        public static string Help_ProjectSettings_SerializeNonHtmlSource
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(61972), resourceCulture);
            }
        }

        /// <summary>
        /// Key 62062 goes through the same two-step path as the properties above it, so an
        /// exception here can come from either the key call or the lookup.
        /// </summary>
        public static string Help_ProjectSettings_SerializeXPaths
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(62062), resourceCulture);
            }
        }
    }
}
