namespace Common.Res {
    public partial class CommonResources {
        
        /// <summary>
        ///   Looks up a localized string similar to File upload form has incorrect encoding: 
        ///Expected encoding should be &apos;multipart/form-data&apos;.
        /// </summary>
        public static string WarningCode_FileUploadFormHasIncorrectEncoding {
            get {
                return ResourceManager.GetString("WarningCode_FileUploadFormHasIncorrectEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML page does not contain forms with inputs..
        /// </summary>
        public static string WarningCode_FormHasNoInputs {
            get {
                return ResourceManager.GetString("WarningCode_FormHasNoInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Week hostname or IP address blacklisted: 
        ///Hostname is located in a DNS blacklist. Visitors of this site will receive a security alert from their browser..
        /// </summary>
        public static string WarningCode_HostnameOrIpAddressBlacklisted {
            get {
                return ResourceManager.GetString("WarningCode_HostnameOrIpAddressBlacklisted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML code exceeds size limit: 
        ///HTML code size should not exceed 200 KB.
        /// </summary>
        public static string WarningCode_HtmlCodeExceedsSizeLimit {
            get {
                return ResourceManager.GetString("WarningCode_HtmlCodeExceedsSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML is not minified:
        ///Delete all redundant characters (whitespace, newlines, tabs, etc) to reduce HTML size..
        /// </summary>
        public static string WarningCode_HtmlNotMinified {
            get {
                return ResourceManager.GetString("WarningCode_HtmlNotMinified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image cache duration is below recommended limit: 
        ///Cache-Control maximum age should not be below 5184000 sec. (2 month).
        /// </summary>
        public static string WarningCode_ImageCacheDurationIsBelowLimit {
            get {
                return ResourceManager.GetString("WarningCode_ImageCacheDurationIsBelowLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image exceeds size limit: 
        ///Image size should not exceed 70 KB..
        /// </summary>
        public static string WarningCode_ImageExceedsSizeLimit {
            get {
                return ResourceManager.GetString("WarningCode_ImageExceedsSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image is not cacheable: 
        ///Cache-Control maximum age should not be below 5184000 sec. (2 month).
        /// </summary>
        public static string WarningCode_ImageNotCacheable {
            get {
                return ResourceManager.GetString("WarningCode_ImageNotCacheable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Images on page exceed the size limit.
        /// </summary>
        public static string WarningCode_ImagesOnPageExceedSizeLimit {
            get {
                return ResourceManager.GetString("WarningCode_ImagesOnPageExceedSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;img&gt; tag is missing alt attribute.
        /// </summary>
        public static string WarningCode_ImageTagMissingAltAttribute {
            get {
                return ResourceManager.GetString("WarningCode_ImageTagMissingAltAttribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported resource link exceeds size limit.
        /// </summary>
        public static string WarningCode_ImportedResourceLinkExceedsSizeLimit {
            get {
                return ResourceManager.GetString("WarningCode_ImportedResourceLinkExceedsSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported resource links on page exceed the size limit.
        /// </summary>
        public static string WarningCode_ImportedResourceLinksOnPageExceedSizeLimit {
            get {
                return ResourceManager.GetString("WarningCode_ImportedResourceLinksOnPageExceedSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported resources exceed size limit: 
        ///Total size of imported resource files should not exceed 2 MB..
        /// </summary>
        public static string WarningCode_ImportedResourcesExceedSizeLimit {
            get {
                return ResourceManager.GetString("WarningCode_ImportedResourcesExceedSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported script exceeds size limit: 
        ///Script size should not exceed 70 KB..
        /// </summary>
        public static string WarningCode_ImportedScriptExceedsSizeLimit {
            get {
                return ResourceManager.GetString("WarningCode_ImportedScriptExceedsSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported scripts on page exceed the size limit.
        /// </summary>
        public static string WarningCode_ImportedScriptsOnPageExceedSizeLimit {
            get {
                return ResourceManager.GetString("WarningCode_ImportedScriptsOnPageExceedSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid attribute value: both &apos;src&apos; and &apos;rel&apos; attributes are missing in &apos;img&apos; tag..
        /// </summary>
        public static string WarningCode_InvalidAttributeValue {
            get {
                return ResourceManager.GetString("WarningCode_InvalidAttributeValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid doctype declaration position: 
        ///Remove all HTML after DOCTYPE tag, or set this declaration as the first HTML tag..
        /// </summary>
        public static string WarningCode_InvalidDoctypePosition {
            get {
                return ResourceManager.GetString("WarningCode_InvalidDoctypePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to JavaScript is not minified:
        ///Remove all redundant characters (whitespace, newlines, tabs, etc) and use shorter names for variables to reduce script size..
        /// </summary>
        public static string WarningCode_JavaScriptNotMinified {
            get {
                return ResourceManager.GetString("WarningCode_JavaScriptNotMinified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some linked resources are not found.
        /// </summary>
        public static string WarningCode_LinkCheckFailed {
            get {
                return ResourceManager.GetString("WarningCode_LinkCheckFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link content is empty: 
        ///Hrefs in &apos;href&apos; attributes should be updated for all files..
        /// </summary>
        public static string WarningCode_LinkContentIsEmpty {
            get {
                return ResourceManager.GetString("WarningCode_LinkContentIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail page may load slowly.
        /// </summary>
        public static string WarningCode_LongLoadingTime {
            get {
                return ResourceManager.GetString("WarningCode_LongLoadingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML page does not contain doctype declaration..
        /// </summary>
        public static string WarningCode_MissingDoctypeInHtmlPage {
            get {
                return ResourceManager.GetString("WarningCode_MissingDoctypeInHtmlPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing robots.txt: 
        ///Absence of robots.txt file may cause indexing errors on web servers that handle many URLs..
        /// </summary>
        public static string WarningCode_MissingRobotsTxt {
            get {
                return ResourceManager.GetString("WarningCode_MissingRobotsTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing sitemap.xml: 
        ///Sitemap.xml is required for the best results in search engines..
        /// </summary>
        public static string WarningCode_MissingSitemapXml {
            get {
                return ResourceManager.GetString("WarningCode_MissingSitemapXml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple doctype declarations: 
        ///Set the first doctype declaration after &apos;&lt;html&gt;&apos; and remove all following..
        /// </summary>
        public static string WarningCode_MultipleDoctypeDeclarations {
            get {
                return ResourceManager.GetString("WarningCode_MultipleDoctypeDeclarations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Obsolete DNS record type: 
        ///Sender has A record in DNS settings. A records are obsolete, sender will achieve a better IP rating if you use AAAA record..
        /// </summary>
        public static string WarningCode_ObsoleteDnsRecordType {
            get {
                return ResourceManager.GetString("WarningCode_ObsoleteDnsRecordType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open tag not found: 
        ///Each close tag should have open tag..
        /// </summary>
        public static string WarningCode_OpenTagNotFound {
            get {
                return ResourceManager.GetString("WarningCode_OpenTagNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML page contains Flash.
        /// </summary>
        public static string WarningCode_PageContainsFlash {
            get {
                return ResourceManager.GetString("WarningCode_PageContainsFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML page contains unencrypted email addresses: 
        ///Email addresses should be encrypted with special symbols in order to prevent them from harvesting by spammers: search robots are able to find email addresses. For this reason we encrypt email addresses in template..
        /// </summary>
        public static string WarningCode_PageContainsUnencryptedEmailAddress {
            get {
                return ResourceManager.GetString("WarningCode_PageContainsUnencryptedEmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML page does not contain favicon.
        /// </summary>
        public static string WarningCode_PageMissingFavicon {
            get {
                return ResourceManager.GetString("WarningCode_PageMissingFavicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page title should be unique: 
        ///&lt;title&gt; tag is absent. Page title should be unique for each site page in order to achieve best rankings in search engines..
        /// </summary>
        public static string WarningCode_PageTitleMissing {
            get {
                return ResourceManager.GetString("WarningCode_PageTitleMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Html code contains some plugin specific strings..
        /// </summary>
        public static string WarningCode_PluginWarning {
            get {
                return ResourceManager.GetString("WarningCode_PluginWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redirected URL disallowed in robots.txt.
        /// </summary>
        public static string WarningCode_RedirectedUrlDisallowedInRobotsTxt {
            get {
                return ResourceManager.GetString("WarningCode_RedirectedUrlDisallowedInRobotsTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redirect from landing page: 
        ///URLs in this mail contain a redirect. You better turn off extra sender measures in &lt;a href=&quot;[?ValidSettingsLink?]&quot;&gt;settings&lt;/a&gt; or set them up..
        /// </summary>
        public static string WarningCode_RedirectFromLandingPage {
            get {
                return ResourceManager.GetString("WarningCode_RedirectFromLandingPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource link cache duration is below recommended limit: 
        ///Cache-Control maximum age should not be below 5184000 sec. (2 month).
        /// </summary>
        public static string WarningCode_ResourceLinkCacheDurationIsBelowLimit {
            get {
                return ResourceManager.GetString("WarningCode_ResourceLinkCacheDurationIsBelowLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource link is not cacheable: 
        ///&apos;Cache-Control&apos; parameter &apos;max_age&apos; should not be below 5184000 sec. (2 month).
        /// </summary>
        public static string WarningCode_ResourceLinkNotCacheable {
            get {
                return ResourceManager.GetString("WarningCode_ResourceLinkNotCacheable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parsing errors encountered in robots.txt: 
        ///Please revalidate your robots.txt file..
        /// </summary>
        public static string WarningCode_RobotsTxtParsingErrors {
            get {
                return ResourceManager.GetString("WarningCode_RobotsTxtParsingErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script cache duration is below recommended limit: 
        ///Cache-Control maximum age should not be below 5184000 sec. (2 month).
        /// </summary>
        public static string WarningCode_ScriptCacheDurationIsBelowLimit {
            get {
                return ResourceManager.GetString("WarningCode_ScriptCacheDurationIsBelowLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script is not cacheable: 
        ///Cache-Control maximum age should not be below 5184000 sec. (2 month).
        /// </summary>
        public static string WarningCode_ScriptNotCacheable {
            get {
                return ResourceManager.GetString("WarningCode_ScriptNotCacheable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secured HTML-page containes unsecured resources.
        /// </summary>
        public static string WarningCode_SecuredPageContainsUnsecuredResources {
            get {
                return ResourceManager.GetString("WarningCode_SecuredPageContainsUnsecuredResources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sitemap XSD validation result.
        /// </summary>
        public static string WarningCode_SitemapXsdValidationResult {
            get {
                return ResourceManager.GetString("WarningCode_SitemapXsdValidationResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start tag sign not encoded: 
        ///URLs with words or crumbs in &apos;src&apos; attribute may load slowly..
        /// </summary>
        public static string WarningCode_StartTagSignNotEncoded {
            get {
                return ResourceManager.GetString("WarningCode_StartTagSignNotEncoded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style sheet is not minified:
        ///Remove all redundant characters (whitespace, newlines, tabs, etc) to reduce style sheet size..
        /// </summary>
        public static string WarningCode_StyleSheetNotMinified {
            get {
                return ResourceManager.GetString("WarningCode_StyleSheetNotMinified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section &apos;tag&apos;, attribute or event is not supported in Firefox..
        /// </summary>
        public static string WarningCode_TagAttributeOrEventIsNotSupportedInFirefox {
            get {
                return ResourceManager.GetString("WarningCode_TagAttributeOrEventIsNotSupportedInFirefox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section &apos;tag&apos;, attribute or event is not supported in Google Chrome..
        /// </summary>
        public static string WarningCode_TagAttributeOrEventIsNotSupportedInGoogleChrome {
            get {
                return ResourceManager.GetString("WarningCode_TagAttributeOrEventIsNotSupportedInGoogleChrome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section &apos;tag&apos;, attribute or event is not supported in Internet Explorer..
        /// </summary>
        public static string WarningCode_TagAttributeOrEventIsNotSupportedInInternetExplorer {
            get {
                return ResourceManager.GetString("WarningCode_TagAttributeOrEventIsNotSupportedInInternetExplorer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section &apos;tag&apos;, attribute or event is not supported in Opera..
        /// </summary>
        public static string WarningCode_TagAttributeOrEventIsNotSupportedInOpera {
            get {
                return ResourceManager.GetString("WarningCode_TagAttributeOrEventIsNotSupportedInOpera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section &apos;tag&apos;, attribute or event is not supported in Safari..
        /// </summary>
        public static string WarningCode_TagAttributeOrEventIsNotSupportedInSafari {
            get {
                return ResourceManager.GetString("WarningCode_TagAttributeOrEventIsNotSupportedInSafari", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;a&gt; tag cannot be inside parent tag..
        /// </summary>
        public static string WarningCode_TagCannotBeInsideParent {
            get {
                return ResourceManager.GetString("WarningCode_TagCannotBeInsideParent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag &apos;&lt;a&gt;&apos; is empty or has empty &apos;href&apos; attribute.
        /// </summary>
        public static string WarningCode_TagIsEmpty {
            get {
                return ResourceManager.GetString("WarningCode_TagIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag &apos;{0}&apos; is new in html5..
        /// </summary>
        public static string WarningCode_TagIsNewInHtml5 {
            get {
                return ResourceManager.GetString("WarningCode_TagIsNewInHtml5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section &apos;tag&apos;, attribute or event is not supported in all browsers.
        /// </summary>
        public static string WarningCode_TagIsNotSupportedInAllBrowsers {
            get {
                return ResourceManager.GetString("WarningCode_TagIsNotSupportedInAllBrowsers", resourceCulture);
            }
        }
    }
}
