/*
 * Holds two enums whose first members, None and Split, are their zero defaults.
 */
namespace Common.WPF
{
  public enum GridReorderOption
  {
    None,
    SwapRows
  }

  public enum SplitButtonMode
  {
    Split,
    Dropdown,
    Button
  }
}
