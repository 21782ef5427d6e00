namespace Prirodor.Base
{
  /// <summary>
  /// Fixed names and resource addresses of this assembly.
  /// </summary>
  internal static class Constants
  {
    /// <summary>
    /// Vector icon library: DrawingBrushes keyed by VectorIcon (a blank placeholder here).
    /// </summary>
    public const string VectorIconsUri="pack://application:,,,/Prirodor.Base;component/src/Resources/VectorIcons.xaml";

    /// <summary>
    /// Styles keyed by AppStyle (a blank placeholder here).
    /// </summary>
    public const string StylesUri="pack://application:,,,/Prirodor.Base;component/src/Resources/Styles.xaml";

    /// <summary>
    /// Converters keyed by BaseConverter (a blank placeholder here).
    /// </summary>
    public const string ConvertersUri="pack://application:,,,/Prirodor.Base;component/src/Resources/Converters.xaml";
  }
}
