namespace Common.Res {
    public partial class CommonResources {
        
        public static string WarningText_AttributeNotSupportedInOpera {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_AttributeNotSupportedInOpera", resourceCulture);
            }
        }

        public static string WarningText_AttributeNotSupportedInSafari {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_AttributeNotSupportedInSafari", resourceCulture);
            }
        }

        public static string WarningText_AttributeValueIsNotValid {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_AttributeValueIsNotValid", resourceCulture);
            }
        }

        public static string WarningText_CantParseSitemapXml {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_CantParseSitemapXml", resourceCulture);
            }
        }

        public static string WarningText_CertificateExpiresAfterDays {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_CertificateExpiresAfterDays", resourceCulture);
            }
        }

        public static string WarningText_CertificateUsesSHA1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_CertificateUsesSHA1", resourceCulture);
            }
        }

        public static string WarningText_DeclaredEncoding {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DeclaredEncoding", resourceCulture);
            }
        }

        public static string WarningText_DoctypeDefinedMultipleTimes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DoctypeDefinedMultipleTimes", resourceCulture);
            }
        }

        public static string WarningText_DoctypeMustBeFirst {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DoctypeMustBeFirst", resourceCulture);
            }
        }

        public static string WarningText_DomainExpiresAfterDays {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DomainExpiresAfterDays", resourceCulture);
            }
        }

        public static string WarningText_DuplicateAttribute {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DuplicateAttribute", resourceCulture);
            }
        }

        public static string WarningText_DuplicateId {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DuplicateId", resourceCulture);
            }
        }

        public static string WarningText_DuplicatePage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DuplicatePage", resourceCulture);
            }
        }

        public static string WarningText_DuplicateResource {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DuplicateResource", resourceCulture);
            }
        }

        public static string WarningText_EmptyValueForEvent {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EmptyValueForEvent", resourceCulture);
            }
        }

        public static string WarningText_EventNewInHtml5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNewInHtml5", resourceCulture);
            }
        }

        public static string WarningText_EventNotSupportedInAllBrowsers {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInAllBrowsers", resourceCulture);
            }
        }

        public static string WarningText_EventNotSupportedInChrome {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInChrome", resourceCulture);
            }
        }

        public static string WarningText_EventNotSupportedInFirefox {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInFirefox", resourceCulture);
            }
        }

        public static string WarningText_EventNotSupportedInHtml5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInHtml5", resourceCulture);
            }
        }

        public static string WarningText_EventNotSupportedInIE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInIE", resourceCulture);
            }
        }

        public static string WarningText_EventNotSupportedInOpera {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInOpera", resourceCulture);
            }
        }

        public static string WarningText_EventNotSupportedInSafari {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInSafari", resourceCulture);
            }
        }

        public static string WarningText_HostnameBlacklisted {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_HostnameBlacklisted", resourceCulture);
            }
        }

        public static string WarningText_IpAddressBlacklisted {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_IpAddressBlacklisted", resourceCulture);
            }
        }

        public static string WarningText_LimitFormat {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_LimitFormat", resourceCulture);
            }
        }

        public static string WarningText_LinkCheckFailedMessage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_LinkCheckFailedMessage", resourceCulture);
            }
        }

        public static string WarningText_LinkCheckFailedStatus {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_LinkCheckFailedStatus", resourceCulture);
            }
        }

        public static string WarningText_LongLoadingTime {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_LongLoadingTime", resourceCulture);
            }
        }

        public static string WarningText_MissingRobotsTxt {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_MissingRobotsTxt", resourceCulture);
            }
        }

        public static string WarningText_MissingSitemapXml {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_MissingSitemapXml", resourceCulture);
            }
        }

        public static string WarningText_ObsoleteDnsRecordType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_ObsoleteDnsRecordType", resourceCulture);
            }
        }

        public static string WarningText_PageContainsUnencryptedEmailAddress {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_PageContainsUnencryptedEmailAddress", resourceCulture);
            }
        }

        public static string WarningText_RedirectFromLandingPage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_RedirectFromLandingPage", resourceCulture);
            }
        }

        public static string WarningText_RobotsTxtParsingErrors {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_RobotsTxtParsingErrors", resourceCulture);
            }
        }

        public static string WarningText_SingleQuotationNotEncoded {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_SingleQuotationNotEncoded", resourceCulture);
            }
        }

        public static string WarningText_TagNewInHtml5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNewInHtml5", resourceCulture);
            }
        }

        public static string WarningText_TagNotEncoded {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotEncoded", resourceCulture);
            }
        }

        public static string WarningText_TagNotInvalidInsideTag {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotInvalidInsideTag", resourceCulture);
            }
        }

        public static string WarningText_TagNotSupportedInAllBrowsers {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInAllBrowsers", resourceCulture);
            }
        }

        public static string WarningText_TagNotSupportedInChrome {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInChrome", resourceCulture);
            }
        }

        public static string WarningText_TagNotSupportedInFirefox {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInFirefox", resourceCulture);
            }
        }

        public static string WarningText_TagNotSupportedInHtml5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInHtml5", resourceCulture);
            }
        }

        public static string WarningText_TagNotSupportedInIE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInIE", resourceCulture);
            }
        }

        public static string WarningText_TagNotSupportedInOpera {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInOpera", resourceCulture);
            }
        }

        public static string WarningText_TagNotSupportedInSafari {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInSafari", resourceCulture);
            }
        }

        public static string WarningText_TagSignNotEncoded {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagSignNotEncoded", resourceCulture);
            }
        }

        public static string WarningText_TagUnknownInHtml {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagUnknownInHtml", resourceCulture);
            }
        }

        public static string WarningText_UrlHasNoInternalBacklinks {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_UrlHasNoInternalBacklinks", resourceCulture);
            }
        }

        public static string WarningText_UrlPathUnsafeCharacters {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_UrlPathUnsafeCharacters", resourceCulture);
            }
        }

        public static string WarningText_UrlQueryUnsafeCharacters {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_UrlQueryUnsafeCharacters", resourceCulture);
            }
        }

        public static string WarningText_UrlUnsafeCharacters {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_UrlUnsafeCharacters", resourceCulture);
            }
        }

        public static string Watermark_Alias {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Watermark_Alias", resourceCulture);
            }
        }
    }
}
