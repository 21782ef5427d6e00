namespace Common.Res {
    public partial class CommonResources
    {
        public static string CertificateName_CommonName => ResourceManager.GetString(Protection.StringDecoder.Decode(9784), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CertificateName_Country => ResourceManager.GetString(Protection.StringDecoder.Decode(9840), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CertificateName_Locality => ResourceManager.GetString(Protection.StringDecoder.Decode(9890), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CertificateName_Organization => ResourceManager.GetString(Protection.StringDecoder.Decode(9942), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CertificateName_OrganizationUnit => ResourceManager.GetString(Protection.StringDecoder.Decode(10002), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CertificateName_State => ResourceManager.GetString(Protection.StringDecoder.Decode(10070), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CertificatePageControl_Text_CertificateInvalid => ResourceManager.GetString(Protection.StringDecoder.Decode(10116), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CertificatePageControl_Text_CertificateValid => ResourceManager.GetString(Protection.StringDecoder.Decode(10212), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CertificatePageControl_Text_NoCertificate => ResourceManager.GetString(Protection.StringDecoder.Decode(10304), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CheckerDataOption_All => ResourceManager.GetString(Protection.StringDecoder.Decode(10390), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CheckerDataOption_Failed => ResourceManager.GetString(Protection.StringDecoder.Decode(10436), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string ChooseSourcePositionDialog_Text_ItemContainsMultiplePositions => ResourceManager.GetString(Protection.StringDecoder.Decode(10488), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string ChooseUrlDialog_Text_ItemContainsMultipleUrls => ResourceManager.GetString(Protection.StringDecoder.Decode(10614), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string ChromiumBrowser_Text_LoadError => ResourceManager.GetString(Protection.StringDecoder.Decode(10708), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string ClipboardPasteControl_Text_Paste => ResourceManager.GetString(Protection.StringDecoder.Decode(10772), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifier_Text_AlreadyMinified => ResourceManager.GetString(Protection.StringDecoder.Decode(10840), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifier_Text_Empty => ResourceManager.GetString(Protection.StringDecoder.Decode(10910), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_Error => ResourceManager.GetString(Protection.StringDecoder.Decode(10960), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_ExecutionTime => ResourceManager.GetString(Protection.StringDecoder.Decode(11012), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_FileName => ResourceManager.GetString(Protection.StringDecoder.Decode(11080), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_IsAlreadyMinified => ResourceManager.GetString(Protection.StringDecoder.Decode(11138), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_Language => ResourceManager.GetString(Protection.StringDecoder.Decode(11214), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_Location => ResourceManager.GetString(Protection.StringDecoder.Decode(11272), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_MinifiedLength => ResourceManager.GetString(Protection.StringDecoder.Decode(11330), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_MinifiedPercent => ResourceManager.GetString(Protection.StringDecoder.Decode(11400), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_Original => ResourceManager.GetString(Protection.StringDecoder.Decode(11472), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_OriginalLength => ResourceManager.GetString(Protection.StringDecoder.Decode(11530), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_Result => ResourceManager.GetString(Protection.StringDecoder.Decode(11600), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_SourceType => ResourceManager.GetString(Protection.StringDecoder.Decode(11654), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifierResult_Success => ResourceManager.GetString(Protection.StringDecoder.Decode(11716), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifyLanguage_Css => ResourceManager.GetString(Protection.StringDecoder.Decode(11772), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifyLanguage_Html => ResourceManager.GetString(Protection.StringDecoder.Decode(11820), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifyLanguage_JavaScript => ResourceManager.GetString(Protection.StringDecoder.Decode(11870), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CodeMinifyLanguage_Unknown => ResourceManager.GetString(Protection.StringDecoder.Decode(11932), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionCsvExportSettings_Delimiter => ResourceManager.GetString(Protection.StringDecoder.Decode(11988), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionCsvExportSettings_Encoding => ResourceManager.GetString(Protection.StringDecoder.Decode(12066), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionCsvExportSettings_GenerateHeaders => ResourceManager.GetString(Protection.StringDecoder.Decode(12142), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionCsvExportSettings_QuotationCharacter => ResourceManager.GetString(Protection.StringDecoder.Decode(12232), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionExcelExportSettings_GenerateHeaders => ResourceManager.GetString(Protection.StringDecoder.Decode(12328), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionExcelExportSettings_SheetName => ResourceManager.GetString(Protection.StringDecoder.Decode(12422), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionExportDialog_Text_ExportProperties => ResourceManager.GetString(Protection.StringDecoder.Decode(12504), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionExportDialog_Text_Format => ResourceManager.GetString(Protection.StringDecoder.Decode(12596), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionXmlExportSettings_Encoding => ResourceManager.GetString(Protection.StringDecoder.Decode(12668), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionXmlExportSettings_FormatOutput => ResourceManager.GetString(Protection.StringDecoder.Decode(12744), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionXmlExportSettings_ItemName => ResourceManager.GetString(Protection.StringDecoder.Decode(12828), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string CollectionXmlExportSettings_RootName => ResourceManager.GetString(Protection.StringDecoder.Decode(12904), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string ConfirmLicenseWindow_Text_EmailAddress => ResourceManager.GetString(Protection.StringDecoder.Decode(12980), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string ConfirmLicenseWindow_Text_InvalidFormatEmail => ResourceManager.GetString(Protection.StringDecoder.Decode(13060), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string ConfirmLicenseWindow_Text_InvalidFormatId => ResourceManager.GetString(Protection.StringDecoder.Decode(13152), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string ConfirmLicenseWindow_Text_LicenseId => ResourceManager.GetString(Protection.StringDecoder.Decode(13238), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string Conjunction_For => ResourceManager.GetString(Protection.StringDecoder.Decode(13312), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string Conjunction_From => ResourceManager.GetString(Protection.StringDecoder.Decode(13346), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        public static string Conjunction_Of => ResourceManager.GetString(Protection.StringDecoder.Decode(13382), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
    }
}
