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
                return ResourceManager.GetString("PageCookie_Port", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure.
        /// </summary>
        public static string PageCookie_Secure {
            get {
                return ResourceManager.GetString("PageCookie_Secure", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timestamp.
        /// </summary>
        public static string PageCookie_Timestamp {
            get {
                return ResourceManager.GetString("PageCookie_Timestamp", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string PageCookie_Value {
            get {
                return ResourceManager.GetString("PageCookie_Value", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string PageCookie_Version {
            get {
                return ResourceManager.GetString("PageCookie_Version", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content.
        /// </summary>
        public static string PageDataExtraction_Content {
            get {
                return ResourceManager.GetString("PageDataExtraction_Content", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Preview.
        /// </summary>
        public static string PageDataExtraction_ContentPreview {
            get {
                return ResourceManager.GetString("PageDataExtraction_ContentPreview", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Type.
        /// </summary>
        public static string PageDataExtraction_ContentType {
            get {
                return ResourceManager.GetString("PageDataExtraction_ContentType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Definition.
        /// </summary>
        public static string PageDataExtraction_Definition {
            get {
                return ResourceManager.GetString("PageDataExtraction_Definition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageDataExtraction_SourcePosition {
            get {
                return ResourceManager.GetString("PageDataExtraction_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At Same Domain.
        /// </summary>
        public static string PageEmail_AtSameDomain {
            get {
                return ResourceManager.GetString("PageEmail_AtSameDomain", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain.
        /// </summary>
        public static string PageEmail_DomainName {
            get {
                return ResourceManager.GetString("PageEmail_DomainName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string PageEmail_Email {
            get {
                return ResourceManager.GetString("PageEmail_Email", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted.
        /// </summary>
        public static string PageEmail_Encrypted {
            get {
                return ResourceManager.GetString("PageEmail_Encrypted", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Email.
        /// </summary>
        public static string PageEmail_ExportEmail {
            get {
                return ResourceManager.GetString("PageEmail_ExportEmail", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageEmail_SourcePosition {
            get {
                return ResourceManager.GetString("PageEmail_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string PageEmbeddedContent_Height {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Height", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links.
        /// </summary>
        public static string PageEmbeddedContent_Links {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Links", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mime Type.
        /// </summary>
        public static string PageEmbeddedContent_MimeType {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_MimeType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageEmbeddedContent_SourcePosition {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string PageEmbeddedContent_Tag {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Tag", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Url.
        /// </summary>
        public static string PageEmbeddedContent_Url {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string PageEmbeddedContent_Width {
            get {
                return ResourceManager.GetString("PageEmbeddedContent_Width", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action.
        /// </summary>
        public static string PageForm_Action {
            get {
                return ResourceManager.GetString("PageForm_Action", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encoding Type.
        /// </summary>
        public static string PageForm_Enctype {
            get {
                return ResourceManager.GetString("PageForm_Enctype", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link.
        /// </summary>
        public static string PageForm_Link {
            get {
                return ResourceManager.GetString("PageForm_Link", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string PageForm_Method {
            get {
                return ResourceManager.GetString("PageForm_Method", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PageForm_Name {
            get {
                return ResourceManager.GetString("PageForm_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageForm_SourcePosition {
            get {
                return ResourceManager.GetString("PageForm_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target.
        /// </summary>
        public static string PageForm_Target {
            get {
                return ResourceManager.GetString("PageForm_Target", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key.
        /// </summary>
        public static string PageHeader_Key {
            get {
                return ResourceManager.GetString("PageHeader_Key", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string PageHeader_Value {
            get {
                return ResourceManager.GetString("PageHeader_Value", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading Level.
        /// </summary>
        public static string PageHeading_HeadingLevel {
            get {
                return ResourceManager.GetString("PageHeading_HeadingLevel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Position.
        /// </summary>
        public static string PageHeading_SourcePosition {
            get {
                return ResourceManager.GetString("PageHeading_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string PageHeading_Text {
            get {
                return ResourceManager.GetString("PageHeading_Text", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dtd.
        /// </summary>
        public static string PageHtml_Dtd {
            get {
                return ResourceManager.GetString("PageHtml_Dtd", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DTD Validation Error.
        /// </summary>
        public static string PageHtml_DtdValidationError {
            get {
                return ResourceManager.GetString("PageHtml_DtdValidationError", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Embedded Content.
        /// </summary>
        public static string PageHtml_EmbeddedContent {
            get {
                return ResourceManager.GetString("PageHtml_EmbeddedContent", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forms.
        /// </summary>
        public static string PageHtml_Forms {
            get {
                return ResourceManager.GetString("PageHtml_Forms", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meta Tags.
        /// </summary>
        public static string PageHtml_MetaTags {
            get {
                return ResourceManager.GetString("PageHtml_MetaTags", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource Links.
        /// </summary>
        public static string PageHtml_ResourceLinks {
            get {
                return ResourceManager.GetString("PageHtml_ResourceLinks", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scripts.
        /// </summary>
        public static string PageHtml_Scripts {
            get {
                return ResourceManager.GetString("PageHtml_Scripts", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Styles.
        /// </summary>
        public static string PageHtml_Styles {
            get {
                return ResourceManager.GetString("PageHtml_Styles", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certificate.
        /// </summary>
        public static string PageHttp_Certificate {
            get {
                return ResourceManager.GetString("PageHttp_Certificate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Character Set.
        /// </summary>
        public static string PageHttp_CharacterSet {
            get {
                return ResourceManager.GetString("PageHttp_CharacterSet", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cookies.
        /// </summary>
        public static string PageHttp_Cookies {
            get {
                return ResourceManager.GetString("PageHttp_Cookies", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTP Headers.
        /// </summary>
        public static string PageHttp_Headers {
            get {
                return ResourceManager.GetString("PageHttp_Headers", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Modified.
        /// </summary>
        public static string PageHttp_LastModified {
            get {
                return ResourceManager.GetString("PageHttp_LastModified", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTP Method.
        /// </summary>
        public static string PageHttp_Method {
            get {
                return ResourceManager.GetString("PageHttp_Method", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protocol Version.
        /// </summary>
        public static string PageHttp_ProtocolVersion {
            get {
                return ResourceManager.GetString("PageHttp_ProtocolVersion", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Request Url.
        /// </summary>
        public static string PageHttp_RequestUrl {
            get {
                return ResourceManager.GetString("PageHttp_RequestUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Response Url.
        /// </summary>
        public static string PageHttp_ResponseUrl {
            get {
                return ResourceManager.GetString("PageHttp_ResponseUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server.
        /// </summary>
        public static string PageHttp_Server {
            get {
                return ResourceManager.GetString("PageHttp_Server", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate Text.
        /// </summary>
        public static string PageImage_AlternateText {
            get {
                return ResourceManager.GetString("PageImage_AlternateText", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}
