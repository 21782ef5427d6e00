using System.Linq;
using Common;

using ProtectedStrings = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9;

namespace Prirodor.Libraries.Web.Html
{
    public static partial class HtmlDefinitions
    {
        #region html attributes

        /// <summary>
        /// Registers the attributes every tag in this group may carry. Each Add takes the attribute
        /// name, the browsers that support it and a description, and returns the entry so flags and
        /// a value pattern can be chained onto it.
        /// </summary>
        private static void CreateAttributes(HtmlAttributesCollection i)
        {
            #region all tags

            i.Add(ProtectedStrings.ol99ukmDA(43208),
                   WebBrowsers.All,
                    ProtectedStrings.ol99ukmDA(49268))
                .NotHtml5()
                .Regex(VersionRegex);

            i.Add(ProtectedStrings.ol99ukmDA(47226),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(49372))
            .NotHtml5()
            .Regex(ProtectedStrings.ol99ukmDA(47366));


            i.Add(ProtectedStrings.ol99ukmDA(20878),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(49488));

            // WebBrowsers.None marks an attribute that is known but supported by no listed
            // browser. It is still registered so that it is recognised rather than treated as
            // unknown.
            i.Add(ProtectedStrings.ol99ukmDA(47384),
               WebBrowsers.None,
                ProtectedStrings.ol99ukmDA(49594))
            .NotHtml5();

            // DateInFutureRegex is shared by many unrelated attributes in this file. Changing it
            // alters validation for all of them.
            i.Add(ProtectedStrings.ol99ukmDA(47512),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(49704))
            .NotHtml5()
            .Regex(DateInFutureRegex);

            i.Add(ProtectedStrings.ol99ukmDA(47656),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(49822))
            .NotHtml5()
            .Regex(DateInFutureRegex);

            i.Add(ProtectedStrings.ol99ukmDA(1938),
                WebBrowsers.All,
                 ProtectedStrings.ol99ukmDA(49938));

            i.Add(ProtectedStrings.ol99ukmDA(50040),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(50058))
            .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(48024),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(50166))
            .NotHtml5()
            .Regex(ProtectedStrings.ol99ukmDA(48156));

            // Minimized means the attribute may appear without a value, so its presence alone is
            // meaningful. Because no Regex is chained, no value check applies here.
            i.Add(ProtectedStrings.ol99ukmDA(50278),
               WebBrowsers.None,
                ProtectedStrings.ol99ukmDA(50298))
             .Html5()
             .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(20670),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(50408));

