/*
 * A modal window, titled with the product name, that shows the product website as link text. Open
 * sets the link URL and text through an object initializer before ShowDialog, so both are in place
 * before the user can click. Clicking the link opens the URL and closes the window, and the button
 * only closes it.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Support;
using Common;
using Common.WPF;

namespace Prirodor.UI.Dialogs 
{
    /// <summary>
    /// Interaction logic for ExpiredVersionWindow.xaml
    /// </summary>
    public partial class ExpiredVersionWindow : WindowBase
    {
        private string _link;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExpiredVersionWindow()
        {
            InitializeComponent();

            var softwareDefaults = Locator.Instance.GetInstance<ISoftwareDefaults>();
            Title = softwareDefaults.ProductName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Open()
        {
            // Show modal
            new ExpiredVersionWindow
            {
                // _link is assigned only here. A window created with just the constructor keeps it
                // null.
                _link = ApplicationLinks.GetUrl(PermalinkUrl.Home),
                _linkTextBlock =
                {
                    Text = ApplicationLinks.Website
                }
            }.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindowButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLink_MouseUp(object sender, MouseButtonEventArgs e)
        {
            NetHelper.OpenUrl(_link);
            // Closes after handing off the URL, so one click both opens the page and dismisses the
            // dialog.
            this.Close();
        }
    }
}
