/*
 * Ribbon drop-down button whose feedback click opens the feedback window, passing the window that
 * contains this button.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Prirodor.Base.Support;
using Common.WPF;

namespace Prirodor.Base.Ribbons
{
  public partial class FeedbackQuickButton : ButtonDropDown
  {
    public FeedbackQuickButton()
    {
      InitializeComponent();
    }

    private void OnFeedbackClick(object sender,RoutedEventArgs e)
    {
      FeedbackWindow.Open(Window.GetWindow(this));
    }
  }
}
