/*
 * Exposes localized text as static read-only string properties. Each getter turns a fixed integer
 * into a resource name through
 * MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG,
 * then passes that name with resourceCulture to ResourceManager.GetString. All fifty-four getters
 * share those two class-level members and keep no state of their own, so every read reflects the
 * culture held at that moment. No getter writes to anything, so they can be read in any order and
 * none depends on another having been read first.
 */
namespace Common.Res
{
    public partial class CommonResources
    {
        /// <summary>
        /// Every property in this part of the class follows the pattern set here. The integer
        /// argument is turned into a name on each read, and the lookup then runs with the current
        /// resourceCulture. Nothing is stored between reads, so reading the property twice repeats
        /// both calls rather than reusing the first result.
        /// </summary>
        public static string SpellCheckTagExclusion_Definition
        {
            // MethodImplOptions.NoInlining stops the JIT from copying this getter's body into its
            // callers, so each read remains a real call to this accessor; every getter below
            // carries the same attribute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // C# evaluates the argument call before GetString is entered, so an exception
                // raised while producing the name propagates before any lookup starts.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(126680), resourceCulture);
            }
        }

        /// <summary>
        /// Each property passes its own integer; in this file they are all distinct and rise in
        /// declaration order, from 126680 in the first getter to 129728 in the last.
        /// </summary>
        public static string SpellcheckWizardPart_Text_Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The result of GetString goes to the caller unchecked: there is no null test,
                // trimming or fallback text in this getter or any other here.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(126750), resourceCulture);
            }
        }

        /// <summary>
        /// Title and Description are separate lookups, so if resourceCulture changes between
        /// reading one and the other, the two strings can come from different cultures.
        /// </summary>
        public static string SpellcheckWizardPart_Text_Title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(126828), resourceCulture);
            }
        }

        /// <summary>
        /// The getter calls ResourceManager without a guard, so a caller that reads it very early
        /// relies on that member already being usable when the read happens.
        /// </summary>
        public static string SplashScreenWindow_Text_Loading
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The name is rebuilt from 126894 on this read and on every later one; the getter
                // keeps no cached copy of it.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(126894), resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property changes no field, including resourceCulture; its only effects are
        /// the two calls in its body.
        /// </summary>
        public static string StringItem_Content
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(126960), resourceCulture);
            }
        }

        /// <summary>
        /// Line1, Line2 and Title are three independent lookups. Nothing here joins or orders them,
        /// so assembling them into one message is left to whoever reads them.
        /// </summary>
        public static string SubscriptionExpiredDialog_Text_Line1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127000), resourceCulture);
            }
        }

        /// <summary>
        /// With resourceCulture unchanged, two reads of this property pass the same name (built
        /// from 127076) and the same culture to GetString.
        /// </summary>
        public static string SubscriptionExpiredDialog_Text_Line2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127076), resourceCulture);
            }
        }

        /// <summary>
        /// Follows the same shape as Line1 and Line2 above, with 127152 as its own argument.
        /// </summary>
        public static string SubscriptionExpiredDialog_Text_Title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127152), resourceCulture);
            }
        }

        /// <summary>
        /// Opens the SummarizedView_ run of properties, which continues to SummarizedView_Warnings.
        /// Each member of the run repeats the first getter's body and differs only in the integer
        /// it passes.
        /// </summary>
        public static string SummarizedView_Certificates
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127228), resourceCulture);
            }
        }

        /// <summary>
        /// Reads the entry reached from 127286; the name by itself carries no unit or number
        /// format, and the getter adds none.
        /// </summary>
        public static string SummarizedView_ContentSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127286), resourceCulture);
            }
        }

        /// <summary>
        /// This property and SummarizedView_ContentSize above pass different integers, 127342 and
        /// 127286, so each performs its own lookup.
        /// </summary>
        public static string SummarizedView_ContentSizeByPage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127342), resourceCulture);
            }
        }

        /// <summary>
        /// Each read goes through ResourceManager again; a caller that needs the text many times
        /// can keep the returned string for as long as the culture stays the same.
        /// </summary>
        public static string SummarizedView_ContentTypes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127410), resourceCulture);
            }
        }

        /// <summary>
        /// Uses 127468 as its argument and has no dependency on the property before or after it.
        /// </summary>
        public static string SummarizedView_Cookies
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127468), resourceCulture);
            }
        }

        /// <summary>
        /// Same shape as the other getters; the only value that differs is the integer 127516.
        /// </summary>
        public static string SummarizedView_Dashboard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127516), resourceCulture);
            }
        }

        /// <summary>
        /// Changing 127568 changes which name reaches GetString, so the argument must stay paired
        /// with this property for its text to stay the same.
        /// </summary>
        public static string SummarizedView_DataExtraction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127568), resourceCulture);
            }
        }

        /// <summary>
        /// Returns whatever GetString produces for the name built from 127630 under the current
        /// resourceCulture.
        /// </summary>
        public static string SummarizedView_DataUrls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127630), resourceCulture);
            }
        }

        /// <summary>
        /// Only the integer argument tells this getter apart from SummarizedView_Dtd further down;
        /// the two names are not linked in code.
        /// </summary>
        public static string SummarizedView_Doctypes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127680), resourceCulture);
            }
        }

        /// <summary>
        /// Like its neighbours, this getter takes no parameters; the culture comes only from the
        /// shared resourceCulture.
        /// </summary>
        public static string SummarizedView_Domains
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127730), resourceCulture);
            }
        }

        /// <summary>
        /// Passes 127778, which lies between 127730 above and 127818 below, in keeping with the
        /// rising order of the arguments.
        /// </summary>
        public static string SummarizedView_Dtd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127778), resourceCulture);
            }
        }

        /// <summary>
        /// No caching is involved, so an updated resource set seen by ResourceManager would show up
        /// on the next read of this property.
        /// </summary>
        public static string SummarizedView_DuplicateContent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127818), resourceCulture);
            }
        }

        /// <summary>
        /// Carries the same NoInlining attribute as every getter here, so each read is a separate
        /// call.
        /// </summary>
        public static string SummarizedView_Emails
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127884), resourceCulture);
            }
        }

        /// <summary>
        /// The lookup uses 127930, and nothing in the getter checks its result.
        /// </summary>
        public static string SummarizedView_EmbeddedContent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127930), resourceCulture);
            }
        }

        /// <summary>
        /// This property and SummarizedView_Warnings are independent lookups with their own
        /// arguments, 127994 and 128798.
        /// </summary>
        public static string SummarizedView_Errors
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(127994), resourceCulture);
            }
        }

        /// <summary>
        /// The argument value 128040 is a literal, so it is fixed when the code is built and cannot
        /// be changed at run time.
        /// </summary>
        public static string SummarizedView_Forms
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128040), resourceCulture);
            }
        }

        /// <summary>
        /// Its name differs from SummarizedView_Headings below by only a few letters, but the two
        /// pass different integers and read separate entries.
        /// </summary>
        public static string SummarizedView_Headers
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128084), resourceCulture);
            }
        }

        /// <summary>
        /// The culture is read from resourceCulture when the getter runs, not when the class is
        /// first used.
        /// </summary>
        public static string SummarizedView_Headings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128132), resourceCulture);
            }
        }

        /// <summary>
        /// Follows the shared pattern with 128182.
        /// </summary>
        public static string SummarizedView_Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128182), resourceCulture);
            }
        }

        /// <summary>
        /// A read performs two calls in a fixed order: first the name is built from 128228, then it
        /// is looked up.
        /// </summary>
        public static string SummarizedView_Keywords
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128228), resourceCulture);
            }
        }

        /// <summary>
        /// Its entry is separate from SummarizedView_LinksChecker and SummarizedView_ResourceLinks;
        /// the three do not share an argument.
        /// </summary>
        public static string SummarizedView_Links
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128278), resourceCulture);
            }
        }

        /// <summary>
        /// Passes 128322, so this is a different lookup from SummarizedView_Links even though the
        /// names start the same way.
        /// </summary>
        public static string SummarizedView_LinksChecker
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128322), resourceCulture);
            }
        }

        /// <summary>
        /// Nothing in this accessor depends on whether any other property has been read before it.
        /// </summary>
        public static string SummarizedView_MetaTags
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128380), resourceCulture);
            }
        }

        /// <summary>
        /// Uses 128430 and returns the looked-up string directly.
        /// </summary>
        public static string SummarizedView_ResourceLinks
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128430), resourceCulture);
            }
        }

        /// <summary>
        /// The same shape as the rest of the run; only 128490 is specific to this property.
        /// </summary>
        public static string SummarizedView_Scripts
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128490), resourceCulture);
            }
        }

        /// <summary>
        /// The argument is 128538; as everywhere in this class part, the returned text is not
        /// cached.
        /// </summary>
        public static string SummarizedView_SeoTips
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128538), resourceCulture);
            }
        }

        /// <summary>
        /// Reads the entry reached from 128586 under the current resourceCulture.
        /// </summary>
        public static string SummarizedView_SkippedUrls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128586), resourceCulture);
            }
        }

        /// <summary>
        /// Same shape as SpellCheckTagExclusion_Definition and the SpellcheckWizardPart_ getters at
        /// the top, with its own integer, 128642.
        /// </summary>
        public static string SummarizedView_Spellcheck
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128642), resourceCulture);
            }
        }

        /// <summary>
        /// Uses 128696. Reading it has no side effect on the class beyond the two calls.
        /// </summary>
        public static string SummarizedView_StatusCodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128696), resourceCulture);
            }
        }

        /// <summary>
        /// The second-to-last member of the SummarizedView_ run, passing 128752.
        /// </summary>
        public static string SummarizedView_Styles
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128752), resourceCulture);
            }
        }

        /// <summary>
        /// Closes the SummarizedView_ run with argument 128798.
        /// </summary>
        public static string SummarizedView_Warnings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128798), resourceCulture);
            }
        }

        /// <summary>
        /// Opens the SummaryControl_Text_ run. Its members differ from the rest of the class only
        /// in the integers they pass, starting here with 128848.
        /// </summary>
        public static string SummaryControl_Text_AverageSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128848), resourceCulture);
            }
        }

        /// <summary>
        /// Each of these getters returns a single looked-up string and performs no arithmetic, even
        /// where its name mentions a size or speed.
        /// </summary>
        public static string SummaryControl_Text_AverageSpeed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128914), resourceCulture);
            }
        }

        /// <summary>
        /// The getter returns the stored text as it is; any formatting with values is up to the
        /// caller, since no formatting happens here.
        /// </summary>
        public static string SummaryControl_Text_AvgSizeFormat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(128982), resourceCulture);
            }
        }

        /// <summary>
        /// Uses 129052, which continues the rising sequence after 128982.
        /// </summary>
        public static string SummaryControl_Text_DownloadedData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129052), resourceCulture);
            }
        }

        /// <summary>
        /// Like the others, this getter reads only ResourceManager and resourceCulture and never
        /// writes to either.
        /// </summary>
        public static string SummaryControl_Text_ElapsedTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129124), resourceCulture);
            }
        }

        /// <summary>
        /// Passes 129190; an unchanged culture gives the same input to GetString on every read.
        /// </summary>
        public static string SummaryControl_Text_FinishedUrls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129190), resourceCulture);
            }
        }

        /// <summary>
        /// Ends the SummaryControl_Text_ run with 129258; like SummaryControl_Text_AvgSizeFormat,
        /// it is passed through untouched.
        /// </summary>
        public static string SummaryControl_Text_PagesFormat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129258), resourceCulture);
            }
        }

        /// <summary>
        /// Opens the SupportedContentType_ run, which lasts to the end of the class part, with
        /// 129324.
        /// </summary>
        public static string SupportedContentType_Excel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129324), resourceCulture);
            }
        }

        /// <summary>
        /// Is a lookup like any other: it calls GetString with 129380 instead of returning a
        /// constant.
        /// </summary>
        public static string SupportedContentType_None
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129380), resourceCulture);
            }
        }

        /// <summary>
        /// Uses 129434 and follows the shape of its neighbours.
        /// </summary>
        public static string SupportedContentType_Pdf
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129434), resourceCulture);
            }
        }

        /// <summary>
        /// The argument 129486 is the only value in this getter that differs from the one above.
        /// </summary>
        public static string SupportedContentType_Rss
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129486), resourceCulture);
            }
        }

        /// <summary>
        /// This property and SupportedContentType_SitemapIndex below pass 129538 and 129598, so
        /// they read separate entries.
        /// </summary>
        public static string SupportedContentType_Sitemap
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129538), resourceCulture);
            }
        }

        /// <summary>
        /// Passes 129598. Nothing in code ties this property to SupportedContentType_Sitemap beyond
        /// the shared prefix.
        /// </summary>
        public static string SupportedContentType_SitemapIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129598), resourceCulture);
            }
        }

        /// <summary>
        /// Uses 129668 and returns the result of GetString unchanged.
        /// </summary>
        public static string SupportedContentType_TextCsv
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129668), resourceCulture);
            }
        }

        /// <summary>
        /// The last getter in this part, with 129728, the highest argument here, which ends the
        /// rising sequence that began at 126680.
        /// </summary>
        public static string SupportedContentType_TextHtml
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(129728), resourceCulture);
            }
        }
    }
}
