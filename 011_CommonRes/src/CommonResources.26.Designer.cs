namespace Common.Res {
    public partial class CommonResources {
        
        public static string PageImage_Height {
            get {
                return ResourceManager.GetString("PageImage_Height", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageImage_Host {
            get {
                return ResourceManager.GetString("PageImage_Host", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageImage_Link {
            get {
                return ResourceManager.GetString("PageImage_Link", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageImage_SourcePosition {
            get {
                return ResourceManager.GetString("PageImage_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageImage_Url {
            get {
                return ResourceManager.GetString("PageImage_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageImage_Width {
            get {
                return ResourceManager.GetString("PageImage_Width", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageItem_PageUrl {
            get {
                return ResourceManager.GetString("PageItem_PageUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string PageKeyword_Count {
            get {
                return ResourceManager.GetString("PageKeyword_Count", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageKeyword_Density {
            get {
                return ResourceManager.GetString("PageKeyword_Density", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageKeyword_IsTargetKeyword {
            get {
                return ResourceManager.GetString("PageKeyword_IsTargetKeyword", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageKeyword_Items {
            get {
                return ResourceManager.GetString("PageKeyword_Items", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageKeyword_Keyword {
            get {
                return ResourceManager.GetString("PageKeyword_Keyword", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageKeyword_Variations {
            get {
                return ResourceManager.GetString("PageKeyword_Variations", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Host {
            get {
                return ResourceManager.GetString("PageLink_Host", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_HrefLang {
            get {
                return ResourceManager.GetString("PageLink_HrefLang", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Link {
            get {
                return ResourceManager.GetString("PageLink_Link", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Media {
            get {
                return ResourceManager.GetString("PageLink_Media", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Rel {
            get {
                return ResourceManager.GetString("PageLink_Rel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Secured {
            get {
                return ResourceManager.GetString("PageLink_Secured", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_SourcePosition {
            get {
                return ResourceManager.GetString("PageLink_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Target {
            get {
                return ResourceManager.GetString("PageLink_Target", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Text {
            get {
                return ResourceManager.GetString("PageLink_Text", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Type {
            get {
                return ResourceManager.GetString("PageLink_Type", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLink_Url {
            get {
                return ResourceManager.GetString("PageLink_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoad_Checksum {
            get {
                return ResourceManager.GetString("PageLoad_Checksum", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoad_ContentSize {
            get {
                return ResourceManager.GetString("PageLoad_ContentSize", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoad_ErrorMessage {
            get {
                return ResourceManager.GetString("PageLoad_ErrorMessage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoad_ExceptionStatus {
            get {
                return ResourceManager.GetString("PageLoad_ExceptionStatus", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoad_LoadingTime {
            get {
                return ResourceManager.GetString("PageLoad_LoadingTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoad_Minification {
            get {
                return ResourceManager.GetString("PageLoad_Minification", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_ResourcesDownloadSeconds {
            get {
                return ResourceManager.GetString("PageLoadingTime_ResourcesDownloadSeconds", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_ResourcesDownloadTime {
            get {
                return ResourceManager.GetString("PageLoadingTime_ResourcesDownloadTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_SourceDownloadSeconds {
            get {
                return ResourceManager.GetString("PageLoadingTime_SourceDownloadSeconds", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_SourceDownloadTime {
            get {
                return ResourceManager.GetString("PageLoadingTime_SourceDownloadTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_SpeedBytesPerSecond {
            get {
                return ResourceManager.GetString("PageLoadingTime_SpeedBytesPerSecond", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_SpeedText {
            get {
                return ResourceManager.GetString("PageLoadingTime_SpeedText", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_Text_ToString {
            get {
                return ResourceManager.GetString("PageLoadingTime_Text_ToString", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_TotalDownloadSeconds {
            get {
                return ResourceManager.GetString("PageLoadingTime_TotalDownloadSeconds", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageLoadingTime_TotalDownloadTime {
            get {
                return ResourceManager.GetString("PageLoadingTime_TotalDownloadTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageMetaTag_Charset {
            get {
                return ResourceManager.GetString("PageMetaTag_Charset", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageMetaTag_Content {
            get {
                return ResourceManager.GetString("PageMetaTag_Content", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageMetaTag_HttpEquiv {
            get {
                return ResourceManager.GetString("PageMetaTag_HttpEquiv", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageMetaTag_Name {
            get {
                return ResourceManager.GetString("PageMetaTag_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageMetaTag_SourcePosition {
            get {
                return ResourceManager.GetString("PageMetaTag_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PagePadding_Bottom {
            get {
                return ResourceManager.GetString("PagePadding_Bottom", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PagePadding_Left {
            get {
                return ResourceManager.GetString("PagePadding_Left", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PagePadding_Right {
            get {
                return ResourceManager.GetString("PagePadding_Right", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PagePadding_Top {
            get {
                return ResourceManager.GetString("PagePadding_Top", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PagePadding_Unit {
            get {
                return ResourceManager.GetString("PagePadding_Unit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageResourceLink_Href {
            get {
                return ResourceManager.GetString("PageResourceLink_Href", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageResourceLink_HrefLang {
            get {
                return ResourceManager.GetString("PageResourceLink_HrefLang", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageResourceLink_Link {
            get {
                return ResourceManager.GetString("PageResourceLink_Link", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageResourceLink_Media {
            get {
                return ResourceManager.GetString("PageResourceLink_Media", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string PageResourceLink_Rel {
            get {
                return ResourceManager.GetString("PageResourceLink_Rel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}
