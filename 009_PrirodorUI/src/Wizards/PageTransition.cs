using System;
using System.Windows;
using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Common.WPF.Transitions
{
    /// <summary>
    /// Shows one page at a time; <see cref="ShowPage"/> replaces the current page and raises
    /// <see cref="PageChanged"/>.
    /// </summary>
    public class PageTransition : ContentControl
    {
        public UserControl CurrentPage => Content as UserControl;

        public event EventHandler PageChanged;

        public void ShowPage(UserControl page, bool back)
        {
            Content = page;
            PageChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
