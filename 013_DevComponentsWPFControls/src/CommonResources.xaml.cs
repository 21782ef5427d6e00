/*
 * Builds a resource dictionary from its XAML part and exposes ComponentResourceKey fields, so
 * controls and themes can look up its shared brushes, colors, padding and text box style by a
 * typed key instead of a bare string. After the XAML entries are loaded, the constructor adds the
 * system highlight color and highlight text color under two of these keys.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
  /// <summary>
  /// Interaction logic for CommonResources.xaml
  /// </summary>
  public partial class CommonResources : ResourceDictionary
  {
    public CommonResources()
    {
      this.InitializeComponent();

      // set additional values after main initialization so that they don't
      // throw component resource not found exceptions

      this[HighlightColorKey] = SystemColors.HighlightColor;
      // Both colors are read once, when the dictionary is constructed, so a later change to the
      // system colors does not update these entries in an existing instance.
      this[HighlightForegroundColorKey] = SystemColors.HighlightTextColor;
    }

    /// <summary>
    /// Each key pairs this type with a name string, and a ComponentResourceKey matches another key
    /// only when both the type and the name are equal.
    /// </summary>
    public static readonly ComponentResourceKey ForegroundKey = new ComponentResourceKey(typeof(CommonResources), "ForegroundKey");

    public static readonly ComponentResourceKey HighlightKey = new ComponentResourceKey(typeof(CommonResources), "HighlightKey");
    /// <summary>
    /// HighlightColorKey and HighlightForegroundColorKey are the two keys that the constructor
    /// fills in code rather than in XAML.
    /// </summary>
    public static readonly ComponentResourceKey HighlightColorKey = new ComponentResourceKey(typeof(CommonResources), "HighlightColorKey");
    public static readonly ComponentResourceKey HighlightForegroundKey = new ComponentResourceKey(typeof(CommonResources), "HighlightForegroundKey");
    public static readonly ComponentResourceKey HighlightForegroundColorKey = new ComponentResourceKey(typeof(CommonResources), "HighlightForegroundColorKey");

    public static readonly ComponentResourceKey DisabledForegroundKey = new ComponentResourceKey(typeof(CommonResources), "DisabledForegroundKey");

    /// <summary>
    /// The text box keys group a style with its padding, caret, selection, foreground, border and
    /// background resources for the normal, mouse-over and focused states.
    /// </summary>
    public static readonly ComponentResourceKey TextBoxStyleKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxStyleKey");
    public static readonly ComponentResourceKey TextBoxPaddingKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxPaddingKey");
    public static readonly ComponentResourceKey TextBoxCaretBrushKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxCaretBrushKey");
    public static readonly ComponentResourceKey TextBoxSelectionBrushKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxSelectionBrushKey");
    public static readonly ComponentResourceKey TextBoxForegroundKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxForegroundKey");
    public static readonly ComponentResourceKey TextBoxBorderBrushKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxBorderBrushKey");
    public static readonly ComponentResourceKey TextBoxBackgroundKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxBackgroundKey");
    public static readonly ComponentResourceKey TextBoxMouseOverBorderBrushKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxMouseOverBorderBrushKey");
    public static readonly ComponentResourceKey TextBoxMouseOverBackgroundKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxMouseOverBackgroundKey");
    public static readonly ComponentResourceKey TextBoxFocusedBorderBrushKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxFocusedBorderBrushKey");
    public static readonly ComponentResourceKey TextBoxFocusedBackgroundKey = new ComponentResourceKey(typeof(CommonResources), "TextBoxFocusedBackgroundKey");
  }
}
