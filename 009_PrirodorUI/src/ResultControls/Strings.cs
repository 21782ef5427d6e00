namespace Prirodor.Base.Local
{
  /// <summary>
  /// Texts of the result controls' errors.
  /// </summary>
  internal static class Strings
  {
    /// <summary>
    /// {0} is the type of the item.
    /// </summary>
    public const string Item0NotSupportedByControl = "Item {0} is not supported by this control.";
  }
}
