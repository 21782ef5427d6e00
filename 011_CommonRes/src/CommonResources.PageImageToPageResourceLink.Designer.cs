namespace Common.Res {
    public partial class CommonResources {
        
        public static string PageImage_Height {
            get {
                return ResourceManager.GetString("PageImage_Height", resourceCulture);
            }
        }
        
        public static string PageImage_Host {
            get {
                return ResourceManager.GetString("PageImage_Host", resourceCulture);
            }
        }
        
        public static string PageImage_Link {
            get {
                return ResourceManager.GetString("PageImage_Link", resourceCulture);
            }
        }
        
        public static string PageImage_SourcePosition {
            get {
                return ResourceManager.GetString("PageImage_SourcePosition", resourceCulture);
            }
        }
        
        public static string PageImage_Url {
            get {
                return ResourceManager.GetString("PageImage_Url", resourceCulture);
            }
        }
        
        public static string PageImage_Width {
            get {
                return ResourceManager.GetString("PageImage_Width", resourceCulture);
            }
        }
        
        public static string PageItem_PageUrl {
            get {
                return ResourceManager.GetString("PageItem_PageUrl", resourceCulture);
            }
        }

        public static string PageKeyword_Count {
            get {
                return ResourceManager.GetString("PageKeyword_Count", resourceCulture);
            }
        }
        
        public static string PageKeyword_Density {
            get {
                return ResourceManager.GetString("PageKeyword_Density", resourceCulture);
            }
        }
        
        public static string PageKeyword_IsTargetKeyword {
            get {
                return ResourceManager.GetString("PageKeyword_IsTargetKeyword", resourceCulture);
            }
        }
        
        public static string PageKeyword_Items {
            get {
                return ResourceManager.GetString("PageKeyword_Items", resourceCulture);
            }
        }
        
        public static string PageKeyword_Keyword {
            get {
                return ResourceManager.GetString("PageKeyword_Keyword", resourceCulture);
            }
        }
        
        public static string PageKeyword_Variations {
            get {
                return ResourceManager.GetString("PageKeyword_Variations", resourceCulture);
            }
        }
        
        public static string PageLink_Host {
            get {
                return ResourceManager.GetString("PageLink_Host", resourceCulture);
            }
        }
        
        public static string PageLink_HrefLang {
            get {
                return ResourceManager.GetString("PageLink_HrefLang", resourceCulture);
            }
        }
        
        public static string PageLink_Link {
            get {
                return ResourceManager.GetString("PageLink_Link", resourceCulture);
            }
        }
        
        public static string PageLink_Media {
            get {
                return ResourceManager.GetString("PageLink_Media", resourceCulture);
            }
        }
        
        public static string PageLink_Rel {
            get {
                return ResourceManager.GetString("PageLink_Rel", resourceCulture);
            }
        }
        
        public static string PageLink_Secured {
            get {
                return ResourceManager.GetString("PageLink_Secured", resourceCulture);
            }
        }
        
        public static string PageLink_SourcePosition {
            get {
                return ResourceManager.GetString("PageLink_SourcePosition", resourceCulture);
            }
        }
        
        public static string PageLink_Target {
            get {
                return ResourceManager.GetString("PageLink_Target", resourceCulture);
            }
        }
        
        public static string PageLink_Text {
            get {
                return ResourceManager.GetString("PageLink_Text", resourceCulture);
            }
        }
        
        public static string PageLink_Type {
            get {
                return ResourceManager.GetString("PageLink_Type", resourceCulture);
            }
        }
        
        public static string PageLink_Url {
            get {
                return ResourceManager.GetString("PageLink_Url", resourceCulture);
            }
        }
        
        public static string PageLoad_Checksum {
            get {
                return ResourceManager.GetString("PageLoad_Checksum", resourceCulture);
            }
        }
        
        public static string PageLoad_ContentSize {
            get {
                return ResourceManager.GetString("PageLoad_ContentSize", resourceCulture);
            }
        }
        
        public static string PageLoad_ErrorMessage {
            get {
                return ResourceManager.GetString("PageLoad_ErrorMessage", resourceCulture);
            }
        }
        
        public static string PageLoad_ExceptionStatus {
            get {
                return ResourceManager.GetString("PageLoad_ExceptionStatus", resourceCulture);
            }
        }
        
        public static string PageLoad_LoadingTime {
            get {
                return ResourceManager.GetString("PageLoad_LoadingTime", resourceCulture);
            }
        }
        
        public static string PageLoad_Minification {
            get {
                return ResourceManager.GetString("PageLoad_Minification", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_ResourcesDownloadSeconds {
            get {
                return ResourceManager.GetString("PageLoadingTime_ResourcesDownloadSeconds", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_ResourcesDownloadTime {
            get {
                return ResourceManager.GetString("PageLoadingTime_ResourcesDownloadTime", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_SourceDownloadSeconds {
            get {
                return ResourceManager.GetString("PageLoadingTime_SourceDownloadSeconds", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_SourceDownloadTime {
            get {
                return ResourceManager.GetString("PageLoadingTime_SourceDownloadTime", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_SpeedBytesPerSecond {
            get {
                return ResourceManager.GetString("PageLoadingTime_SpeedBytesPerSecond", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_SpeedText {
            get {
                return ResourceManager.GetString("PageLoadingTime_SpeedText", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_Text_ToString {
            get {
                return ResourceManager.GetString("PageLoadingTime_Text_ToString", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_TotalDownloadSeconds {
            get {
                return ResourceManager.GetString("PageLoadingTime_TotalDownloadSeconds", resourceCulture);
            }
        }
        
        public static string PageLoadingTime_TotalDownloadTime {
            get {
                return ResourceManager.GetString("PageLoadingTime_TotalDownloadTime", resourceCulture);
            }
        }
        
        public static string PageMetaTag_Charset {
            get {
                return ResourceManager.GetString("PageMetaTag_Charset", resourceCulture);
            }
        }
        
        public static string PageMetaTag_Content {
            get {
                return ResourceManager.GetString("PageMetaTag_Content", resourceCulture);
            }
        }
        
        public static string PageMetaTag_HttpEquiv {
            get {
                return ResourceManager.GetString("PageMetaTag_HttpEquiv", resourceCulture);
            }
        }
        
        public static string PageMetaTag_Name {
            get {
                return ResourceManager.GetString("PageMetaTag_Name", resourceCulture);
            }
        }
        
        public static string PageMetaTag_SourcePosition {
            get {
                return ResourceManager.GetString("PageMetaTag_SourcePosition", resourceCulture);
            }
        }
        
        public static string PagePadding_Bottom {
            get {
                return ResourceManager.GetString("PagePadding_Bottom", resourceCulture);
            }
        }
        
        public static string PagePadding_Left {
            get {
                return ResourceManager.GetString("PagePadding_Left", resourceCulture);
            }
        }
        
        public static string PagePadding_Right {
            get {
                return ResourceManager.GetString("PagePadding_Right", resourceCulture);
            }
        }
        
        public static string PagePadding_Top {
            get {
                return ResourceManager.GetString("PagePadding_Top", resourceCulture);
            }
        }
        
        public static string PagePadding_Unit {
            get {
                return ResourceManager.GetString("PagePadding_Unit", resourceCulture);
            }
        }
        
        public static string PageResourceLink_Href {
            get {
                return ResourceManager.GetString("PageResourceLink_Href", resourceCulture);
            }
        }
        
        public static string PageResourceLink_HrefLang {
            get {
                return ResourceManager.GetString("PageResourceLink_HrefLang", resourceCulture);
            }
        }
        
        public static string PageResourceLink_Link {
            get {
                return ResourceManager.GetString("PageResourceLink_Link", resourceCulture);
            }
        }
        
        public static string PageResourceLink_Media {
            get {
                return ResourceManager.GetString("PageResourceLink_Media", resourceCulture);
            }
        }
        
        public static string PageResourceLink_Rel {
            get {
                return ResourceManager.GetString("PageResourceLink_Rel", resourceCulture);
            }
        }
    }
}
