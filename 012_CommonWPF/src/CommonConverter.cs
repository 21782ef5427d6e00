/*
 * Declares the CommonConverter enumeration, a flat list of named choices whose integer values come
 * only from their order of declaration, since no member sets an explicit value.
 */
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Point = System.Windows.Point;

namespace Common.WPF
{
  public enum CommonConverter
  {
    /// <summary>
    /// The first member takes the value 0, and each later member is one more, so TimeAgo at the end
    /// is 57.
    /// </summary>
    BooleanToVisibility,
    BooleanAnd,
    BooleanAndVisibility,
    BooleanOr,
    BooleanOrVisibility,
    BooleanToFontWeight,
    BooleanToString,
    BorderBrushToThickness,
    ColorToSolidColorBrush,
    ContainsMulti,
    ContainsString,
    ContainsStringToVisibility,
    CountToBoolean,
    CountToVisibility,
    DoubleToGridLength,
    EnabledToOpacity,
    EnumerableToLines,
    EnumDescription,
    EnumDisplayName,
    EnumFlagToBoolean,
    EnumToBoolean,
    EnumToInteger,
    EnumToVisibility,
    EnumToVisibilityInverted,
    HtmlDecode,
    ChangeAlpha,
    InvertColor,
    InvertedBoolean,
    InvertedBooleanToVisibility,
    IsBiggerThan,
    IsSmallerThan,
    NotNullAndEmptyCollection,
    NotNullAndEmptyCollectionToVisibility,
    NotNullToBoolean,
    NotNullToVisibility,
    NullToVisibility,
    Plus,
    Size,
    SpeedToString,
    StopwatchToWords,
    StringFormat,
    ValueFormat,
    StringToBoolean,
    StringToVisibility,
    StringTrimToLength,
    Subtract,
    TimeToString,
    UniversalValue,
    WindowStateToVisibility,
    StringJoin,
    BooleanToUnderlineDecoration,
    EnumerableToVisibility,
    VisibilityToBoolean,
    FilePathToName,
    CountFormat,
    TypeToVisibility,
    NotNullAndEmptyCollectionsAndToVisibility,
    /// <summary>
    /// Adding new members after this one keeps every existing value; inserting one higher up shifts
    /// each later member's integer by one.
    /// </summary>
    TimeAgo,
  }
}
