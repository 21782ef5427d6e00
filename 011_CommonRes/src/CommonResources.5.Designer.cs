namespace Common.Res {
    using System;
    
    
    public partial class CommonResources {
        
        /// <summary>
        ///   Returns the "Show all" string.
        /// </summary>
        public static string DashboardPanel_Text_ShowAll {
            get {
                return ResourceManager.GetString("DashboardPanel_Text_ShowAll", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Definition" string.
        /// </summary>
        public static string DataExtractionDefinition_Definition {
            get {
                return ResourceManager.GetString("DataExtractionDefinition_Definition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Data Extraction: Definition is missing" string.
        /// </summary>
        public static string DataExtractionDefinition_Error_DefinitionMissing {
            get {
                return ResourceManager.GetString("DataExtractionDefinition_Error_DefinitionMissing", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Data Extraction: Definition not valid" string.
        /// </summary>
        public static string DataExtractionDefinition_Error_DefinitionNotValid {
            get {
                return ResourceManager.GetString("DataExtractionDefinition_Error_DefinitionNotValid", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Type" string.
        /// </summary>
        public static string DataExtractionDefinition_Type {
            get {
                return ResourceManager.GetString("DataExtractionDefinition_Type", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Regular Expressions" string.
        /// </summary>
        public static string DataExtractionSettingsPanel_Text_ByRegexes {
            get {
                return ResourceManager.GetString("DataExtractionSettingsPanel_Text_ByRegexes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Tags and Attributes" string.
        /// </summary>
        public static string DataExtractionSettingsPanel_Text_ByTagsAttributes {
            get {
                return ResourceManager.GetString("DataExtractionSettingsPanel_Text_ByTagsAttributes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Collect Positions" string.
        /// </summary>
        public static string DataExtractionSettingsPanel_Text_CollectPositions {
            get {
                return ResourceManager.GetString("DataExtractionSettingsPanel_Text_CollectPositions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Other Settings" string.
        /// </summary>
        public static string DataExtractionSettingsPanel_Text_OtherSettings {
            get {
                return ResourceManager.GetString("DataExtractionSettingsPanel_Text_OtherSettings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Filtering" string.
        /// </summary>
        public static string DataFilter_Text_Filtering {
            get {
                return ResourceManager.GetString("DataFilter_Text_Filtering", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "No Filters Defined" string.
        /// </summary>
        public static string DataFilter_Text_NoFiltersDefined {
            get {
                return ResourceManager.GetString("DataFilter_Text_NoFiltersDefined", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "SEO Factors are set by the editor, which allows to specify document-specific or site-specific rules." string.
        /// </summary>
        public static string DataFilterControl_Text_Intro {
            get {
                return ResourceManager.GetString("DataFilterControl_Text_Intro", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "All" string.
        /// </summary>
        public static string DataOption_All {
            get {
                return ResourceManager.GetString("DataOption_All", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Only Errors" string.
        /// </summary>
        public static string DataOption_Errors {
            get {
                return ResourceManager.GetString("DataOption_Errors", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Only Filtered" string.
        /// </summary>
        public static string DataOption_Filtered {
            get {
                return ResourceManager.GetString("DataOption_Filtered", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Only Success" string.
        /// </summary>
        public static string DataOption_Success {
            get {
                return ResourceManager.GetString("DataOption_Success", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Content Length" string.
        /// </summary>
        public static string DataUrl_ContentLength {
            get {
                return ResourceManager.GetString("DataUrl_ContentLength", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Data" string.
        /// </summary>
        public static string DataUrl_Data {
            get {
                return ResourceManager.GetString("DataUrl_Data", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Data Encoding" string.
        /// </summary>
        public static string DataUrl_DataEncoding {
            get {
                return ResourceManager.GetString("DataUrl_DataEncoding", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Definition" string.
        /// </summary>
        public static string DataUrl_Definition {
            get {
                return ResourceManager.GetString("DataUrl_Definition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "MediaType" string.
        /// </summary>
        public static string DataUrl_MediaType {
            get {
                return ResourceManager.GetString("DataUrl_MediaType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Use Base64" string.
        /// </summary>
        public static string DataUrlMakerPane_Text_Base64 {
            get {
                return ResourceManager.GetString("DataUrlMakerPane_Text_Base64", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Encoding" string.
        /// </summary>
        public static string DataUrlMakerPane_Text_Encoding {
            get {
                return ResourceManager.GetString("DataUrlMakerPane_Text_Encoding", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Crawls for HTML and XHTML content and reports HTML and XHTML validity, tags and attributes, encoding, page size, headers, keywords, cookies, links (including social links), anchor text, emails, link occurrences, CSS resources, embedded content, images, link checker and more." string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_FullAnalysisDesc {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_FullAnalysisDesc", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "All In One Crawl" string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_FullAnalysisName {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_FullAnalysisName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Crawls for HTML and XHTML content and reports HTML and XHTML validity, tags and attributes, encoding, page size, canonical links, indexability, headers, keywords, cookies, links, anchor text, CSS resources, embedded content, the Open Graph protocol, Twitter Cards, image alt and size attributes and more." string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_FullSeoDesc {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_FullSeoDesc", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "SEO Crawl" string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_FullSeoName {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_FullSeoName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Crawls for HTML and XHTML content and reports HTML and XHTML validity, tags, tag attributes, titles, meta descriptions and page headers." string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_NoAnalysisDesc {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_NoAnalysisDesc", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Crawl Only" string.
        /// </summary>
        public static string DefaultProjectTemplates_Text_NoAnalysisName {
            get {
                return ResourceManager.GetString("DefaultProjectTemplates_Text_NoAnalysisName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Filter is not applied" string.
        /// </summary>
        public static string DetailedResultsFilter_Text_FilterNotApplied {
            get {
                return ResourceManager.GetString("DetailedResultsFilter_Text_FilterNotApplied", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Keep the scroll bar at the bottom" string.
        /// </summary>
        public static string DetailedResultsPanel_Text_KeepScrollBarAtBottom {
            get {
                return ResourceManager.GetString("DetailedResultsPanel_Text_KeepScrollBarAtBottom", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Browser View" string.
        /// </summary>
        public static string DetailedView_Browser {
            get {
                return ResourceManager.GetString("DetailedView_Browser", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Certificate" string.
        /// </summary>
        public static string DetailedView_Certificate {
            get {
                return ResourceManager.GetString("DetailedView_Certificate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Checksum" string.
        /// </summary>
        public static string DetailedView_Checksum {
            get {
                return ResourceManager.GetString("DetailedView_Checksum", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Content Size" string.
        /// </summary>
        public static string DetailedView_ContentSize {
            get {
                return ResourceManager.GetString("DetailedView_ContentSize", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Cookies" string.
        /// </summary>
        public static string DetailedView_Cookies {
            get {
                return ResourceManager.GetString("DetailedView_Cookies", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Data Extraction" string.
        /// </summary>
        public static string DetailedView_DataExtraction {
            get {
                return ResourceManager.GetString("DetailedView_DataExtraction", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Doctype" string.
        /// </summary>
        public static string DetailedView_Doctype {
            get {
                return ResourceManager.GetString("DetailedView_Doctype", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "DOM Tree" string.
        /// </summary>
        public static string DetailedView_Dom {
            get {
                return ResourceManager.GetString("DetailedView_Dom", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "DTD" string.
        /// </summary>
        public static string DetailedView_Dtd {
            get {
                return ResourceManager.GetString("DetailedView_Dtd", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Email Addresses" string.
        /// </summary>
        public static string DetailedView_Emails {
            get {
                return ResourceManager.GetString("DetailedView_Emails", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Embedded Content" string.
        /// </summary>
        public static string DetailedView_EmbeddedContent {
            get {
                return ResourceManager.GetString("DetailedView_EmbeddedContent", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Error Messages" string.
        /// </summary>
        public static string DetailedView_Errors {
            get {
                return ResourceManager.GetString("DetailedView_Errors", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Form Attributes" string.
        /// </summary>
        public static string DetailedView_Forms {
            get {
                return ResourceManager.GetString("DetailedView_Forms", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Headers" string.
        /// </summary>
        public static string DetailedView_Headers {
            get {
                return ResourceManager.GetString("DetailedView_Headers", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Headings" string.
        /// </summary>
        public static string DetailedView_Headings {
            get {
                return ResourceManager.GetString("DetailedView_Headings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Hex View" string.
        /// </summary>
        public static string DetailedView_Hex {
            get {
                return ResourceManager.GetString("DetailedView_Hex", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Images and Image Maps" string.
        /// </summary>
        public static string DetailedView_Images {
            get {
                return ResourceManager.GetString("DetailedView_Images", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Internal Backlinks" string.
        /// </summary>
        public static string DetailedView_InternalBacklinks {
            get {
                return ResourceManager.GetString("DetailedView_InternalBacklinks", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Keywords" string.
        /// </summary>
        public static string DetailedView_Keywords {
            get {
                return ResourceManager.GetString("DetailedView_Keywords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Link Occurrences" string.
        /// </summary>
        public static string DetailedView_LinkOccurrences {
            get {
                return ResourceManager.GetString("DetailedView_LinkOccurrences", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Links" string.
        /// </summary>
        public static string DetailedView_Links {
            get {
                return ResourceManager.GetString("DetailedView_Links", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Links Checker" string.
        /// </summary>
        public static string DetailedView_LinksChecker {
            get {
                return ResourceManager.GetString("DetailedView_LinksChecker", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Returns the "Loading Time in ms" string.
        /// </summary>
        public static string DetailedView_LoadingTime {
            get {
                return ResourceManager.GetString("DetailedView_LoadingTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}
