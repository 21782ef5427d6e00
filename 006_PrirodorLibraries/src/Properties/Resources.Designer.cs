// The texts of this part (names, header names, patterns and messages). The product's own
// table is not in the repository; each entry holds the plain text its name gives.
namespace Prirodor.Libraries.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Prirodor.Libraries.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Accept => ResourceManager.GetString("Accept", Culture);

        internal static string Action => ResourceManager.GetString("Action", Culture);

        internal static string ArgumentCannotBeNullOrWhiteSpaceStringFormat => ResourceManager.GetString("ArgumentCannotBeNullOrWhiteSpaceStringFormat", Culture);

        internal static string Autofocus => ResourceManager.GetString("Autofocus", Culture);

        internal static string Autoplay => ResourceManager.GetString("Autoplay", Culture);

        internal static string CertificateExtension_AuthorityId => ResourceManager.GetString("CertificateExtension_AuthorityId", Culture);

        internal static string CertificateExtension_SubjectIdentifier => ResourceManager.GetString("CertificateExtension_SubjectIdentifier", Culture);

        internal static string Challenge => ResourceManager.GetString("Challenge", Culture);

        internal static string Cite => ResourceManager.GetString("Cite", Culture);

        internal static string Codebase => ResourceManager.GetString("Codebase", Culture);

        internal static string Codetype => ResourceManager.GetString("Codetype", Culture);

        internal static string Color => ResourceManager.GetString("Color", Culture);

        internal static string Compact => ResourceManager.GetString("Compact", Culture);

        internal static string Connection => ResourceManager.GetString("Connection", Culture);

        internal static string Content => ResourceManager.GetString("Content", Culture);

        internal static string Contenteditable => ResourceManager.GetString("Contenteditable", Culture);

        internal static string Contextmenu => ResourceManager.GetString("Contextmenu", Culture);

        internal static string Coords => ResourceManager.GetString("Coords", Culture);

        internal static string Data => ResourceManager.GetString("Data", Culture);

        internal static string Datagridcolumns => ResourceManager.GetString("Datagridcolumns", Culture);

        internal static string Declare => ResourceManager.GetString("Declare", Culture);

        internal static string Direction => ResourceManager.GetString("Direction", Culture);

        internal static string Direction_attribute => ResourceManager.GetString("Direction_attribute", Culture);

        internal static string Dirname => ResourceManager.GetString("Dirname", Culture);

        internal static string Dot => ResourceManager.GetString("Dot", Culture);

        internal static string Download => ResourceManager.GetString("Download", Culture);

        internal static string Enctype => ResourceManager.GetString("Enctype", Culture);

        internal static string Enterkeyhint => ResourceManager.GetString("Enterkeyhint", Culture);

        internal static string ExceptionReport => ResourceManager.GetString("ExceptionReport", Culture);

        internal static string ExceptionSettings => ResourceManager.GetString("ExceptionSettings", Culture);

        internal static string Expect => ResourceManager.GetString("Expect", Culture);

        internal static string Face => ResourceManager.GetString("Face", Culture);

        internal static string For => ResourceManager.GetString("For", Culture);

        internal static string Format => ResourceManager.GetString("Format", Culture);

        internal static string FormatThe0ParameterCannotBeUsedWith1 => ResourceManager.GetString("FormatThe0ParameterCannotBeUsedWith1", Culture);

        internal static string Formenctype => ResourceManager.GetString("Formenctype", Culture);

        internal static string Formname => ResourceManager.GetString("Formname", Culture);

        internal static string Formnovalidate => ResourceManager.GetString("Formnovalidate", Culture);

        internal static string Formnovalidate_attribute => ResourceManager.GetString("Formnovalidate_attribute", Culture);

        internal static string Frame => ResourceManager.GetString("Frame", Culture);

        internal static string Guid_Empty => ResourceManager.GetString("Guid_Empty", Culture);

        internal static string Headers => ResourceManager.GetString("Headers", Culture);

        internal static string Height => ResourceManager.GetString("Height", Culture);

        internal static string Hidden => ResourceManager.GetString("Hidden", Culture);

        internal static string High => ResourceManager.GetString("High", Culture);

        internal static string Host => ResourceManager.GetString("Host", Culture);

        internal static string Href => ResourceManager.GetString("Href", Culture);

        internal static string Hreflang => ResourceManager.GetString("Hreflang", Culture);

        internal static string Hspace => ResourceManager.GetString("Hspace", Culture);

        internal static string Http_equiv => ResourceManager.GetString("Http_equiv", Culture);

        internal static string Http_handle_option => ResourceManager.GetString("Http_handle_option", Culture);

        internal static string Icon => ResourceManager.GetString("Icon", Culture);

        internal static string Id => ResourceManager.GetString("Id", Culture);

        internal static string Integrity => ResourceManager.GetString("Integrity", Culture);

        internal static string Is => ResourceManager.GetString("Is", Culture);

        internal static string Ismap => ResourceManager.GetString("Ismap", Culture);

        internal static string Item => ResourceManager.GetString("Item", Culture);

        internal static string L_ContentBytes => ResourceManager.GetString("L_ContentBytes", Culture);

        internal static string L_DetectedContentType => ResourceManager.GetString("L_DetectedContentType", Culture);

        internal static string L_DetermineContentNotValid => ResourceManager.GetString("L_DetermineContentNotValid", Culture);

        internal static string L_DetermineContentType => ResourceManager.GetString("L_DetermineContentType", Culture);

        internal static string L_Extension => ResourceManager.GetString("L_Extension", Culture);

        internal static string L_MimeTypes => ResourceManager.GetString("L_MimeTypes", Culture);

        internal static string L_Page => ResourceManager.GetString("L_Page", Culture);

        internal static string L_PageError => ResourceManager.GetString("L_PageError", Culture);

        internal static string Label => ResourceManager.GetString("Label", Culture);

        internal static string Lang => ResourceManager.GetString("Lang", Culture);

        internal static string Lang_attribute => ResourceManager.GetString("Lang_attribute", Culture);

        internal static string Language => ResourceManager.GetString("Language", Culture);

        internal static string List => ResourceManager.GetString("List", Culture);

        internal static string Low => ResourceManager.GetString("Low", Culture);

        internal static string Manifest => ResourceManager.GetString("Manifest", Culture);

        internal static string Marginheight => ResourceManager.GetString("Marginheight", Culture);

        internal static string Marginwidth => ResourceManager.GetString("Marginwidth", Culture);

        internal static string Max => ResourceManager.GetString("Max", Culture);

        internal static string Maxlength => ResourceManager.GetString("Maxlength", Culture);

        internal static string Media => ResourceManager.GetString("Media", Culture);

        internal static string Method => ResourceManager.GetString("Method", Culture);

        internal static string Min => ResourceManager.GetString("Min", Culture);

        internal static string Multiple => ResourceManager.GetString("Multiple", Culture);

        internal static string Name => ResourceManager.GetString("Name", Culture);

        internal static string Name_ContentLength => ResourceManager.GetString("Name_ContentLength", Culture);

        internal static string Name_ContentType => ResourceManager.GetString("Name_ContentType", Culture);

        internal static string Name_XRobotsTag => ResourceManager.GetString("Name_XRobotsTag", Culture);

        internal static string Nohref => ResourceManager.GetString("Nohref", Culture);

        internal static string Nomodule => ResourceManager.GetString("Nomodule", Culture);

        internal static string None => ResourceManager.GetString("None", Culture);

        internal static string NotSupportedContentTypeFormat => ResourceManager.GetString("NotSupportedContentTypeFormat", Culture);

        internal static string One_off_requests => ResourceManager.GetString("One_off_requests", Culture);

        internal static string Onitemchange => ResourceManager.GetString("Onitemchange", Culture);

        internal static string Open => ResourceManager.GetString("Open", Culture);

        internal static string Page => ResourceManager.GetString("Page", Culture);

        internal static string Pattern_StylePosition => ResourceManager.GetString("Pattern_StylePosition", Culture);

        internal static string Pqg => ResourceManager.GetString("Pqg", Culture);

        internal static string Prompt => ResourceManager.GetString("Prompt", Culture);

        internal static string Rate => ResourceManager.GetString("Rate", Culture);

        internal static string Readonly => ResourceManager.GetString("Readonly", Culture);

        internal static string Referrerpolicy => ResourceManager.GetString("Referrerpolicy", Culture);

        internal static string Reflection_Table => ResourceManager.GetString("Reflection_Table", Culture);

        internal static string RegEx_Comma => ResourceManager.GetString("RegEx_Comma", Culture);

        internal static string RegEx_NegativeLookAhead => ResourceManager.GetString("RegEx_NegativeLookAhead", Culture);

        internal static string RegEx_NegativeLookBehind => ResourceManager.GetString("RegEx_NegativeLookBehind", Culture);

        internal static string RegEx_Or => ResourceManager.GetString("RegEx_Or", Culture);

        internal static string RegEx_Text => ResourceManager.GetString("RegEx_Text", Culture);

        internal static string RegEx_UrlProtocols => ResourceManager.GetString("RegEx_UrlProtocols", Culture);

        internal static string RegEx_VariablesPattern => ResourceManager.GetString("RegEx_VariablesPattern", Culture);

        internal static string Reg_dir => ResourceManager.GetString("Reg_dir", Culture);

        internal static string Reg_img_src_url => ResourceManager.GetString("Reg_img_src_url", Culture);

        internal static string Reg_lang => ResourceManager.GetString("Reg_lang", Culture);

        internal static string Reg_language => ResourceManager.GetString("Reg_language", Culture);

        internal static string Rel => ResourceManager.GetString("Rel", Culture);

        internal static string Require => ResourceManager.GetString("Require", Culture);

        internal static string Reversed => ResourceManager.GetString("Reversed", Culture);

        internal static string RobotContent_NoOdp => ResourceManager.GetString("RobotContent_NoOdp", Culture);

        internal static string RobotContent_NoYdir => ResourceManager.GetString("RobotContent_NoYdir", Culture);

        internal static string Role => ResourceManager.GetString("Role", Culture);

        internal static string Rules => ResourceManager.GetString("Rules", Culture);

        internal static string Section => ResourceManager.GetString("Section", Culture);

        internal static string Selected => ResourceManager.GetString("Selected", Culture);

        internal static string Shape => ResourceManager.GetString("Shape", Culture);

        internal static string Size => ResourceManager.GetString("Size", Culture);

        internal static string Sizes => ResourceManager.GetString("Sizes", Culture);

        internal static string Slashes => ResourceManager.GetString("Slashes", Culture);

        internal static string Slot => ResourceManager.GetString("Slot", Culture);

        internal static string Sortable => ResourceManager.GetString("Sortable", Culture);

        internal static string Spellcheck => ResourceManager.GetString("Spellcheck", Culture);

        internal static string Src => ResourceManager.GetString("Src", Culture);

        internal static string Start => ResourceManager.GetString("Start", Culture);

        internal static string Step => ResourceManager.GetString("Step", Culture);

        internal static string Style => ResourceManager.GetString("Style", Culture);

        internal static string Suggestion => ResourceManager.GetString("Suggestion", Culture);

        internal static string Text_CommaSpace => ResourceManager.GetString("Text_CommaSpace", Culture);

        internal static string Text_Dns => ResourceManager.GetString("Text_Dns", Culture);

        internal static string Text_Http => ResourceManager.GetString("Text_Http", Culture);

        internal static string Text_Https => ResourceManager.GetString("Text_Https", Culture);

        internal static string Text_Question => ResourceManager.GetString("Text_Question", Culture);

        internal static string Text_Slash => ResourceManager.GetString("Text_Slash", Culture);

        internal static string Text_Www => ResourceManager.GetString("Text_Www", Culture);

        internal static string Title => ResourceManager.GetString("Title", Culture);

        internal static string Transfer_Encoding => ResourceManager.GetString("Transfer_Encoding", Culture);

        internal static string Type => ResourceManager.GetString("Type", Culture);

        internal static string Typemustmatch => ResourceManager.GetString("Typemustmatch", Culture);

        internal static string Unchecked => ResourceManager.GetString("Unchecked", Culture);

        internal static string Unknown => ResourceManager.GetString("Unknown", Culture);

        internal static string Unspecified => ResourceManager.GetString("Unspecified", Culture);

        internal static string User_Agent => ResourceManager.GetString("User_Agent", Culture);

        internal static string Visible => ResourceManager.GetString("Visible", Culture);

        internal static string Width => ResourceManager.GetString("Width", Culture);

        internal static string Width_attribute => ResourceManager.GetString("Width_attribute", Culture);

        internal static string X509NullReference => ResourceManager.GetString("X509NullReference", Culture);

        internal static string DnsRecordToString => ResourceManager.GetString("DnsRecordToString", Culture);

        internal static string Technical_HtmlAttributeVariableNameRegex => ResourceManager.GetString("Technical_HtmlAttributeVariableNameRegex", Culture);
    }
}
