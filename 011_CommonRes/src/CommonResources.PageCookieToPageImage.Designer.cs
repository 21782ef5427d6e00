namespace Common.Res {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CommonResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Port.
        /// </summary>
        public static string PageCookie_Port {
            get {
                return ResourceManager.GetString("PageCookie_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure.
        /// </summary>
        public static string PageCookie_Secure {
            get {
                return ResourceManager.GetString("PageCookie_Secure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timestamp.
        /// </summary>
        public static string PageCookie_Timestamp {
            get {
                return ResourceManager.GetString("PageCookie_Timestamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string PageCookie_Value {
            get {
                return ResourceManager.GetString("PageCookie_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string PageCookie_Version {
            get {
                return ResourceManager.GetString("PageCookie_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content.
        /// </summary>
        public static string PageDataExtraction_Content {
            get {
                return ResourceManager.GetString("PageDataExtraction_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Preview.
        /// </summary>
        public static string PageDataExtraction_ContentPreview {
            get {
                return ResourceManager.GetString("PageDataExtraction_ContentPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Type.
        /// </summary>
        public static string PageDataExtraction_ContentType {
            get {
                return ResourceManager.GetString("PageDataExtraction_ContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Definition.
        /// </summary>
        public static string PageDataExtraction_Definition {
            get {
                return ResourceManager.GetString("PageDataExtraction_Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageDataExtraction_SourcePosition {
            get {
                return ResourceManager.GetString("PageDataExtraction_SourcePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At Same Domain.
        /// </summary>
        public static string PageEmail_AtSameDomain {
            get {
                return ResourceManager.GetString("PageEmail_AtSameDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain.
        /// </summary>
        public static string PageEmail_DomainName {
            get {
                return ResourceManager.GetString("PageEmail_DomainName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string PageEmail_Email {
            get {
                return ResourceManager.GetString("PageEmail_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted.
        /// </summary>
        public static string PageEmail_Encrypted {
            get {
                return ResourceManager.GetString("PageEmail_Encrypted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Email.
        /// </summary>
        public static string PageEmail_ExportEmail {
            get {
                return ResourceManager.GetString("PageEmail_ExportEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageEmail_SourcePosition {
            get {
                return ResourceManager.GetString("PageEmail_SourcePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string PageEmbeddedContent_Height {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links.
        /// </summary>
        public static string PageEmbeddedContent_Links {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mime Type.
        /// </summary>
        public static string PageEmbeddedContent_MimeType {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_MimeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageEmbeddedContent_SourcePosition {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_SourcePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string PageEmbeddedContent_Tag {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Url.
        /// </summary>
        public static string PageEmbeddedContent_Url {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string PageEmbeddedContent_Width {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action.
        /// </summary>
        public static string PageForm_Action {
            get {
                return ResourceManager.GetString("PageForm_Action", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encoding Type.
        /// </summary>
        public static string PageForm_Enctype {
            get {
                return ResourceManager.GetString("PageForm_Enctype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link.
        /// </summary>
        public static string PageForm_Link {
            get {
                return ResourceManager.GetString("PageForm_Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string PageForm_Method {
            get {
                return ResourceManager.GetString("PageForm_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PageForm_Name {
            get {
                return ResourceManager.GetString("PageForm_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageForm_SourcePosition {
            get {
                return ResourceManager.GetString("PageForm_SourcePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target.
        /// </summary>
        public static string PageForm_Target {
            get {
                return ResourceManager.GetString("PageForm_Target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key.
        /// </summary>
        public static string PageHeader_Key {
            get {
                return ResourceManager.GetString("PageHeader_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string PageHeader_Value {
            get {
                return ResourceManager.GetString("PageHeader_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading Level.
        /// </summary>
        public static string PageHeading_HeadingLevel {
            get {
                return ResourceManager.GetString("PageHeading_HeadingLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageHeading_SourcePosition {
            get {
                return ResourceManager.GetString("PageHeading_SourcePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string PageHeading_Text {
            get {
                return ResourceManager.GetString("PageHeading_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dtd.
        /// </summary>
        public static string PageHtml_Dtd {
            get {
                return ResourceManager.GetString("PageHtml_Dtd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DTD Validation Error.
        /// </summary>
        public static string PageHtml_DtdValidationError {
            get {
                return ResourceManager.GetString("PageHtml_DtdValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Embedded Content.
        /// </summary>
        public static string PageHtml_EmbeddedContent {
            get {
                return ResourceManager.GetString("PageHtml_EmbeddedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forms.
        /// </summary>
        public static string PageHtml_Forms {
            get {
                return ResourceManager.GetString("PageHtml_Forms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meta Tags.
        /// </summary>
        public static string PageHtml_MetaTags {
            get {
                return ResourceManager.GetString("PageHtml_MetaTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource Links.
        /// </summary>
        public static string PageHtml_ResourceLinks {
            get {
                return ResourceManager.GetString("PageHtml_ResourceLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scripts.
        /// </summary>
        public static string PageHtml_Scripts {
            get {
                return ResourceManager.GetString("PageHtml_Scripts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Styles.
        /// </summary>
        public static string PageHtml_Styles {
            get {
                return ResourceManager.GetString("PageHtml_Styles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certificate.
        /// </summary>
        public static string PageHttp_Certificate {
            get {
                return ResourceManager.GetString("PageHttp_Certificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Character Set.
        /// </summary>
        public static string PageHttp_CharacterSet {
            get {
                return ResourceManager.GetString("PageHttp_CharacterSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cookies.
        /// </summary>
        public static string PageHttp_Cookies {
            get {
                return ResourceManager.GetString("PageHttp_Cookies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTP Headers.
        /// </summary>
        public static string PageHttp_Headers {
            get {
                return ResourceManager.GetString("PageHttp_Headers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Modified.
        /// </summary>
        public static string PageHttp_LastModified {
            get {
                return ResourceManager.GetString("PageHttp_LastModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTP Method.
        /// </summary>
        public static string PageHttp_Method {
            get {
                return ResourceManager.GetString("PageHttp_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protocol Version.
        /// </summary>
        public static string PageHttp_ProtocolVersion {
            get {
                return ResourceManager.GetString("PageHttp_ProtocolVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Request Url.
        /// </summary>
        public static string PageHttp_RequestUrl {
            get {
                return ResourceManager.GetString("PageHttp_RequestUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Response Url.
        /// </summary>
        public static string PageHttp_ResponseUrl {
            get {
                return ResourceManager.GetString("PageHttp_ResponseUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server.
        /// </summary>
        public static string PageHttp_Server {
            get {
                return ResourceManager.GetString("PageHttp_Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate Text.
        /// </summary>
        public static string PageImage_AlternateText {
            get {
                return ResourceManager.GetString("PageImage_AlternateText", resourceCulture);
            }
        }
    }
}
