// ReSharper disable once CheckNamespace

namespace Common.WPF.Transitions
{
  /// <summary>
  /// Slide is the only transition and also the default value.
  /// </summary>
  public enum PageTransitionType
  {
    Slide
  }
}
