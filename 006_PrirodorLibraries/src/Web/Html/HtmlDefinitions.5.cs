using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
namespace Prirodor.Libraries.Web.Html
{
    public static partial class HtmlDefinitions
    {
        private sealed partial class j
        {
            /// <summary>
            /// Each method fills only the collection passed as i and reads no other state. It does
            /// not check whether a name is already present, so calling it twice on one collection
            /// hands Add the same names again. NoInlining stops the JIT from folding the method
            /// into its caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hj(HtmlAttributesCollection i)
            {
                // Each entry follows the same shape. Add takes the attribute name, the browsers
                // that support it and a description. The chained calls then change that entry:
                // Html5 or NotHtml5 tags its version, Minimized lets it appear without a value,
                // and Regex sets the pattern its value must match.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(41614), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(41636)).Html5().Minimized();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(41748), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(41768)).Minimized();
                // WebBrowsers values combine with bitwise OR, so an entry can list any subset of
                // browsers. WebBrowsers.All is used when every browser supports the attribute.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6566), WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(41878)).Html5();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(41980), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42004)).Html5();
                // The value must match the shared MIME type pattern from Common.TextHelper. The
                // same pattern is used again in ht and hw, so changing it in TextHelper affects
                // all three.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42118), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42144)).Html5().Regex(Common.TextHelper.MimeTypeRegex);
                // A pattern field on HtmlDefinitions is shared by every entry that passes it.
                // Editing the field changes the rule for each of them, here and in hw.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42260), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42284)).Html5().Regex(HtmlDefinitions.CJMENPOPDHCGFALKGBNDKBPIJKOKKCFJNGBM);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42398), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42430)).Html5().Minimized();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42552), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42576)).Html5();
                // This entry has no Html5 or NotHtml5 call, so it is left untagged rather than
                // marked as either version.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1938), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42690));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20680), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42792)).Regex(HtmlDefinitions.NNOBCDKAPJOGHMHGLKOEHCCOCGIICOJEOKKP);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1642), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42894));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hk(HtmlAttributesCollection i)
            {
                // Both entries in this method use the same value pattern but have different
                // descriptions.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20878), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(42998)).Regex(HtmlDefinitions.NDDBGCDKGGHDIHAFKMEPGKLGKHHKHEGJGHEC);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20864), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43104)).Regex(HtmlDefinitions.NDDBGCDKGGHDIHAFKMEPGKLGKHHKHEGJGHEC);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hl(HtmlAttributesCollection i)
            {
                // This entry is tagged as pre-HTML5 only and its value is checked against a shared
                // pattern. hs registers the same name and pattern with a different description.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43222)).NotHtml5().Regex(HtmlDefinitions.BMJAIHJKJDJGGODJDNKLNJDFGMJJNKMFENGJ);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hm(HtmlAttributesCollection i)
            {
                // Here the pattern is given as a string, not a shared Regex field. Only this entry
                // and the matching one in hn use it.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43328)).NotHtml5().Regex(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43426));
                // WebBrowsers.None records that no listed browser supports the attribute. The
                // entry is still added so that it can be recognised.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43498), WebBrowsers.None, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43328)).NotHtml5();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43510), WebBrowsers.None, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43528)).NotHtml5();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(11586), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43630));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43726), WebBrowsers.InternetExplorer | WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43742)).NotHtml5().Regex(HtmlDefinitions.DAIOHFGCBKMIFCCEINDKMLNNCPCCALCDAKMC);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20864), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43842)).NotHtml5();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hn(HtmlAttributesCollection i)
            {
                // This method repeats hm with the same names, flags and patterns. Only the
                // descriptions differ, so matching changes must be made in both methods by hand.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43940)).NotHtml5().Regex(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43426));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43498), WebBrowsers.None, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43940)).NotHtml5();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43510), WebBrowsers.None, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44048)).NotHtml5();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(11586), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44160));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43726), WebBrowsers.InternetExplorer | WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44266)).NotHtml5().Regex(HtmlDefinitions.DAIOHFGCBKMIFCCEINDKMLNNCPCCALCDAKMC);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20864), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44376)).NotHtml5();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ho(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4406), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44484));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44580), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44600));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hp(HtmlAttributesCollection i)
            {
                // hq adds the same name with Opera removed from the browser flags. Keep the two
                // methods in mind together when changing browser support.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44704), WebBrowsers.Chrome | WebBrowsers.Safari | WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44716)).Minimized();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hq(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44704), WebBrowsers.Chrome | WebBrowsers.Safari, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44820)).Minimized();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hr(HtmlAttributesCollection i)
            {
                // An attribute with no supporting browser can still be marked Minimized, so those
                // two settings are independent of each other.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44922), WebBrowsers.None, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44940)).Minimized();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hs(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45042)).NotHtml5().Regex(HtmlDefinitions.BMJAIHJKJDJGGODJDNKLNJDFGMJJNKMFENGJ);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ht(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20878), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45140)).Regex(HtmlDefinitions.NDDBGCDKGGHDIHAFKMEPGKLGKHHKHEGJGHEC);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20670), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45244));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20680), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45342)).Regex(Common.TextHelper.MimeTypeRegex);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20864), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45442)).Regex(HtmlDefinitions.NDDBGCDKGGHDIHAFKMEPGKLGKHHKHEGJGHEC);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hu(HtmlAttributesCollection i)
            {
                // The same name appears in hj with WebBrowsers.All. Browser support is recorded
                // separately in each collection, not shared between them.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(41748), WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45544)).Html5().Minimized();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6566), WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45658)).Html5();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1938), WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45764)).Html5();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hv(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(39198), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45870));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(39320), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45970));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(39438), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46068));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hw(HtmlAttributesCollection i)
            {
                // This entry is both unsupported by any listed browser and tagged pre-HTML5, yet
                // its value is still checked against the MIME type pattern.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(33372), WebBrowsers.None, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46166)).NotHtml5().Regex(Common.TextHelper.MimeTypeRegex);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46268), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46300));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20798), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46418));
                // This entry is marked HTML5 only and its value pattern is given as a string.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46520), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46548)).Html5().Regex(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46662));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20830), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46686));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20814), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46790)).Regex(HtmlDefinitions.CJMENPOPDHCGFALKGBNDKBPIJKOKKCFJNGBM);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1938), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46892));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46990), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47014)).Html5().Minimized();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20848), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47124));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hx(HtmlAttributesCollection i)
            {
                // The name, description and value pattern for this entry are each passed as
                // strings.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47226), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47252)).Regex(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47366));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47384), WebBrowsers.None, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47404));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47512), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47540)).Regex(HtmlDefinitions.NDDBGCDKGGHDIHAFKMEPGKLGKHHKHEGJGHEC);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47656), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47682)).Regex(HtmlDefinitions.NDDBGCDKGGHDIHAFKMEPGKLGKHHKHEGJGHEC);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1938), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47796));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47896), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47916));
                // Only Firefox and Opera are flagged for this entry, and its value is checked
                // against a string pattern.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48024), WebBrowsers.Firefox | WebBrowsers.Opera, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48046)).Regex(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48156));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20670), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48190));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hy(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48288), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48300));
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48406), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48418));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void hz(HtmlAttributesCollection i)
            {
                // The description is passed as null, unlike every other entry in this class. Any
                // code that reads descriptions from these collections has to allow for a missing
                // one.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48524), WebBrowsers.All, null).NotHtml5();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ia(HtmlAttributesCollection i)
            {
                // This same entry is added in ia, ib, ic, ie, ig and ih, with identical
                // description and pattern.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48542)).NotHtml5().Regex(HtmlDefinitions.OJMOICOGPHENOBJHOKFJBHLPDPCDEKFLIAEL);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ib(HtmlAttributesCollection i)
            {
                // This body is identical to ia, ic, ie, ig and ih. Each method fills only the
                // collection it is given, so an edit here does not reach the other five.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48542)).NotHtml5().Regex(HtmlDefinitions.OJMOICOGPHENOBJHOKFJBHLPDPCDEKFLIAEL);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ic(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48542)).NotHtml5().Regex(HtmlDefinitions.OJMOICOGPHENOBJHOKFJBHLPDPCDEKFLIAEL);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ie(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48542)).NotHtml5().Regex(HtmlDefinitions.OJMOICOGPHENOBJHOKFJBHLPDPCDEKFLIAEL);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ig(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48542)).NotHtml5().Regex(HtmlDefinitions.OJMOICOGPHENOBJHOKFJBHLPDPCDEKFLIAEL);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ih(HtmlAttributesCollection i)
            {
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48542)).NotHtml5().Regex(HtmlDefinitions.OJMOICOGPHENOBJHOKFJBHLPDPCDEKFLIAEL);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ii(HtmlAttributesCollection i)
            {
                // In this method every entry is tagged NotHtml5, and the one marked Minimized may
                // appear without a value.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(43208), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48638)).NotHtml5().Regex(HtmlDefinitions.HNICNLDNMFJIDFHMFLGHDBLMAAMGGFGBAIOF);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48734), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48752)).NotHtml5().Minimized();
                // The pattern on this entry is the same shared field used in hk, ht and hx.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(39438), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48852)).NotHtml5().Regex(HtmlDefinitions.NDDBGCDKGGHDIHAFKMEPGKLGKHHKHEGJGHEC);
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20864), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48946)).NotHtml5();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ij(HtmlAttributesCollection i)
            {
                // The first entry is marked HTML5 only. The second has no version tag or value
                // pattern.
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49042), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49062)).Html5();
                i.Add(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1192), WebBrowsers.All, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49168));
            }
        }
    }
}
