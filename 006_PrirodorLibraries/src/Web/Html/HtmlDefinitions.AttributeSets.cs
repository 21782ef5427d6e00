/*
 * Fills an HtmlAttributesCollection with attribute entries through eighteen numbered methods of
 * the nested AttributeSets class. Each method takes the collection as its only parameter and makes
 * a fixed series of Add calls on it. Each Add passes a Resources value, a WebBrowsers flags value,
 * and a second Resources value or null. Html5, NotHtml5, Minimized or Regex may then be chained on
 * the result. The methods keep no state of their own and never read the collection, so which sets
 * reach which collection, and in what order, is up to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Web.Html;
using Common;
using Prirodor.Libraries.Properties;

namespace Prirodor.Libraries.Web.Html {
	public static partial class HtmlDefinitions {
		private sealed partial class AttributeSets {
			/// <summary>
			/// NoInlining keeps each AddAttributeSetNN as its own method at run time rather than
			/// folded into its caller; every method below carries the same attribute.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet01(HtmlAttributesCollection i) {
				// Html5 acts on the value this Add returns, so it marks only the Content entry,
				// just as NotHtml5 below marks only the Page entry.
				i.Add(Resources.Content, WebBrowsers.All, Resources.Id).Html5();
				i.Add(Resources.Contenteditable, WebBrowsers.All, Resources.Role);
				i.Add(Resources.Contextmenu, WebBrowsers.All, Resources.Src);
				// Id fills the first argument here after filling the third argument of the Content
				// entry above; the same Resources value can appear in either position.
				i.Add(Resources.Id, WebBrowsers.All, Resources.Style);
				i.Add(Resources.Page, WebBrowsers.All, Resources.Title).NotHtml5();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet02(HtmlAttributesCollection i) {
				// Only this entry in the method uses WebBrowsers.None and has no chained call; the
				// six after it share one four-browser flag combination and CommonValueRegex.
				i.Add(Resources.Action, WebBrowsers.None, Resources.Height);
				i.Add(Resources.Headers, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Href).Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Href, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Method).Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Reversed, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Role).Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Sizes, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Slot).Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Step, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Style).Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Type, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Title).Regex(HtmlDefinitions.CommonValueRegex);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet03(HtmlAttributesCollection i) {
				// NotHtml5 is chained before Regex here, while the Hreflang and Maxlength entries
				// chain Regex first; each chained call works on the value returned by the one
				// before it.
				i.Add(Resources.Cite, WebBrowsers.All, Resources.Color).NotHtml5().Regex(HtmlDefinitions.SecondaryValueRegex);
				// This entry and those for Coords, Data and Declare pass WebBrowsers.None with
				// null in place of a second Resources value.
				i.Add(Resources.Challenge, WebBrowsers.None, null).Html5();
				i.Add(Resources.Codebase, WebBrowsers.All, Resources.Codetype).NotHtml5().Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Coords, WebBrowsers.None, null).NotHtml5();
				i.Add(Resources.Data, WebBrowsers.None, null).NotHtml5();
				i.Add(Resources.Declare, WebBrowsers.None, null).NotHtml5();
				i.Add(Resources.Height, WebBrowsers.All, Resources.High);
				i.Add(Resources.Icon, WebBrowsers.None, null);
				// The same three arguments are passed by AddAttributeSet02 without a chained call;
				// a collection that receives both sets gets two Add calls with matching arguments.
				i.Add(Resources.Action, WebBrowsers.None, Resources.Height).Html5();
				i.Add(Resources.Href, WebBrowsers.All, Resources.Id).Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Hreflang, WebBrowsers.All, Resources.Http_equiv).Regex(HtmlDefinitions.CommonValueRegex).NotHtml5();
				i.Add(Resources.Id, WebBrowsers.All, Resources.Lang);
				i.Add(Resources.Is, WebBrowsers.None, null).NotHtml5();
				// Src entries use different patterns: MimeTypeRegex here and in sets 09, 13, 15
				// and 16, and Reg_img_src_url in set 04.
				i.Add(Resources.Src, WebBrowsers.All, Resources.Marginheight).Regex(Common.TextHelper.MimeTypeRegex);
				i.Add(Resources.Marginwidth, WebBrowsers.All, Resources.Max);
				i.Add(Resources.Maxlength, WebBrowsers.All, Resources.Media).Regex(HtmlDefinitions.CommonValueRegex).NotHtml5();
				i.Add(Resources.Name, WebBrowsers.All, Resources.Nohref).Regex(HtmlDefinitions.CommonValueRegex);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet04(HtmlAttributesCollection i) {
				i.Add(Resources.Pqg, WebBrowsers.None, Resources.Prompt).NotHtml5();
				// Html5 and Minimized are both chained here, on top of the four-browser flag
				// value.
				i.Add(Resources.Readonly, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Referrerpolicy).Html5().Minimized();
				i.Add(Resources.Rel, WebBrowsers.All, Resources.Require).Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Src, WebBrowsers.All, Resources.Style).Regex(Resources.Reg_img_src_url);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet05(HtmlAttributesCollection i) {
				// Selected carries only Minimized, with neither Html5 nor NotHtml5; set 06 and set
				// 14 add it the same way with different third arguments.
				i.Add(Resources.Selected, WebBrowsers.All, Resources.Section).Minimized();
				i.Add(Resources.Size, WebBrowsers.All, Resources.Sortable);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet06(HtmlAttributesCollection i) {
				i.Add(Resources.Selected, WebBrowsers.All, Resources.Shape).Minimized();
				// This flag combination uses InternetExplorer where the usual four-browser value
				// uses Firefox; the Autofocus entry in set 14 uses the same combination.
				i.Add(Resources.Size, WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Spellcheck);
				i.Add(Resources.Start, WebBrowsers.All, Resources.Title).Minimized();
				i.Add(Resources.Type, WebBrowsers.All, Resources.Typemustmatch);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet07(HtmlAttributesCollection i) {
				// None of the three entries here has a chained call, so each consists only of its
				// three Add arguments.
				i.Add(Resources.Onitemchange, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.One_off_requests);
				i.Add(Resources.Action, WebBrowsers.None, Resources.Http_handle_option);
				i.Add(Resources.Id, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Suggestion);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet08(HtmlAttributesCollection i) {
				// TertiaryValueRegex appears only here, just as SecondaryValueRegex appears only
				// in set 03.
				i.Add(Resources.Cite, WebBrowsers.All, Resources.Visible).NotHtml5().Regex(HtmlDefinitions.TertiaryValueRegex);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet09(HtmlAttributesCollection i) {
				i.Add(Resources.Id, WebBrowsers.All, Resources.Integrity);
				// Unlike the Src entries that pass WebBrowsers.All, this one passes None and null,
				// yet still chains MimeTypeRegex after NotHtml5.
				i.Add(Resources.Src, WebBrowsers.None, null).NotHtml5().Regex(Common.TextHelper.MimeTypeRegex);
				i.Add(Resources.Type, WebBrowsers.All, Resources.List);
				i.Add(Resources.Nomodule, WebBrowsers.None, null).NotHtml5();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet10(HtmlAttributesCollection i) {
				// Name here chains NotHtml5 before CommonValueRegex, whereas the Name entry in set
				// 03 has the regex without NotHtml5.
				i.Add(Resources.Name, WebBrowsers.All, Resources.Min).NotHtml5().Regex(HtmlDefinitions.CommonValueRegex);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet11(HtmlAttributesCollection i) {
				// Reversed and Type also appear in set 02 with the four-browser value; here both
				// use WebBrowsers.All and different third arguments.
				i.Add(Resources.Reversed, WebBrowsers.All, Resources.Content).Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Type, WebBrowsers.All, Resources.Lang).Regex(HtmlDefinitions.CommonValueRegex);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet12(HtmlAttributesCollection i) {
				// Width appears only in this entry in this file, paired with Width_attribute and
				// no chained call.
				i.Add(Resources.Width, WebBrowsers.All, Resources.Width_attribute);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet13(HtmlAttributesCollection i) {
				i.Add(Resources.Open, WebBrowsers.All, Resources.Title).Html5().Minimized();
				i.Add(Resources.Content, WebBrowsers.All, Resources.Size);
				// Resources.None is the first argument twice in this method, here with Unchecked
				// and Minimized and at the end with null and NotHtml5; HtmlAttributesCollection
				// decides what the second Add does with a repeated first argument.
				i.Add(Resources.None, WebBrowsers.All, Resources.Unchecked).Minimized();
				i.Add(Resources.Manifest, WebBrowsers.All, Resources.Unknown);
				i.Add(Resources.Src, WebBrowsers.All, Resources.Unspecified).Regex(Common.TextHelper.MimeTypeRegex);
				i.Add(Resources.None, WebBrowsers.All, null).NotHtml5();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet14(HtmlAttributesCollection i) {
				// Autofocus is the only entry that chains Html5 and Minimized together with the
				// InternetExplorer-based flag combination.
				i.Add(Resources.Autofocus, WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Autoplay).Html5().Minimized();
				i.Add(Resources.Selected, WebBrowsers.All, Resources.Data).Minimized();
				i.Add(Resources.Action, WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, Resources.Dirname).Html5();
				i.Add(Resources.Download, WebBrowsers.All, Resources.Enctype).Minimized();
				i.Add(Resources.Id, WebBrowsers.All, Resources.Formenctype);
				// Formnovalidate chains Html5 and Minimized with WebBrowsers.None as its browser
				// value.
				i.Add(Resources.Formnovalidate, WebBrowsers.None, Resources.Formnovalidate_attribute).Html5().Minimized();
				i.Add(Resources.Headers, WebBrowsers.All, Resources.Hidden).Regex(HtmlDefinitions.CommonValueRegex);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet15(HtmlAttributesCollection i) {
				// Label is added with WebBrowsers.None here and with WebBrowsers.All in set 16;
				// each method passes its own flags independently.
				i.Add(Resources.Label, WebBrowsers.None, Resources.Low);
				i.Add(Resources.Manifest, WebBrowsers.All, Resources.Marginheight);
				i.Add(Resources.Src, WebBrowsers.All, Resources.Style).Regex(Common.TextHelper.MimeTypeRegex);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet16(HtmlAttributesCollection i) {
				i.Add(Resources.Label, WebBrowsers.All, Resources.Lang);
				// List is the only entry whose browser value is the single flag Firefox.
				i.Add(Resources.List, WebBrowsers.Firefox, Resources.Multiple).Html5().Minimized();
				i.Add(Resources.Src, WebBrowsers.All, Resources.Style).Regex(Common.TextHelper.MimeTypeRegex);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet17(HtmlAttributesCollection i) {
				// All entries in set 17 except Icon chain NotHtml5; their regex patterns are
				// Reg_dir twice, CommonValueRegex twice and Reg_language once.
				i.Add(Resources.Cite, WebBrowsers.All, Resources.Rate).NotHtml5().Regex(Resources.Reg_dir);
				i.Add(Resources.Color, WebBrowsers.All, Resources.Compact).NotHtml5();
				i.Add(Resources.Codebase, WebBrowsers.All, Resources.Datagridcolumns).NotHtml5();
				i.Add(Resources.Enterkeyhint, WebBrowsers.All, Resources.Face).NotHtml5().Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.For, WebBrowsers.All, Resources.Frame).NotHtml5().Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Height, WebBrowsers.All, Resources.Hspace).NotHtml5().Regex(Resources.Reg_dir);
				i.Add(Resources.Style, WebBrowsers.All, Resources.Language).NotHtml5().Regex(Resources.Reg_language);
				// Icon is added with WebBrowsers.None and null as in set 03, but here it is
				// chained with Minimized.
				i.Add(Resources.Icon, WebBrowsers.None, null).Minimized();
				i.Add(Resources.Item, WebBrowsers.All, Resources.Ismap).NotHtml5();
				i.Add(Resources.Name, WebBrowsers.All, Resources.Marginheight).NotHtml5();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddAttributeSet18(HtmlAttributesCollection i) {
				// Every entry in set 18 chains NotHtml5, and three of the four add a regex:
				// Reg_dir, CommonValueRegex and Reg_lang, the last used nowhere else in this file.
				i.Add(Resources.Cite, WebBrowsers.All, Resources.Rules).NotHtml5().Regex(Resources.Reg_dir);
				i.Add(Resources.Direction, WebBrowsers.None, Resources.Direction_attribute).NotHtml5();
				i.Add(Resources.Format, WebBrowsers.None, Resources.Formname).NotHtml5().Regex(HtmlDefinitions.CommonValueRegex);
				i.Add(Resources.Item, WebBrowsers.All, Resources.Lang_attribute).NotHtml5().Regex(Resources.Reg_lang);
			}
		}
	}
}
