#pragma warning disable 1591

namespace Common.Res {
    
    public partial class CommonResources {
        public static string Conjunction_To {
            get {
                return ResourceManager.GetString("Conjunction_To", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ConnectionSettingsControl_Text_Domain {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Domain", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ConnectionSettingsControl_Text_Host {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Host", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ConnectionSettingsControl_Text_Password {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Password", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string ConnectionSettingsControl_Text_Port {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Port", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ConnectionSettingsControl_Text_ProxyCredentials {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_ProxyCredentials", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ConnectionSettingsControl_Text_UseDefaultProxy {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_UseDefaultProxy", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ConnectionSettingsControl_Text_Username {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Username", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string ConnectionSettingsControl_Text_WebProxy {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_WebProxy", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string ConnectionSettingsControl_Text_WebProxyBypassOnLocal {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_WebProxyBypassOnLocal", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentSizeOverview_Avg {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Avg", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentSizeOverview_Cacheable {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Cacheable", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string ContentSizeOverview_Max {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Max", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string ContentSizeOverview_Min {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Min", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string ContentSizeOverview_Sum {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Sum", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentSizePageControl_Text_LinksCheckerDisabled {
            get {
                return ResourceManager.GetString("ContentSizePageControl_Text_LinksCheckerDisabled", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string ContentSizePageControl_Text_PendingLinksChecker {
            get {
                return ResourceManager.GetString("ContentSizePageControl_Text_PendingLinksChecker", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesFilterControl_Text_Intro {
            get {
                return ResourceManager.GetString("ContentTypesFilterControl_Text_Intro", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseExcel {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseExcel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseHtml {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseHtml", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParsePdf {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParsePdf", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseRss {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseRss", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseSitemap {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseSitemap", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseSitemapIndex {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseSitemapIndex", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseWord {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseWord", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string ContentTypesHelper_Text_CantParseXml {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseXml", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_DocumentMissingHtmlTag {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_DocumentMissingHtmlTag", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesHelper_Text_SourceEmptyOrWhiteSpace {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_SourceEmptyOrWhiteSpace", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesSettingsPanel_Text_AllSupportedTypes {
            get {
                return ResourceManager.GetString("ContentTypesSettingsPanel_Text_AllSupportedTypes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesSettingsPanel_Text_Analyze {
            get {
                return ResourceManager.GetString("ContentTypesSettingsPanel_Text_Analyze", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ContentTypesSettingsPanel_Text_Include {
            get {
                return ResourceManager.GetString("ContentTypesSettingsPanel_Text_Include", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CrawlerInputUrl_Text_UrlNotValid {
            get {
                return ResourceManager.GetString("CrawlerInputUrl_Text_UrlNotValid", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CrawlerInputUrlControl_Text_ExcludeUnsupported {
            get {
                return ResourceManager.GetString("CrawlerInputUrlControl_Text_ExcludeUnsupported", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CrawlerInputUrlControl_Text_IncludeSubdomains {
            get {
                return ResourceManager.GetString("CrawlerInputUrlControl_Text_IncludeSubdomains", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CrawlerInputUrlControl_Text_MaxDepth {
            get {
                return ResourceManager.GetString("CrawlerInputUrlControl_Text_MaxDepth", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CrawlerInputUrlControl_Text_UrlsLimit {
            get {
                return ResourceManager.GetString("CrawlerInputUrlControl_Text_UrlsLimit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CrawlerUrlSource_StartUrl {
            get {
                return ResourceManager.GetString("CrawlerUrlSource_StartUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string CsvDelimiter_Comma {
            get {
                return ResourceManager.GetString("CsvDelimiter_Comma", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string CsvDelimiter_Custom {
            get {
                return ResourceManager.GetString("CsvDelimiter_Custom", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CsvDelimiter_Pipe {
            get {
                return ResourceManager.GetString("CsvDelimiter_Pipe", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CsvDelimiter_Semicolon {
            get {
                return ResourceManager.GetString("CsvDelimiter_Semicolon", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string CsvDelimiter_Space {
            get {
                return ResourceManager.GetString("CsvDelimiter_Space", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CsvDelimiter_Tab {
            get {
                return ResourceManager.GetString("CsvDelimiter_Tab", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CsvQuotation_None {
            get {
                return ResourceManager.GetString("CsvQuotation_None", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CustomHeader_Error_KeyForbidden {
            get {
                return ResourceManager.GetString("CustomHeader_Error_KeyForbidden", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string CustomHeader_Error_KeyInvalid {
            get {
                return ResourceManager.GetString("CustomHeader_Error_KeyInvalid", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CustomHeader_Error_KeyIsUserAgent {
            get {
                return ResourceManager.GetString("CustomHeader_Error_KeyIsUserAgent", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string CustomHeader_Error_ValueInvalid {
            get {
                return ResourceManager.GetString("CustomHeader_Error_ValueInvalid", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string CustomHeader_Key {
            get {
                return ResourceManager.GetString("CustomHeader_Key", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string CustomHeader_Value {
            get {
                return ResourceManager.GetString("CustomHeader_Value", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DashboardPanel_Text_FeatureDisabled {
            get {
                return ResourceManager.GetString("DashboardPanel_Text_FeatureDisabled", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DashboardPanel_Text_NoData {
            get {
                return ResourceManager.GetString("DashboardPanel_Text_NoData", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DashboardPanel_Text_Others {
            get {
                return ResourceManager.GetString("DashboardPanel_Text_Others", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

#pragma warning restore 1591
