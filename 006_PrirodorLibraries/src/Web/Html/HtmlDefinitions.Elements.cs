/*
 * Registers every HTML element the library knows by running one fluent chain per tag name inside
 * the HtmlDefinitions partial class. Each chain passes Tag a name, the supported browsers as
 * combined WebBrowsers flags and a short description. It then optionally adds the parent elements
 * the tag may sit in, an HTML5-only or not-in-HTML5 marker, attribute and event sets, and
 * validation or self-closing flags. Every chain ends with Lock() after all of that tag's settings.
 */
#region

using System;
using System.Runtime.CompilerServices;

#endregion

namespace Prirodor.Libraries.Web.Html
{
    /// <summary>
    ///     Various small definitions.
    /// </summary>
    public static partial class HtmlDefinitions
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this long run of registrations into its caller, so
        /// it is compiled as its own method and shows up as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DefineElements()
        {
            // Each chain has the same shape: Tag(name, browsers, description), then setters, then
            // Lock(). A new setting for an element should go before its Lock() call to keep that
            // pattern. AddAttributes takes a lambda that receives a builder and calls one named
            // set on it; Href is shared with area below.
            Tag("a", WebBrowsers.All, "a hyperlink").AddAttributes(a => a.Href()).Lock();
            Tag("abbr", WebBrowsers.All, "a abbreviation").Lock();
            // Elements fall into three groups. Html5() marks them as HTML5-only, NotHtml5() marks
            // them as dropped from HTML5, and those with neither call, such as abbr just above,
            // keep whatever Tag itself sets.
            Tag("acronym", WebBrowsers.All, "an acronym").NotHtml5().Lock();
            Tag("address", WebBrowsers.All, "contact information for the author or owner of a document").Lock();
            // Browser support is a flags value, so a subset is built with bitwise OR. Here applet
            // lists three browsers instead of WebBrowsers.All.
            Tag("applet", WebBrowsers.InternetExplorer | WebBrowsers.Firefox | WebBrowsers.Safari, "a Java applet").NotHtml5().Lock();
            // ValidIn with one string names the single allowed parent. Parents are referred to by
            // name only, and map is registered further down this method, so a parent does not have
            // to be defined before its children.
            Tag("area", WebBrowsers.All, "an area inside an image map").ValidIn("map").AddAttributes(a => a.Href()).Lock();
            Tag("article", WebBrowsers.All, "an independent, self-contained, syndicatable piece of content").Html5().Lock();
            Tag("aside", WebBrowsers.All, "a piece of content that is only slightly related to the rest of the page").Html5().Lock();
            Tag("audio", WebBrowsers.All, "an embeddable audio file").Html5().AddAttributes(a => a.Audio()).Lock();
            Tag("b", WebBrowsers.All, "text that is set off from the normal text").Lock();
            // base and basefont share the Simple attribute set. base is limited to head, while
            // basefont has no parent restriction.
            Tag("base", WebBrowsers.All, "a document base URI").ValidIn("head").AddAttributes(a => a.Simple()).Lock();
            // WebBrowsers.None marks an element no listed browser supports, as with basefont and
            // dir. They are still registered so the name remains known.
            Tag("basefont", WebBrowsers.None, "a base font").NotHtml5().AddAttributes(a => a.Simple()).Lock();
            Tag("bb", WebBrowsers.Chrome | WebBrowsers.Firefox, "a note made in a bulletin board system").Html5().Lock();
            Tag("bdo", WebBrowsers.All, "a bidirectional override").AddAttributes(a => a.Direction()).Lock();
            Tag("big", WebBrowsers.All, "bigger text").NotHtml5().Lock();
            Tag("blockquote", WebBrowsers.All, "an extended quotation").AddAttributes(a => a.Citation()).Lock();
            // body is the only element here given AddEvents. Its lambda follows the same pattern
            // as AddAttributes and calls a named event set on the builder it receives.
            Tag("body", WebBrowsers.All, "the document body").ValidIn("html").AddAttributes(a => a.Body()).AddEvents(e => e.Body()).Lock();
            Tag("br", WebBrowsers.All, "a line break").Lock();
            Tag("button", WebBrowsers.All, "a push button").AddAttributes(a => a.Button()).Lock();
            Tag("canvas", WebBrowsers.All, "a resolution-dependent bitmapped region that can be used for dynamic graphics rendering").Html5().AddAttributes(a => a.Canvas()).Lock();
            Tag("caption", WebBrowsers.All, "a table caption").ValidIn("table").AddAttributes(a => a.Alignment()).Lock();
            Tag("center", WebBrowsers.All, "shorthand for DIV align=center").NotHtml5().Lock();
            Tag("cite", WebBrowsers.All, "a citation").Lock();
            Tag("code", WebBrowsers.All, "computer code fragment").Lock();
            Tag("col", WebBrowsers.All, "table column").ValidIn("colgroup").AddAttributes(a => a.Spanning()).Lock();
            Tag("colgroup", WebBrowsers.All, "table column group").ValidIn("table").AddAttributes(a => a.Spanning()).Lock();
            // datalist is also named as a parent by option further down, so renaming it means
            // updating that ValidIn list too.
            Tag("datalist", WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Firefox | WebBrowsers.Opera, "a collection of suggest options for other controls").Html5().Lock();
            Tag("dd", WebBrowsers.All, "a definition description").ValidIn("dl").Lock();
            Tag("del", WebBrowsers.All, "deleted text").AddAttributes(a => a.Modification()).Lock();
            Tag("details", WebBrowsers.Chrome | WebBrowsers.Safari | WebBrowsers.Opera, "additional details that the user can view or hide").Html5().AddAttributes(a => a.Details()).Lock();
            Tag("dfn", WebBrowsers.All, "a definitional term").Lock();
            // dialog and details list only some browsers, combined with OR. An element whose flags
            // omit a browser gets no entry for it from this call.
            Tag("dialog", WebBrowsers.Chrome | WebBrowsers.Safari, "a dialog box or window").Html5().AddAttributes(a => a.Dialog()).Lock();
            Tag("dir", WebBrowsers.None, "a directory list").NotHtml5().AddAttributes(a => a.Compact()).Lock();
            Tag("div", WebBrowsers.All, "a generic container").AddAttributes(a => a.Alignment()).Lock();
            Tag("dl", WebBrowsers.All, "a definition list").Lock();
            Tag("dt", WebBrowsers.All, "a term in a definition list").ValidIn("dl").Lock();
            Tag("em", WebBrowsers.All, "emphasized text").Lock();
            Tag("embed", WebBrowsers.All, "a generic embedded object").Html5().AddAttributes(a => a.External()).Lock();
            Tag("fieldset", WebBrowsers.All, "a field set").AddAttributes(a => a.FieldSet()).Lock();
            Tag("figcaption", WebBrowsers.All, "a caption for a figure").ValidIn("figure").Html5().Lock();
            Tag("figure", WebBrowsers.All, "a figure, such as an illustration, diagram, photo, code listing, etc.").Html5().Lock();
            Tag("font", WebBrowsers.All, "local change to font").NotHtml5().AddAttributes(a => a.Font()).Lock();
            Tag("footer", WebBrowsers.All, "a footer for a section and its nested content").Html5().Lock();
            Tag("form", WebBrowsers.All, "an interactive form").AddAttributes(a => a.Form()).Lock();
            // frame and iframe share the Frame attribute set. Only frame is restricted to a
            // frameset parent and marked NotHtml5, while iframe carries neither setting.
            Tag("frame", WebBrowsers.All, "a subwindow").ValidIn("frameset").NotHtml5().AddAttributes(a => a.Frame()).Lock();
            Tag("frameset", WebBrowsers.All, "window subdivision").NotHtml5().AddAttributes(a => a.Frameset()).Lock();
            Tag("head", WebBrowsers.All, "document head").ValidIn("html").AddAttributes(a => a.Head()).Lock();
            Tag("header", WebBrowsers.All, "a header for a section and its nested content").Html5().Lock();
            // The six heading levels are registered one by one with the same description and the
            // Alignment set. A change meant for headings has to be repeated on all six lines.
            Tag("h1", WebBrowsers.All, "heading").AddAttributes(a => a.Alignment()).Lock();
            Tag("h2", WebBrowsers.All, "heading").AddAttributes(a => a.Alignment()).Lock();
            Tag("h3", WebBrowsers.All, "heading").AddAttributes(a => a.Alignment()).Lock();
            Tag("h4", WebBrowsers.All, "heading").AddAttributes(a => a.Alignment()).Lock();
            Tag("h5", WebBrowsers.All, "heading").AddAttributes(a => a.Alignment()).Lock();
            Tag("h6", WebBrowsers.All, "heading").AddAttributes(a => a.Alignment()).Lock();
            Tag("hr", WebBrowsers.All, "a horizontal rule").AddAttributes(a => a.HorizontalRule()).Lock();
            Tag("html", WebBrowsers.All, "document root element").AddAttributes(a => a.Html()).Lock();
            Tag("i", WebBrowsers.All, "italicized text").Lock();
            Tag("iframe", WebBrowsers.All, "an inline subwindow").AddAttributes(a => a.Frame()).Lock();
            Tag("img", WebBrowsers.All, "an embedded image").AddAttributes(a => a.Image()).Lock();
            Tag("input", WebBrowsers.All, "form control").AddAttributes(a => a.Input()).Lock();
            Tag("ins", WebBrowsers.All, "inserted text").AddAttributes(a => a.Modification()).Lock();
            Tag("kbd", WebBrowsers.All, "text to be entered by the user").Lock();
            Tag("keygen", WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, "a key-pair generator field").Html5().AddAttributes(a => a.Keygen()).Lock();
            Tag("label", WebBrowsers.All, "form field label text").AddAttributes(a => a.Label()).Lock();
            Tag("legend", WebBrowsers.All, "a caption for a fieldset").ValidIn("fieldset").AddAttributes(a => a.Alignment()).Lock();
            // The array overload of ValidIn lists several allowed parents. For example, li may sit
            // in ol, ul or menu.
            Tag("li", WebBrowsers.All, "a list item").ValidIn(new[] { "ol", "ul", "menu" }).AddAttributes(a => a.List()).Lock();
            Tag("link", WebBrowsers.All, "a link to an external resource").ValidIn("head").AddAttributes(a => a.Link()).Lock();
            Tag("main", WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, "the main content of a document").Html5().Lock();
            Tag("map", WebBrowsers.All, "an image map definition").AddAttributes(a => a.Map()).Lock();
            Tag("mark", WebBrowsers.All, "marked or highlighted text").Html5().Lock();
            // menu is limited to Firefox and has no HTML5 marker, whereas menuitem on the next
            // line is marked Html5 and may only sit inside menu.
            Tag("menu", WebBrowsers.Firefox, "a list of commands").AddAttributes(a => a.Menu()).Lock();
            Tag("menuitem", WebBrowsers.Firefox, "a command that the user can invoke from a menu").ValidIn("menu").Html5().AddAttributes(a => a.MenuItem()).Lock();
            // meta uses the Copy attribute set, which no other element here uses.
            Tag("meta", WebBrowsers.All, "extra/generic information").ValidIn("head").AddAttributes(a => a.Copy()).Lock();
            Tag("meter", WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, "a scalar measurement within a known range").Html5().AddAttributes(a => a.Scalar()).Lock();
            Tag("nav", WebBrowsers.All, "a section with navigation links").Html5().Lock();
            Tag("noframes", WebBrowsers.All, "alternate content container for non frame-based rendering").ValidIn("frameset").NotHtml5().Lock();
            Tag("noscript", WebBrowsers.All, "an alternate content container for non script-based rendering").Lock();
            Tag("object", WebBrowsers.All, "a generic embedded object").AddAttributes(a => a.Object()).Lock();
            Tag("ol", WebBrowsers.All, "an ordered list").AddAttributes(a => a.List()).Lock();
            Tag("optgroup", WebBrowsers.All, "a group of option items").AddAttributes(a => a.OptionGroup()).Lock();
            // option accepts three parents, including datalist, which is registered with Html5()
            // above even though option itself has no marker.
            Tag("option", WebBrowsers.All, "an option in a selection list").ValidIn(new[] { "optgroup", "select", "datalist" }).AddAttributes(a => a.Option()).Lock();
            // output reuses the Input attribute set, the same one given to input, so a change to
            // that set affects both elements.
            Tag("output", WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Opera, "calculated output values").Html5().AddAttributes(a => a.Input()).Lock();
            Tag("p", WebBrowsers.All, "a paragraph").AddAttributes(a => a.Paragraph()).Lock();
            // param may sit in object, audio or video. Two of those three are Html5-marked
            // elements registered elsewhere in this method.
            Tag("param", WebBrowsers.All, "a named property value").ValidIn(new[] { "object", "audio", "video" }).AddAttributes(a => a.Param()).Lock();
            Tag("pre", WebBrowsers.All, "preformatted text").AddAttributes(a => a.Pre()).Lock();
            // progress shares the Scalar attribute set with meter. Both are marked Html5, but
            // their browser flags differ.
            Tag("progress", WebBrowsers.All, "progress of a task of indeterminate length").Html5().AddAttributes(a => a.Scalar()).Lock();
            Tag("q", WebBrowsers.All, "a short inline quotation").AddAttributes(a => a.Citation()).Lock();
            // rp accepts either rt or ruby as its parent, while rt on the next line accepts only
            // ruby.
            Tag("rp", WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Safari | WebBrowsers.Opera, "what to show in browsers that do not support ruby annotations").ValidIn(new[] { "rt", "ruby" }).Html5().Lock();
            Tag("rt", WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Safari | WebBrowsers.Opera, "an explanation or pronunciation of characters").ValidIn("ruby").Html5().Lock();
            Tag("ruby", WebBrowsers.Chrome | WebBrowsers.InternetExplorer | WebBrowsers.Safari | WebBrowsers.Opera, "a ruby annotation").Html5().Lock();
            Tag("s", WebBrowsers.All, "strikethrough text").Lock();
            Tag("samp", WebBrowsers.All, "program output, scripts, etc.").Lock();
            // script is the only element here that calls SetCantSelfClose. The call comes before
            // AddAttributes, and like every setter it precedes Lock().
            Tag("script", WebBrowsers.All, "a script statement").SetCantSelfClose().AddAttributes(a => a.Script()).Lock();
            Tag("section", WebBrowsers.All, "a section of a page").Html5().Lock();
            Tag("select", WebBrowsers.All, "a selection list").AddAttributes(a => a.Select()).Lock();
            Tag("small", WebBrowsers.All, "smaller text").Lock();
            // source and track both take audio or video as parents, matching the parent lists of
            // param apart from object.
            Tag("source", WebBrowsers.All, "a media source for the media elements").ValidIn(new[] { "audio", "video" }).Html5().AddAttributes(a => a.Source()).Lock();
            Tag("span", WebBrowsers.All, "a generic text container").Lock();
            Tag("strike", WebBrowsers.All, "strikethrough text").NotHtml5().Lock();
            Tag("strong", WebBrowsers.All, "strong emphasis").Lock();
            Tag("style", WebBrowsers.All, "style information").AddAttributes(a => a.Style()).Lock();
            Tag("sub", WebBrowsers.All, "a subscripted text").Lock();
            Tag("summary", WebBrowsers.Chrome | WebBrowsers.Safari | WebBrowsers.Opera, "a visible heading for a details element").ValidIn("details").Html5().Lock();
            Tag("sup", WebBrowsers.All, "a superscripted text").Lock();
            Tag("table", WebBrowsers.All, "a data table").AddAttributes(a => a.Table()).Lock();
            // The table sections tbody, tfoot and thead are each limited to table and use
            // Alignment. tr then names all four as allowed parents.
            Tag("tbody", WebBrowsers.All, "a table body").ValidIn("table").AddAttributes(a => a.Alignment()).Lock();
            // td and th both require tr as their parent and share the Cell attribute set.
            Tag("td", WebBrowsers.All, "a table data cell").ValidIn("tr").AddAttributes(a => a.Cell()).Lock();
            Tag("textarea", WebBrowsers.All, "a multi-line text field").AddAttributes(a => a.Area()).Lock();
            Tag("tfoot", WebBrowsers.All, "a table footer").ValidIn("table").AddAttributes(a => a.Alignment()).Lock();
            Tag("th", WebBrowsers.All, "a table header cell").ValidIn("tr").AddAttributes(a => a.Cell()).Lock();
            Tag("thead", WebBrowsers.All, "a table header").ValidIn("table").AddAttributes(a => a.Alignment()).Lock();
            Tag("time", WebBrowsers.All, "a date/time").Html5().AddAttributes(a => a.Time()).Lock();
            Tag("title", WebBrowsers.All, "the document title").ValidIn("head").Lock();
            // tr accepts table directly as well as any of the three table sections.
            Tag("tr", WebBrowsers.All, "the same as TH|TD").ValidIn(new[] { "table", "thead", "tfoot", "tbody" }).AddAttributes(a => a.Alignment()).Lock();
            Tag("track", WebBrowsers.All, "a text track for a media element").ValidIn(new[] { "audio", "video" }).Html5().AddAttributes(a => a.Track()).Lock();
            Tag("tt", WebBrowsers.All, "teletype text").NotHtml5().Lock();
            Tag("u", WebBrowsers.All, "underlined text").Lock();
            Tag("ul", WebBrowsers.All, "an unordered list").AddAttributes(a => a.List()).Lock();
            Tag("var", WebBrowsers.All, "an instance of a variable or program argument").Lock();
            Tag("video", WebBrowsers.All, "an embeddable video file").Html5().AddAttributes(a => a.Video()).Lock();
            // wbr lists four browsers explicitly instead of using WebBrowsers.All, and it has no
            // HTML5 marker.
            Tag("wbr", WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, "a word break opportunity").Lock();
            // math is the only entry with a null description, and it calls SetDontValidate before
            // Html5. Together with noindex it sits after wbr rather than in the alphabetical run
            // above.
            Tag("math", WebBrowsers.All, null).SetDontValidate().Html5().Lock();
            // noindex is the other element that calls SetDontValidate. Like math, it is marked
            // Html5 and supported by all listed browsers.
            Tag("noindex", WebBrowsers.All, "information not relevant to the main site content").SetDontValidate().Html5().Lock();
        }
    }
}