            // Browser support combines WebBrowsers flags with bitwise OR. Any browser left out of
            // the list is treated as unsupported for this attribute.
            i.Add(ProtectedStrings.ol99ukmDA(50508),
               WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera,
                ProtectedStrings.ol99ukmDA(50524))
           .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(20864),
               WebBrowsers.All, ProtectedStrings.ol99ukmDA(50630));

            // A null description is passed here, so code that displays descriptions must handle a
            // missing value for this entry.
            i.Add(ProtectedStrings.ol99ukmDA(50734),
                  WebBrowsers.All,
                   null)
            .Minimized();

            #endregion
        }



        #endregion

        #region html tag definition

        /// <summary>
        /// Registers the attribute set shared by the tags in this group. Several keys also appear
        /// in CreateAttributes with different descriptions or flags.
        /// </summary>
        private static void CreateCommonAttributes(HtmlAttributesCollection i)
        {
            // This key is also registered in CreateAttributes, CreateGlobalAttributes and
            // CreateDivAttributes. Each collection holds its own entry, so a change to this one
            // does not carry over to the others.
            i.Add(ProtectedStrings.ol99ukmDA(43208),
                  WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(50768))
                .NotHtml5()
                .Regex(VersionRegex);


            i.Add(ProtectedStrings.ol99ukmDA(20660),
                  WebBrowsers.All,
               ProtectedStrings.ol99ukmDA(50866));

            i.Add(ProtectedStrings.ol99ukmDA(50960),
                  WebBrowsers.All,
               ProtectedStrings.ol99ukmDA(50976))
            .NotHtml5()
            .Regex(DateInFutureRegex);

            // This entry has no description and no supporting browser, yet it is flagged Html5 and
            // still has a value pattern that can be checked.
            i.Add(ProtectedStrings.ol99ukmDA(51076),
               WebBrowsers.None,
                null)
            .Html5()
            .Regex(ProtectedStrings.ol99ukmDA(51102));

            // This key is NotHtml5-neutral here: no Html5 or NotHtml5 flag is set. The same key in
            // CreateGlobalAttributes is marked Html5, so the version rule depends on the
            // collection.
            i.Add(ProtectedStrings.ol99ukmDA(20878),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(51164))
            .Regex(DateInFutureRegex);

            i.Add(ProtectedStrings.ol99ukmDA(51264),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(51280))
            .NotHtml5()
            .Regex(DateInFutureRegex);

            i.Add(ProtectedStrings.ol99ukmDA(51380),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(51394))
             .Minimized();


            i.Add(ProtectedStrings.ol99ukmDA(47384),
                      WebBrowsers.None,
                   ProtectedStrings.ol99ukmDA(51492))
                .NotHtml5();

            i.Add(ProtectedStrings.ol99ukmDA(20670),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(51596));

            i.Add(ProtectedStrings.ol99ukmDA(51690),
                  WebBrowsers.All,
                   ProtectedStrings.ol99ukmDA(51706));

            i.Add(ProtectedStrings.ol99ukmDA(51806),
                  WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(51822))
            .NotHtml5()
            .Regex(DateInFutureRegex);

            i.Add(ProtectedStrings.ol99ukmDA(20864),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(51922))
            .Regex(DateInFutureRegex);
        }
        #endregion

        #region common attributes

        /// <summary>
        /// Registers the global attributes. Entries without Html5 or NotHtml5 apply to both
        /// versions; entries with Minimized may stand without a value.
        /// </summary>
        private static void CreateGlobalAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(33372),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52020));

            i.Add(ProtectedStrings.ol99ukmDA(43208),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52124))
                .NotHtml5()
                .Regex(VersionRegex);

            i.Add(ProtectedStrings.ol99ukmDA(20660),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52226));

            i.Add(ProtectedStrings.ol99ukmDA(46520),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52324))
                .Html5()
                .Regex(ProtectedStrings.ol99ukmDA(46662));

            i.Add(ProtectedStrings.ol99ukmDA(41614),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52440))
                .Html5()
                .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(52550),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52568))
                .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(41748),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52674))
                .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(6566),
                  WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera,
                  ProtectedStrings.ol99ukmDA(52782))
                .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(41980),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52882))
                .Html5();

            // The value must match the shared MIME type pattern from Common.TextHelper, so this
            // attribute follows any change to that pattern.
            i.Add(ProtectedStrings.ol99ukmDA(42118),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(52994))
                .Html5()
                .Regex(Common.TextHelper.MimeTypeRegex);

            // Html5ValueRegex constrains this value; it is used only here in this file.
            i.Add(ProtectedStrings.ol99ukmDA(42260),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(53108))
                .Html5()
                .Regex(Html5ValueRegex);

            i.Add(ProtectedStrings.ol99ukmDA(42398),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(53220))
                .Html5()
                .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(42552),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(53340))
                .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(20878),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(53452))
                .Html5()
                .Regex(DateInFutureRegex);

            // Internet Explorer is listed for this attribute and Safari is not, which differs from
            // the Chrome/Firefox/Safari/Opera set used elsewhere.
            i.Add(ProtectedStrings.ol99ukmDA(53556),
                  WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Firefox | WebBrowsers.Opera,
                  ProtectedStrings.ol99ukmDA(53568))
                .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(53668),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(53678))
                .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(53776),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(53798))
                .Regex(DateInFutureRegex);

            i.Add(ProtectedStrings.ol99ukmDA(53908),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(53918));

            i.Add(ProtectedStrings.ol99ukmDA(54016),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(54036))
                .Html5()
                .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(1938),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(54144));

            i.Add(ProtectedStrings.ol99ukmDA(54244),
                  WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Firefox | WebBrowsers.Opera,
                  ProtectedStrings.ol99ukmDA(54262))
                .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(54368),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(54394))
                .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(54508),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(54528))
                .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(54636),
                  WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Firefox | WebBrowsers.Opera,
                  ProtectedStrings.ol99ukmDA(54656))
                .Html5()
                .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(39438),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(54764))
                .Regex(DateInFutureRegex);

            i.Add(ProtectedStrings.ol99ukmDA(20670),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(54864));

            i.Add(ProtectedStrings.ol99ukmDA(54962),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(54974))
                .Html5()
                .Regex(DateInFutureRegex);

            // A literal pattern is passed to Regex instead of a shared field, so it is independent
            // of the named patterns.
            i.Add(ProtectedStrings.ol99ukmDA(20680),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(55074))
                .Regex(ProtectedStrings.ol99ukmDA(55174));

            i.Add(ProtectedStrings.ol99ukmDA(1642),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(55488));

            i.Add(ProtectedStrings.ol99ukmDA(20864),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(55590))
                .Html5()
                .Regex(DateInFutureRegex);
        }

        /// <summary>
        /// Registers the two core attributes. Neither carries a version flag or a value pattern.
        /// </summary>
        private static void CreateCoreAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(4406),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(55692));

            i.Add(ProtectedStrings.ol99ukmDA(44580),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(55788));
        }

        #endregion

        #region anchor

        /// <summary>
        /// Registers the anchor attributes. Support is narrower than WebBrowsers.All for most
        /// entries.
        /// </summary>
        private static void CreateAnchorAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(41614),
               WebBrowsers.Chrome | WebBrowsers.Safari | WebBrowsers.Opera,
                ProtectedStrings.ol99ukmDA(55892))
             .Minimized();


            // Has no description and no supporting browser, but is still accepted in minimized
            // form.
            i.Add(ProtectedStrings.ol99ukmDA(56004),
           WebBrowsers.None,
            null)
             .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(41748),
                  WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera,
               ProtectedStrings.ol99ukmDA(56026))
             .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(6566),
                  WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera,
                  ProtectedStrings.ol99ukmDA(56136));

            // Supported only by Chrome, Firefox and Opera, and its value must match the literal
            // pattern below.
            i.Add(ProtectedStrings.ol99ukmDA(56238),
                  WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Opera,
                  ProtectedStrings.ol99ukmDA(56256))
             .Regex(ProtectedStrings.ol99ukmDA(56364));

            i.Add(ProtectedStrings.ol99ukmDA(1938),
                  WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera,
                   ProtectedStrings.ol99ukmDA(56396));
        }

        #endregion

        #region body

        /// <summary>
        /// Registers the body attributes. The second entry is Html5-only, while the first carries
        /// no version flag.
        /// </summary>
        private static void CreateBodyAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(56498),
                  WebBrowsers.All,
                  ProtectedStrings.ol99ukmDA(56508));

            i.Add(ProtectedStrings.ol99ukmDA(6566),
                  WebBrowsers.All,
               ProtectedStrings.ol99ukmDA(56606))
            .Html5();
        }


        #endregion

        #region div

        private static void CreateDivAttributes(HtmlAttributesCollection i)
        {
            // This key is also registered in the common, global and tag-wide groups with
            // VersionRegex. Here it is checked against DivVersionRegex, so the rule that applies
            // depends on which collection the lookup is made against.
            i.Add(ProtectedStrings.ol99ukmDA(43208),
                WebBrowsers.All,
               ProtectedStrings.ol99ukmDA(56706))
           .NotHtml5()
           .Regex(DivVersionRegex);
        }



        #endregion

        #region dom

        /// <summary>
        /// Registers the DOM-related attributes. The first is pre-HTML5 with its own literal
        /// pattern.
        /// </summary>
        private static void CreateDomAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(20680),
                WebBrowsers.All,
               ProtectedStrings.ol99ukmDA(56810))
           .NotHtml5()
           .Regex(ProtectedStrings.ol99ukmDA(56904));

            i.Add(ProtectedStrings.ol99ukmDA(1642),
                WebBrowsers.All,
               ProtectedStrings.ol99ukmDA(56972))
           .Regex(DateInFutureRegex);
        }

        #endregion

        #region head

        /// <summary>
        /// Registers the head attributes. Several are marked as supported by no browser but are
        /// kept, so they are still recognised.
        /// </summary>
        private static void CreateHeadAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(20780),
                   WebBrowsers.None,
                   ProtectedStrings.ol99ukmDA(57068))
              .NotHtml5();

            i.Add(ProtectedStrings.ol99ukmDA(20720),
                    WebBrowsers.All,
                    ProtectedStrings.ol99ukmDA(57172));

            i.Add(ProtectedStrings.ol99ukmDA(20906),
                    WebBrowsers.All,
                   ProtectedStrings.ol99ukmDA(57270));

            i.Add(ProtectedStrings.ol99ukmDA(20742),
               WebBrowsers.All,
                ProtectedStrings.ol99ukmDA(57376));

            i.Add(ProtectedStrings.ol99ukmDA(20732),
                    WebBrowsers.All,
                    ProtectedStrings.ol99ukmDA(57476));
            i.Add(ProtectedStrings.ol99ukmDA(36418),
                    WebBrowsers.None,
                    ProtectedStrings.ol99ukmDA(57572))
              .NotHtml5()
              .Regex(ProtectedStrings.ol99ukmDA(57668));

            i.Add(ProtectedStrings.ol99ukmDA(57920),
                    WebBrowsers.None,
                    ProtectedStrings.ol99ukmDA(57934))
             .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(20848),
                   WebBrowsers.None,
                   ProtectedStrings.ol99ukmDA(58034))
             .NotHtml5();

            // The same key is registered in CreateGlobalAttributes with a literal pattern. Here it
            // is Html5 and checked as a MIME type.
            i.Add(ProtectedStrings.ol99ukmDA(20680),
               WebBrowsers.All,
               ProtectedStrings.ol99ukmDA(58136))
             .Html5()
             .Regex(Common.TextHelper.MimeTypeRegex);
        }
        #endregion

        #region title

        private static void CreateTitleAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(1938),
                WebBrowsers.All,
               ProtectedStrings.ol99ukmDA(58234));
        }
        #endregion

        #region img

        /// <summary>
        /// Registers the attributes shared by image-like tags. Both are recorded as supported only
        /// by Firefox.
        /// </summary>
        private static void CreateImgCommonAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(8090),
                WebBrowsers.Firefox,
                 ProtectedStrings.ol99ukmDA(58330))
            .Html5();

            i.Add(ProtectedStrings.ol99ukmDA(20680),
                WebBrowsers.Firefox,
                 ProtectedStrings.ol99ukmDA(58430))
            .Html5()
            .Regex(ProtectedStrings.ol99ukmDA(58528));
        }

        /// <summary>
        /// Registers the img attributes. Keys 8090 and 20680 also appear in
        /// CreateImgCommonAttributes with different descriptions and flags.
        /// </summary>
        private static void CreateImgAttributes(HtmlAttributesCollection i)
        {
            i.Add(ProtectedStrings.ol99ukmDA(52550),
               WebBrowsers.None,
               ProtectedStrings.ol99ukmDA(58580))
               .Minimized();

            // Registered with no browser support and no description, so only the name is recorded.
            i.Add(ProtectedStrings.ol99ukmDA(772),
               WebBrowsers.None,
               null);


            i.Add(ProtectedStrings.ol99ukmDA(58692),
              WebBrowsers.None,
              ProtectedStrings.ol99ukmDA(58710))
              .Minimized();

            i.Add(ProtectedStrings.ol99ukmDA(41748),
                WebBrowsers.Firefox,
                ProtectedStrings.ol99ukmDA(58822))
                .Minimized();
            i.Add(ProtectedStrings.ol99ukmDA(58936),
                  WebBrowsers.Firefox,
                  ProtectedStrings.ol99ukmDA(58948));

            i.Add(ProtectedStrings.ol99ukmDA(8090),
              WebBrowsers.Firefox,
              ProtectedStrings.ol99ukmDA(59054));

            i.Add(ProtectedStrings.ol99ukmDA(59162),
                  WebBrowsers.None,
                  ProtectedStrings.ol99ukmDA(59186));

            // This key also appears in the common image set as Html5 with another pattern. Here it
            // has no version flag and uses this literal pattern.
            i.Add(ProtectedStrings.ol99ukmDA(20680),
                WebBrowsers.None,
             ProtectedStrings.ol99ukmDA(59304))
            .Regex(ProtectedStrings.ol99ukmDA(59410));
        }
        #endregion
    }
}
