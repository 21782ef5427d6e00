/*
 * Defines the shared WPF colors and brushes the app draws with, for rows, controls, source-code
 * and CSS text, progress bars, section headers and success or error states. Each color is parsed
 * from an eight-digit hex string by ColorsHelper.GetColorFromHex, and most brushes wrap the Color
 * field declared just above them. The static constructor then freezes most of these brushes once,
 * after every field initializer has run. Frozen brushes cannot be changed and can be used from any
 * thread.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Common.WPF;
// ReSharper disable UnusedMember.Global
// ReSharper disable once CheckNamespace

namespace Prirodor.Base;

public static class AppColors {
    /// <summary>
    /// Brushes.DarkGray is a predefined brush that WPF already supplies frozen, so it does not
    /// appear in the static constructor's Freeze list.
    /// </summary>
    public static readonly Brush MainSeparatorBorderBrush = Brushes.DarkGray;
    /// <summary>
    /// Static field initializers run in the order they are written, so each Color must stay above
    /// the brush built from it. If a brush were moved above its color, it would read
    /// default(Color), which has zero alpha and so draws nothing.
    /// </summary>
    public static readonly Color EvenRowColor = ColorsHelper.GetColorFromHex("#FFF2F9F3");
    public static readonly Brush EvenRowBrush = new SolidColorBrush(EvenRowColor);
    public static readonly Color OddRowColor = ColorsHelper.GetColorFromHex("#FFEDF2FC");
    public static readonly Brush OddRowBrush = new SolidColorBrush(OddRowColor);
    /// <summary>
    /// The first hex pair is alpha in the #AARRGGBB form these strings follow, so FC (252 of 255)
    /// leaves this row color slightly see-through, unlike the FF even and odd rows.
    /// </summary>
    public static readonly Color AlternateRowColor = ColorsHelper.GetColorFromHex("#FCFDEEEE");
    public static readonly Brush AlternateRowBrush = new SolidColorBrush(AlternateRowColor);

    /// <summary>
    /// FontColor, ControlTextColor and SourceCodeTextColor hold the same value in separate fields,
    /// so each can be changed without affecting the others.
    /// </summary>
    public static readonly Color FontColor = ColorsHelper.GetColorFromHex("#FF000000");
    public static readonly Brush FontBrush = new SolidColorBrush(FontColor);

    public static readonly Color ControlColor = ColorsHelper.GetColorFromHex("#FFF0F0F0");
    public static readonly Brush ControlBrush = new SolidColorBrush(ControlColor);

    public static readonly Color ControlDarkColor = ColorsHelper.GetColorFromHex("#FFCCCCCC");
    public static readonly Brush ControlDarkBrush = new SolidColorBrush(ControlDarkColor);

    public static readonly Color ControlLightColor = ColorsHelper.GetColorFromHex("#FFE3E3E3");
    public static readonly Brush ControlLightBrush = new SolidColorBrush(ControlLightColor);

    public static readonly Color GrayTextColor = ColorsHelper.GetColorFromHex("#FF707070");
    public static readonly Brush GrayTextBrush = new SolidColorBrush(GrayTextColor);

    public static readonly Color HighlightColor = ColorsHelper.GetColorFromHex("#FF3399FF");
    public static readonly Brush HighlightBrush = new SolidColorBrush(HighlightColor);

    public static readonly Color BorderColor = ColorsHelper.GetColorFromHex("#FF909090");
    public static readonly Brush BorderBrush = new SolidColorBrush(BorderColor);

    public static readonly Color ControlTextColor = ColorsHelper.GetColorFromHex("#FF000000");
    public static readonly Brush ControlTextBrush = new SolidColorBrush(ControlTextColor);

    /// <summary>
    /// Special characters and tag names share one value, while attribute names use a slightly
    /// different shade (CD instead of FF in the last pair).
    /// </summary>
    public static readonly Color SourceCodeSpecialCharsColor = ColorsHelper.GetColorFromHex("#FF0000FF");
    public static readonly Brush SourceCodeSpecialCharsBrush = new SolidColorBrush(SourceCodeSpecialCharsColor);

    public static readonly Color SourceCodeTagNamesColor = ColorsHelper.GetColorFromHex("#FF0000FF");
    public static readonly Brush SourceCodeTagNamesBrush = new SolidColorBrush(SourceCodeTagNamesColor);

    public static readonly Color SourceCodeAttributeNamesColor = ColorsHelper.GetColorFromHex("#FF0000CD");
    public static readonly Brush SourceCodeAttributeNamesBrush = new SolidColorBrush(SourceCodeAttributeNamesColor);

    public static readonly Color SourceCodeAttributeValuesColor = ColorsHelper.GetColorFromHex("#FFA31515");
    public static readonly Brush SourceCodeAttributeValuesBrush = new SolidColorBrush(SourceCodeAttributeValuesColor);

    public static readonly Color SourceCodeCommentsColor = ColorsHelper.GetColorFromHex("#FF006400");
    public static readonly Brush SourceCodeCommentsBrush = new SolidColorBrush(SourceCodeCommentsColor);

    public static readonly Color SourceCodeTextColor = ColorsHelper.GetColorFromHex("#FF000000");
    public static readonly Brush SourceCodeTextBrush = new SolidColorBrush(SourceCodeTextColor);

    /// <summary>
    /// An alpha of 80 (128 of 255) makes this highlight about half opaque, so the text under it
    /// stays visible.
    /// </summary>
    public static readonly Color SourceCodeHighlightColor = ColorsHelper.GetColorFromHex("#80FFC96A");
    public static readonly Brush SourceCodeHighlightBrush = new SolidColorBrush(SourceCodeHighlightColor);


    /// <summary>
    /// The CSS brushes have no matching Color field; callers that need a Color must read it from
    /// the brush.
    /// </summary>
    public static readonly Brush CssNameBrush = new SolidColorBrush(ColorsHelper.GetColorFromHex("#FFA31515"));
    public static readonly Brush CssKeyBrush = new SolidColorBrush(ColorsHelper.GetColorFromHex("#FF0000FF"));
    public static readonly Brush CssValueBrush = new SolidColorBrush(ColorsHelper.GetColorFromHex("#FF808080"));

    /// <summary>
    /// Despite their names these fields are brushes. Their hex values match SuccessColor and
    /// ErrorColor below, but they are separate instances, so editing one pair does not change the
    /// other.
    /// </summary>
    public static readonly Brush DefaultProgressBarColor = new SolidColorBrush(ColorsHelper.GetColorFromHex("#FF35653F"));
    public static readonly Brush ErrorsProgressBarColor = new SolidColorBrush(ColorsHelper.GetColorFromHex("#FF8F0808"));


    public static readonly Color PrirodorColor = ColorsHelper.GetColorFromHex("#FF006bd6");
    public static readonly Brush PrirodorBrush = new SolidColorBrush(PrirodorColor);


    /// <summary>
    /// The section colors are exposed only as Color values; any brush for them has to be built and
    /// frozen by the caller.
    /// </summary>
    public static readonly Color ProjectSettingsSectionColor = ColorsHelper.GetColorFromHex("#FFFCFA5F");
    public static readonly Color SummarizedResultsSectionColor = ColorsHelper.GetColorFromHex("#FF79D900");
    public static readonly Color DetailedResultsSectionColor = ColorsHelper.GetColorFromHex("#FF00C2CC");
    public static readonly Color ReportsSectionColor = ColorsHelper.GetColorFromHex("#FFE062C9");
    public static readonly Color ToolsSectionColor = ColorsHelper.GetColorFromHex("#FF4B7FFC");
    public static readonly Color PostAnalysisToolsSectionColor = ColorsHelper.GetColorFromHex("#FFC97100");
    public static readonly Color SettingsSectionColor = ColorsHelper.GetColorFromHex("#FF666666");


    public static readonly Color SuccessColor = ColorsHelper.GetColorFromHex("#FF35653F");
    public static readonly Brush SuccessBrush = new SolidColorBrush(SuccessColor);

    public static readonly Color ErrorColor = ColorsHelper.GetColorFromHex("#FF8F0808");
    public static readonly Brush ErrorBrush = new SolidColorBrush(ErrorColor);
    public static readonly Color SearchTextBoxHighlightColor = Colors.LightGoldenrodYellow;
    /// <summary>
    /// A static constructor runs after all static field initializers, so every brush already exists
    /// when it is frozen. Calling a setter on a frozen brush throws InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static AppColors() {
        EvenRowBrush.Freeze();
        OddRowBrush.Freeze();
        FontBrush.Freeze();
        ControlBrush.Freeze();
        ControlDarkBrush.Freeze();
        ControlLightBrush.Freeze();
        GrayTextBrush.Freeze();
        HighlightBrush.Freeze();
        BorderBrush.Freeze();
        ControlTextBrush.Freeze();
        SourceCodeSpecialCharsBrush.Freeze();
        SourceCodeTagNamesBrush.Freeze();
        SourceCodeAttributeNamesBrush.Freeze();
        SourceCodeAttributeValuesBrush.Freeze();
        SourceCodeCommentsBrush.Freeze();
        SourceCodeTextBrush.Freeze();
        SourceCodeHighlightBrush.Freeze();
        CssNameBrush.Freeze();
        CssKeyBrush.Freeze();
        CssValueBrush.Freeze();
        DefaultProgressBarColor.Freeze();
        ErrorsProgressBarColor.Freeze();
        SuccessBrush.Freeze();
        ErrorBrush.Freeze();
    }
}
