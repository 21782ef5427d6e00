namespace Prirodor.Libraries.Web.Html
{
    /// <summary>
    /// The attribute sets of the HTML elements (HTML 4.01 and HTML5), added by the element
    /// definitions of <see cref="HtmlDefinitions"/>.
    /// </summary>
    public static class HtmlAttributeSets
    {
        public static void Href(this HtmlAttributesCollection attributes)
        {
            attributes.Add("href", WebBrowsers.All);
            attributes.Add("hreflang", WebBrowsers.All);
            attributes.Add("rel", WebBrowsers.All);
            attributes.Add("target", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("media", WebBrowsers.All);
            attributes.Add("download", WebBrowsers.All);
            attributes.Add("ping", WebBrowsers.All);
            attributes.Add("referrerpolicy", WebBrowsers.All);
            attributes.Add("alt", WebBrowsers.All);
            attributes.Add("coords", WebBrowsers.All);
            attributes.Add("shape", WebBrowsers.All);
        }

        public static void Audio(this HtmlAttributesCollection attributes)
        {
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("autoplay", WebBrowsers.All);
            attributes.Add("controls", WebBrowsers.All);
            attributes.Add("loop", WebBrowsers.All);
            attributes.Add("muted", WebBrowsers.All);
            attributes.Add("preload", WebBrowsers.All);
            attributes.Add("crossorigin", WebBrowsers.All);
        }

        public static void Simple(this HtmlAttributesCollection attributes)
        {
            attributes.Add("href", WebBrowsers.All);
            attributes.Add("target", WebBrowsers.All);
            attributes.Add("color", WebBrowsers.All);
            attributes.Add("face", WebBrowsers.All);
            attributes.Add("size", WebBrowsers.All);
        }

        public static void Direction(this HtmlAttributesCollection attributes)
        {
            attributes.Add("dir", WebBrowsers.All);
        }

        public static void Citation(this HtmlAttributesCollection attributes)
        {
            attributes.Add("cite", WebBrowsers.All);
        }

        public static void Body(this HtmlAttributesCollection attributes)
        {
            attributes.Add("background", WebBrowsers.All);
            attributes.Add("bgcolor", WebBrowsers.All);
            attributes.Add("text", WebBrowsers.All);
            attributes.Add("link", WebBrowsers.All);
            attributes.Add("vlink", WebBrowsers.All);
            attributes.Add("alink", WebBrowsers.All);
        }

        public static void Button(this HtmlAttributesCollection attributes)
        {
            attributes.Add("autofocus", WebBrowsers.All);
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
            attributes.Add("formaction", WebBrowsers.All);
            attributes.Add("formenctype", WebBrowsers.All);
            attributes.Add("formmethod", WebBrowsers.All);
            attributes.Add("formnovalidate", WebBrowsers.All);
            attributes.Add("formtarget", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("value", WebBrowsers.All);
        }

        public static void Canvas(this HtmlAttributesCollection attributes)
        {
            attributes.Add("width", WebBrowsers.All);
            attributes.Add("height", WebBrowsers.All);
        }

        public static void Alignment(this HtmlAttributesCollection attributes)
        {
            attributes.Add("align", WebBrowsers.All);
            attributes.Add("valign", WebBrowsers.All);
            attributes.Add("char", WebBrowsers.All);
            attributes.Add("charoff", WebBrowsers.All);
        }

        public static void Spanning(this HtmlAttributesCollection attributes)
        {
            attributes.Add("span", WebBrowsers.All);
            attributes.Add("align", WebBrowsers.All);
            attributes.Add("valign", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
        }

        public static void Modification(this HtmlAttributesCollection attributes)
        {
            attributes.Add("cite", WebBrowsers.All);
            attributes.Add("datetime", WebBrowsers.All);
        }

        public static void Details(this HtmlAttributesCollection attributes)
        {
            attributes.Add("open", WebBrowsers.All);
        }

        public static void Dialog(this HtmlAttributesCollection attributes)
        {
            attributes.Add("open", WebBrowsers.All);
        }

        public static void Compact(this HtmlAttributesCollection attributes)
        {
            attributes.Add("compact", WebBrowsers.All);
        }

        public static void External(this HtmlAttributesCollection attributes)
        {
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
            attributes.Add("height", WebBrowsers.All);
        }

        public static void FieldSet(this HtmlAttributesCollection attributes)
        {
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
        }

        public static void Font(this HtmlAttributesCollection attributes)
        {
            attributes.Add("color", WebBrowsers.All);
            attributes.Add("face", WebBrowsers.All);
            attributes.Add("size", WebBrowsers.All);
        }

        public static void Form(this HtmlAttributesCollection attributes)
        {
            attributes.Add("accept", WebBrowsers.All);
            attributes.Add("accept-charset", WebBrowsers.All);
            attributes.Add("action", WebBrowsers.All);
            attributes.Add("autocomplete", WebBrowsers.All);
            attributes.Add("enctype", WebBrowsers.All);
            attributes.Add("method", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("novalidate", WebBrowsers.All);
            attributes.Add("target", WebBrowsers.All);
            attributes.Add("rel", WebBrowsers.All);
        }

        public static void Frame(this HtmlAttributesCollection attributes)
        {
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("srcdoc", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("frameborder", WebBrowsers.All);
            attributes.Add("marginheight", WebBrowsers.All);
            attributes.Add("marginwidth", WebBrowsers.All);
            attributes.Add("noresize", WebBrowsers.All);
            attributes.Add("scrolling", WebBrowsers.All);
            attributes.Add("longdesc", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
            attributes.Add("height", WebBrowsers.All);
            attributes.Add("allow", WebBrowsers.All);
            attributes.Add("allowfullscreen", WebBrowsers.All);
            attributes.Add("sandbox", WebBrowsers.All);
            attributes.Add("loading", WebBrowsers.All);
            attributes.Add("referrerpolicy", WebBrowsers.All);
        }

        public static void Frameset(this HtmlAttributesCollection attributes)
        {
            attributes.Add("cols", WebBrowsers.All);
            attributes.Add("rows", WebBrowsers.All);
        }

        public static void Head(this HtmlAttributesCollection attributes)
        {
            attributes.Add("profile", WebBrowsers.All);
        }

        public static void HorizontalRule(this HtmlAttributesCollection attributes)
        {
            attributes.Add("align", WebBrowsers.All);
            attributes.Add("noshade", WebBrowsers.All);
            attributes.Add("size", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
        }

        public static void Html(this HtmlAttributesCollection attributes)
        {
            attributes.Add("manifest", WebBrowsers.All);
            attributes.Add("version", WebBrowsers.All);
            attributes.Add("xmlns", WebBrowsers.All);
        }

        public static void Image(this HtmlAttributesCollection attributes)
        {
            attributes.Add("alt", WebBrowsers.All);
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("srcset", WebBrowsers.All);
            attributes.Add("sizes", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
            attributes.Add("height", WebBrowsers.All);
            attributes.Add("usemap", WebBrowsers.All);
            attributes.Add("ismap", WebBrowsers.All);
            attributes.Add("crossorigin", WebBrowsers.All);
            attributes.Add("loading", WebBrowsers.All);
            attributes.Add("decoding", WebBrowsers.All);
            attributes.Add("referrerpolicy", WebBrowsers.All);
            attributes.Add("align", WebBrowsers.All);
            attributes.Add("border", WebBrowsers.All);
            attributes.Add("hspace", WebBrowsers.All);
            attributes.Add("vspace", WebBrowsers.All);
            attributes.Add("longdesc", WebBrowsers.All);
        }

        public static void Input(this HtmlAttributesCollection attributes)
        {
            attributes.Add("accept", WebBrowsers.All);
            attributes.Add("alt", WebBrowsers.All);
            attributes.Add("autocomplete", WebBrowsers.All);
            attributes.Add("autofocus", WebBrowsers.All);
            attributes.Add("checked", WebBrowsers.All);
            attributes.Add("dirname", WebBrowsers.All);
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("for", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
            attributes.Add("formaction", WebBrowsers.All);
            attributes.Add("formenctype", WebBrowsers.All);
            attributes.Add("formmethod", WebBrowsers.All);
            attributes.Add("formnovalidate", WebBrowsers.All);
            attributes.Add("formtarget", WebBrowsers.All);
            attributes.Add("height", WebBrowsers.All);
            attributes.Add("list", WebBrowsers.All);
            attributes.Add("max", WebBrowsers.All);
            attributes.Add("maxlength", WebBrowsers.All);
            attributes.Add("min", WebBrowsers.All);
            attributes.Add("minlength", WebBrowsers.All);
            attributes.Add("multiple", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("pattern", WebBrowsers.All);
            attributes.Add("placeholder", WebBrowsers.All);
            attributes.Add("readonly", WebBrowsers.All);
            attributes.Add("required", WebBrowsers.All);
            attributes.Add("size", WebBrowsers.All);
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("step", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("value", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
        }

        public static void Keygen(this HtmlAttributesCollection attributes)
        {
            attributes.Add("autofocus", WebBrowsers.All);
            attributes.Add("challenge", WebBrowsers.All);
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
            attributes.Add("keytype", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
        }

        public static void Label(this HtmlAttributesCollection attributes)
        {
            attributes.Add("for", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
        }

        public static void List(this HtmlAttributesCollection attributes)
        {
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("value", WebBrowsers.All);
            attributes.Add("start", WebBrowsers.All);
            attributes.Add("reversed", WebBrowsers.All);
            attributes.Add("compact", WebBrowsers.All);
        }

        public static void Link(this HtmlAttributesCollection attributes)
        {
            attributes.Add("href", WebBrowsers.All);
            attributes.Add("hreflang", WebBrowsers.All);
            attributes.Add("rel", WebBrowsers.All);
            attributes.Add("media", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("sizes", WebBrowsers.All);
            attributes.Add("crossorigin", WebBrowsers.All);
            attributes.Add("integrity", WebBrowsers.All);
            attributes.Add("as", WebBrowsers.All);
            attributes.Add("referrerpolicy", WebBrowsers.All);
            attributes.Add("charset", WebBrowsers.All);
            attributes.Add("rev", WebBrowsers.All);
            attributes.Add("target", WebBrowsers.All);
        }

        public static void Map(this HtmlAttributesCollection attributes)
        {
            attributes.Add("name", WebBrowsers.All);
        }

        public static void Menu(this HtmlAttributesCollection attributes)
        {
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("label", WebBrowsers.All);
        }

        public static void MenuItem(this HtmlAttributesCollection attributes)
        {
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("label", WebBrowsers.All);
            attributes.Add("icon", WebBrowsers.All);
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("checked", WebBrowsers.All);
            attributes.Add("radiogroup", WebBrowsers.All);
            attributes.Add("default", WebBrowsers.All);
            attributes.Add("command", WebBrowsers.All);
        }

        public static void Copy(this HtmlAttributesCollection attributes)
        {
            attributes.Add("charset", WebBrowsers.All);
            attributes.Add("content", WebBrowsers.All);
            attributes.Add("http-equiv", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("scheme", WebBrowsers.All);
        }

        public static void Scalar(this HtmlAttributesCollection attributes)
        {
            attributes.Add("value", WebBrowsers.All);
            attributes.Add("min", WebBrowsers.All);
            attributes.Add("max", WebBrowsers.All);
            attributes.Add("low", WebBrowsers.All);
            attributes.Add("high", WebBrowsers.All);
            attributes.Add("optimum", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
        }

        public static void Object(this HtmlAttributesCollection attributes)
        {
            attributes.Add("data", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("usemap", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
            attributes.Add("height", WebBrowsers.All);
            attributes.Add("typemustmatch", WebBrowsers.All);
            attributes.Add("classid", WebBrowsers.All);
            attributes.Add("codebase", WebBrowsers.All);
            attributes.Add("codetype", WebBrowsers.All);
            attributes.Add("archive", WebBrowsers.All);
            attributes.Add("declare", WebBrowsers.All);
            attributes.Add("standby", WebBrowsers.All);
            attributes.Add("align", WebBrowsers.All);
            attributes.Add("border", WebBrowsers.All);
            attributes.Add("hspace", WebBrowsers.All);
            attributes.Add("vspace", WebBrowsers.All);
        }

        public static void OptionGroup(this HtmlAttributesCollection attributes)
        {
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("label", WebBrowsers.All);
        }

        public static void Option(this HtmlAttributesCollection attributes)
        {
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("label", WebBrowsers.All);
            attributes.Add("selected", WebBrowsers.All);
            attributes.Add("value", WebBrowsers.All);
        }

        public static void Paragraph(this HtmlAttributesCollection attributes)
        {
            attributes.Add("align", WebBrowsers.All);
        }

        public static void Param(this HtmlAttributesCollection attributes)
        {
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("value", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("valuetype", WebBrowsers.All);
        }

        public static void Pre(this HtmlAttributesCollection attributes)
        {
            attributes.Add("width", WebBrowsers.All);
        }

        public static void Script(this HtmlAttributesCollection attributes)
        {
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("async", WebBrowsers.All);
            attributes.Add("defer", WebBrowsers.All);
            attributes.Add("crossorigin", WebBrowsers.All);
            attributes.Add("integrity", WebBrowsers.All);
            attributes.Add("nomodule", WebBrowsers.All);
            attributes.Add("charset", WebBrowsers.All);
            attributes.Add("language", WebBrowsers.All);
            attributes.Add("referrerpolicy", WebBrowsers.All);
        }

        public static void Select(this HtmlAttributesCollection attributes)
        {
            attributes.Add("autofocus", WebBrowsers.All);
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
            attributes.Add("multiple", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("required", WebBrowsers.All);
            attributes.Add("size", WebBrowsers.All);
        }

        public static void Source(this HtmlAttributesCollection attributes)
        {
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("srcset", WebBrowsers.All);
            attributes.Add("sizes", WebBrowsers.All);
            attributes.Add("media", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
        }

        public static void Style(this HtmlAttributesCollection attributes)
        {
            attributes.Add("media", WebBrowsers.All);
            attributes.Add("type", WebBrowsers.All);
            attributes.Add("scoped", WebBrowsers.All);
        }

        public static void Table(this HtmlAttributesCollection attributes)
        {
            attributes.Add("align", WebBrowsers.All);
            attributes.Add("bgcolor", WebBrowsers.All);
            attributes.Add("border", WebBrowsers.All);
            attributes.Add("cellpadding", WebBrowsers.All);
            attributes.Add("cellspacing", WebBrowsers.All);
            attributes.Add("frame", WebBrowsers.All);
            attributes.Add("rules", WebBrowsers.All);
            attributes.Add("summary", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
        }

        public static void Cell(this HtmlAttributesCollection attributes)
        {
            attributes.Add("abbr", WebBrowsers.All);
            attributes.Add("align", WebBrowsers.All);
            attributes.Add("axis", WebBrowsers.All);
            attributes.Add("bgcolor", WebBrowsers.All);
            attributes.Add("char", WebBrowsers.All);
            attributes.Add("charoff", WebBrowsers.All);
            attributes.Add("colspan", WebBrowsers.All);
            attributes.Add("headers", WebBrowsers.All);
            attributes.Add("height", WebBrowsers.All);
            attributes.Add("nowrap", WebBrowsers.All);
            attributes.Add("rowspan", WebBrowsers.All);
            attributes.Add("scope", WebBrowsers.All);
            attributes.Add("valign", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
        }

        public static void Area(this HtmlAttributesCollection attributes)
        {
            attributes.Add("autofocus", WebBrowsers.All);
            attributes.Add("cols", WebBrowsers.All);
            attributes.Add("dirname", WebBrowsers.All);
            attributes.Add("disabled", WebBrowsers.All);
            attributes.Add("form", WebBrowsers.All);
            attributes.Add("maxlength", WebBrowsers.All);
            attributes.Add("minlength", WebBrowsers.All);
            attributes.Add("name", WebBrowsers.All);
            attributes.Add("placeholder", WebBrowsers.All);
            attributes.Add("readonly", WebBrowsers.All);
            attributes.Add("required", WebBrowsers.All);
            attributes.Add("rows", WebBrowsers.All);
            attributes.Add("wrap", WebBrowsers.All);
        }

        public static void Time(this HtmlAttributesCollection attributes)
        {
            attributes.Add("datetime", WebBrowsers.All);
        }

        public static void Track(this HtmlAttributesCollection attributes)
        {
            attributes.Add("default", WebBrowsers.All);
            attributes.Add("kind", WebBrowsers.All);
            attributes.Add("label", WebBrowsers.All);
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("srclang", WebBrowsers.All);
        }

        public static void Video(this HtmlAttributesCollection attributes)
        {
            attributes.Add("src", WebBrowsers.All);
            attributes.Add("autoplay", WebBrowsers.All);
            attributes.Add("controls", WebBrowsers.All);
            attributes.Add("loop", WebBrowsers.All);
            attributes.Add("muted", WebBrowsers.All);
            attributes.Add("preload", WebBrowsers.All);
            attributes.Add("poster", WebBrowsers.All);
            attributes.Add("width", WebBrowsers.All);
            attributes.Add("height", WebBrowsers.All);
            attributes.Add("crossorigin", WebBrowsers.All);
            attributes.Add("playsinline", WebBrowsers.All);
        }

        public static void Body(this HtmlEventsCollection events)
        {
            events.Add("onafterprint", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onbeforeprint", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onbeforeunload", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onhashchange", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onload", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onmessage", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onoffline", HtmlEventType.Window, WebBrowsers.All);
            events.Add("ononline", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onpagehide", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onpageshow", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onpopstate", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onresize", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onstorage", HtmlEventType.Window, WebBrowsers.All);
            events.Add("onunload", HtmlEventType.Window, WebBrowsers.All);
        }
    }
}
