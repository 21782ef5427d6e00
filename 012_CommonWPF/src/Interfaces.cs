/*
 * Declares two interfaces: one reads a vertical-scroll flag, one receives OnToolTip calls.
 */
namespace Common.WPF
{
  public interface IScrollable
  {
    bool CanScrollVertically { get; }
  }

  public interface IToolTipsHandler
  {
    void OnToolTip(GlobalToolTipEventArgs e);
  }
}
