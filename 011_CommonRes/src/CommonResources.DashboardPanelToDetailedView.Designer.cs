namespace Common.Res {
    using System;
    
    
    public partial class CommonResources {
        
        /// <summary>
        ///   Returns the "Show all" string.
        /// </summary>
        public static string DashboardPanel_Text_ShowAll {
            get {
                return ResourceManager.GetString("DashboardPanel_Text_ShowAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Definition" string.
        /// </summary>
        public static string DataExtractionDefinition_Definition {
            get {
                return ResourceManager.GetString("DataExtractionDefinition_Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Data Extraction: Definition is missing" string.
        /// </summary>
        public static string DataExtractionDefinition_Error_DefinitionMissing {
            get {
                return ResourceManager.GetString("DataExtractionDefinition_Error_DefinitionMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Data Extraction: Definition not valid" string.
        /// </summary>
        public static string DataExtractionDefinition_Error_DefinitionNotValid {
            get {
                return ResourceManager.GetString("DataExtractionDefinition_Error_DefinitionNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Type" string.
        /// </summary>
        public static string DataExtractionDefinition_Type {
            get {
                return ResourceManager.GetString("DataExtractionDefinition_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Regular Expressions" string.
        /// </summary>
        public static string DataExtractionSettingsPanel_Text_ByRegexes {
            get {
                return ResourceManager.GetString("DataExtractionSettingsPanel_Text_ByRegexes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Tags and Attributes" string.
        /// </summary>
        public static string DataExtractionSettingsPanel_Text_ByTagsAttributes {
            get {
                return ResourceManager.GetString("DataExtractionSettingsPanel_Text_ByTagsAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Collect Positions" string.
        /// </summary>
        public static string DataExtractionSettingsPanel_Text_CollectPositions {
            get {
                return ResourceManager.GetString("DataExtractionSettingsPanel_Text_CollectPositions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Other Settings" string.
        /// </summary>
        public static string DataExtractionSettingsPanel_Text_OtherSettings {
            get {
                return ResourceManager.GetString("DataExtractionSettingsPanel_Text_OtherSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Filtering" string.
        /// </summary>
        public static string DataFilter_Text_Filtering {
            get {
                return ResourceManager.GetString("DataFilter_Text_Filtering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "No Filters Defined" string.
        /// </summary>
        public static string DataFilter_Text_NoFiltersDefined {
            get {
                return ResourceManager.GetString("DataFilter_Text_NoFiltersDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "SEO Factors are set by the editor, which allows to specify document-specific or site-specific rules." string.
        /// </summary>
        public static string DataFilterControl_Text_Intro {
            get {
                return ResourceManager.GetString("DataFilterControl_Text_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "All" string.
        /// </summary>
        public static string DataOption_All {
            get {
                return ResourceManager.GetString("DataOption_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Only Errors" string.
        /// </summary>
        public static string DataOption_Errors {
            get {
                return ResourceManager.GetString("DataOption_Errors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Only Filtered" string.
        /// </summary>
        public static string DataOption_Filtered {
            get {
                return ResourceManager.GetString("DataOption_Filtered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Only Success" string.
        /// </summary>
        public static string DataOption_Success {
            get {
                return ResourceManager.GetString("DataOption_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Content Length" string.
        /// </summary>
        public static string DataUrl_ContentLength {
            get {
                return ResourceManager.GetString("DataUrl_ContentLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Data" string.
        /// </summary>
        public static string DataUrl_Data {
            get {
                return ResourceManager.GetString("DataUrl_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Data Encoding" string.
        /// </summary>
        public static string DataUrl_DataEncoding {
            get {
                return ResourceManager.GetString("DataUrl_DataEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Definition" string.
        /// </summary>
        public static string DataUrl_Definition {
            get {
                return ResourceManager.GetString("DataUrl_Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "MediaType" string.
        /// </summary>
        public static string DataUrl_MediaType {
            get {
                return ResourceManager.GetString("DataUrl_MediaType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Use Base64" string.
        /// </summary>
        public static string DataUrlMakerPane_Text_Base64 {
            get {
                return ResourceManager.GetString("DataUrlMakerPane_Text_Base64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Encoding" string.
        /// </summary>
        public static string DataUrlMakerPane_Text_Encoding {
            get {
                return ResourceManager.GetString("DataUrlMakerPane_Text_Encoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Crawls for HTML and XHTML content and reports HTML and XHTML validity, tags and attributes, encoding, page size, headers, keywords, cookies, links (including social links), anchor text, emails, link occurrences, CSS resources, embedded content, images, link checker and more." string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_FullAnalysisDesc {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_FullAnalysisDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "All In One Crawl" string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_FullAnalysisName {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_FullAnalysisName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Crawls for HTML and XHTML content and reports HTML and XHTML validity, tags and attributes, encoding, page size, canonical links, indexability, headers, keywords, cookies, links, anchor text, CSS resources, embedded content, the Open Graph protocol, Twitter Cards, image alt and size attributes and more." string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_FullSeoDesc {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_FullSeoDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "SEO Crawl" string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_FullSeoName {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_FullSeoName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Crawls for HTML and XHTML content and reports HTML and XHTML validity, tags, tag attributes, titles, meta descriptions and page headers." string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_NoAnalysisDesc {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_NoAnalysisDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Crawl Only" string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_NoAnalysisName {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_NoAnalysisName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Filter is not applied" string.
        /// </summary>
        public static string DetailedResultsFilter_Text_FilterNotApplied {
            get {
                return ResourceManager.GetString("DetailedResultsFilter_Text_FilterNotApplied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Keep the scroll bar at the bottom" string.
        /// </summary>
        public static string DetailedResultsPanel_Text_KeepScrollBarAtBottom {
            get {
                return ResourceManager.GetString("DetailedResultsPanel_Text_KeepScrollBarAtBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Browser View" string.
        /// </summary>
        public static string DetailedView_Browser {
            get {
                return ResourceManager.GetString("DetailedView_Browser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Certificate" string.
        /// </summary>
        public static string DetailedView_Certificate {
            get {
                return ResourceManager.GetString("DetailedView_Certificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Checksum" string.
        /// </summary>
        public static string DetailedView_Checksum {
            get {
                return ResourceManager.GetString("DetailedView_Checksum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Content Size" string.
        /// </summary>
        public static string DetailedView_ContentSize {
            get {
                return ResourceManager.GetString("DetailedView_ContentSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Cookies" string.
        /// </summary>
        public static string DetailedView_Cookies {
            get {
                return ResourceManager.GetString("DetailedView_Cookies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Data Extraction" string.
        /// </summary>
        public static string DetailedView_DataExtraction {
            get {
                return ResourceManager.GetString("DetailedView_DataExtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Doctype" string.
        /// </summary>
        public static string DetailedView_Doctype {
            get {
                return ResourceManager.GetString("DetailedView_Doctype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "DOM Tree" string.
        /// </summary>
        public static string DetailedView_Dom {
            get {
                return ResourceManager.GetString("DetailedView_Dom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "DTD" string.
        /// </summary>
        public static string DetailedView_Dtd {
            get {
                return ResourceManager.GetString("DetailedView_Dtd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Email Addresses" string.
        /// </summary>
        public static string DetailedView_Emails {
            get {
                return ResourceManager.GetString("DetailedView_Emails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Embedded Content" string.
        /// </summary>
        public static string DetailedView_EmbeddedContent {
            get {
                return ResourceManager.GetString("DetailedView_EmbeddedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Error Messages" string.
        /// </summary>
        public static string DetailedView_Errors {
            get {
                return ResourceManager.GetString("DetailedView_Errors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Form Attributes" string.
        /// </summary>
        public static string DetailedView_Forms {
            get {
                return ResourceManager.GetString("DetailedView_Forms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Headers" string.
        /// </summary>
        public static string DetailedView_Headers {
            get {
                return ResourceManager.GetString("DetailedView_Headers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Headings" string.
        /// </summary>
        public static string DetailedView_Headings {
            get {
                return ResourceManager.GetString("DetailedView_Headings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Hex View" string.
        /// </summary>
        public static string DetailedView_Hex {
            get {
                return ResourceManager.GetString("DetailedView_Hex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Images and Image Maps" string.
        /// </summary>
        public static string DetailedView_Images {
            get {
                return ResourceManager.GetString("DetailedView_Images", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Internal Backlinks" string.
        /// </summary>
        public static string DetailedView_InternalBacklinks {
            get {
                return ResourceManager.GetString("DetailedView_InternalBacklinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Keywords" string.
        /// </summary>
        public static string DetailedView_Keywords {
            get {
                return ResourceManager.GetString("DetailedView_Keywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Link Occurrences" string.
        /// </summary>
        public static string DetailedView_LinkOccurrences {
            get {
                return ResourceManager.GetString("DetailedView_LinkOccurrences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Links" string.
        /// </summary>
        public static string DetailedView_Links {
            get {
                return ResourceManager.GetString("DetailedView_Links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Links Checker" string.
        /// </summary>
        public static string DetailedView_LinksChecker {
            get {
                return ResourceManager.GetString("DetailedView_LinksChecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the "Loading Time in ms" string.
        /// </summary>
        public static string DetailedView_LoadingTime {
            get {
                return ResourceManager.GetString("DetailedView_LoadingTime", resourceCulture);
            }
        }
    }
}
