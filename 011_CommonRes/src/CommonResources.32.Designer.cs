namespace Common.Res {
    /// <summary>
    ///   Provides <see langword="static"/> localized resource lookups and string localization
    /// </summary>
    public partial class CommonResources {
        
        public static string RegexOptions_RightToLeft {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RegexOptions_RightToLeft", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexOptions_Singleline {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RegexOptions_Singleline", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportFont_Error_FontFamily {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportFont_Error_FontFamily", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportFont_FontColor {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportFont_FontColor", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportFont_FontFamily {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportFont_FontFamily", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportFont_FontSize {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportFont_FontSize", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportFont_Underline {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportFont_Underline", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSize_Height {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSize_Height", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSize_Name {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSize_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSize_Unit {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSize_Unit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSize_Width {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSize_Width", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ReportPageSizes_Text_A3 {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSizes_Text_A3", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSizes_Text_A4 {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSizes_Text_A4", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSizes_Text_CustomSize {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSizes_Text_CustomSize", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSizes_Text_Legal {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSizes_Text_Legal", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSizes_Text_Letter {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSizes_Text_Letter", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSizes_Text_Statement {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSizes_Text_Statement", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportPageSizes_Text_Tabloid {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportPageSizes_Text_Tabloid", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_DateTimeFormat {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_DateTimeFormat", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_HeadingFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_HeadingFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_HeadingFontEmpty {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_HeadingFontEmpty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_InvalidLogoPath {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_InvalidLogoPath", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_LogoPathNotExists {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_LogoPathNotExists", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_PageNumbersFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_PageNumbersFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ReportSettings_Error_PageNumbersFontEmpty {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_PageNumbersFontEmpty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_PagePadding {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_PagePadding", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_PageSize {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_PageSize", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_TextFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_TextFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_TextFontEmpty {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_TextFontEmpty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_TitleFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_TitleFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Error_TitleFontEmpty {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Error_TitleFontEmpty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ReportSettings_HeadingFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_HeadingFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ReportSettings_LinksFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_LinksFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_LogoPath {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_LogoPath", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_PageNumbersFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_PageNumbersFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_PageNumbersHorizontalPosition {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_PageNumbersHorizontalPosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ReportSettings_PageNumbersVerticalPosition {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_PageNumbersVerticalPosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ReportSettings_PagePadding {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_PagePadding", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_PageSize {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_PageSize", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_SecondaryHeadingFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_SecondaryHeadingFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ReportSettings_ShowGenerationDateTime {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_ShowGenerationDateTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_ShowPageNumbers {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_ShowPageNumbers", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_TableHeadersFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_TableHeadersFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_TextFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_TextFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_Title {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_Title", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettings_TitleFont {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettings_TitleFont", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportSettingsControl_Text_Unit {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportSettingsControl_Text_Unit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportsHelper_Text_ReportGeneratingFailed {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportsHelper_Text_ReportGeneratingFailed", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ReportViewerPane_Format {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReportViewerPane_Format", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ResultStyles_Text_ContentTypeDisabled {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ResultStyles_Text_ContentTypeDisabled", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ResultStyles_Text_FeatureDisabled {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ResultStyles_Text_FeatureDisabled", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RibbonToolTip_Text_DisabledReason {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RibbonToolTip_Text_DisabledReason", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RibbonToolTip_Text_PremiumFeature {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by the designer")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RibbonToolTip_Text_PremiumFeature", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}
