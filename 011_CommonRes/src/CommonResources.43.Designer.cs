namespace Common.Res {
    public partial class CommonResources {
        
        public static string WarningText_AttributeNotSupportedInOpera {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_AttributeNotSupportedInOpera", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_AttributeNotSupportedInSafari {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_AttributeNotSupportedInSafari", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_AttributeValueIsNotValid {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_AttributeValueIsNotValid", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_CantParseSitemapXml {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_CantParseSitemapXml", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_CertificateExpiresAfterDays {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_CertificateExpiresAfterDays", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_CertificateUsesSHA1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_CertificateUsesSHA1", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_DeclaredEncoding {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DeclaredEncoding", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_DoctypeDefinedMultipleTimes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DoctypeDefinedMultipleTimes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_DoctypeMustBeFirst {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DoctypeMustBeFirst", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_DomainExpiresAfterDays {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DomainExpiresAfterDays", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_DuplicateAttribute {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DuplicateAttribute", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_DuplicateId {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DuplicateId", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_DuplicatePage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DuplicatePage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_DuplicateResource {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_DuplicateResource", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EmptyValueForEvent {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EmptyValueForEvent", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EventNewInHtml5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNewInHtml5", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EventNotSupportedInAllBrowsers {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInAllBrowsers", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EventNotSupportedInChrome {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInChrome", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EventNotSupportedInFirefox {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInFirefox", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EventNotSupportedInHtml5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInHtml5", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EventNotSupportedInIE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInIE", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EventNotSupportedInOpera {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInOpera", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_EventNotSupportedInSafari {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_EventNotSupportedInSafari", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_HostnameBlacklisted {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_HostnameBlacklisted", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_IpAddressBlacklisted {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_IpAddressBlacklisted", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_LimitFormat {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_LimitFormat", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_LinkCheckFailedMessage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_LinkCheckFailedMessage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_LinkCheckFailedStatus {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_LinkCheckFailedStatus", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_LongLoadingTime {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_LongLoadingTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_MissingRobotsTxt {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_MissingRobotsTxt", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_MissingSitemapXml {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_MissingSitemapXml", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_ObsoleteDnsRecordType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_ObsoleteDnsRecordType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_PageContainsUnencryptedEmailAddress {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_PageContainsUnencryptedEmailAddress", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_RedirectFromLandingPage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_RedirectFromLandingPage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_RobotsTxtParsingErrors {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_RobotsTxtParsingErrors", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_SingleQuotationNotEncoded {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_SingleQuotationNotEncoded", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNewInHtml5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNewInHtml5", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotEncoded {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotEncoded", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotInvalidInsideTag {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotInvalidInsideTag", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotSupportedInAllBrowsers {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInAllBrowsers", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotSupportedInChrome {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInChrome", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotSupportedInFirefox {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInFirefox", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotSupportedInHtml5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInHtml5", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotSupportedInIE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInIE", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotSupportedInOpera {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInOpera", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagNotSupportedInSafari {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagNotSupportedInSafari", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagSignNotEncoded {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagSignNotEncoded", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_TagUnknownInHtml {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_TagUnknownInHtml", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_UrlHasNoInternalBacklinks {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_UrlHasNoInternalBacklinks", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_UrlPathUnsafeCharacters {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_UrlPathUnsafeCharacters", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_UrlQueryUnsafeCharacters {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_UrlQueryUnsafeCharacters", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string WarningText_UrlUnsafeCharacters {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WarningText_UrlUnsafeCharacters", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string Watermark_Alias {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Watermark_Alias", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}
