/*
 * Shows a modal window listing several links and returns the one the user picks. Choose checks the
 * array, registers the window with the app hub, binds the links through the Links dependency
 * property and blocks in ShowDialog until a button handler stores its link in _chosenLink and
 * closes the window.
 */
using System;
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Libraries.LinksChecking;
using Common;
using Common.WPF;

namespace Prirodor.UI.Dialogs
{
    public partial class ChooseUrlDialog : WindowBase
    {
        public static readonly DependencyProperty LinksProperty = DependencyProperty.Register("Links",
            typeof (System.Collections.Generic.IEnumerable<Link>), typeof (ChooseUrlDialog));

        private Link _chosenLink;


        public System.Collections.Generic.IEnumerable<Link> Links
        {
            get => GetValue(LinksProperty) as System.Collections.Generic.IEnumerable<Link>;
            set => SetValue(LinksProperty, value);
        }


        public ChooseUrlDialog()
        {
            InitializeComponent();
        }

        public static Link Choose(Link[] links)
        {
            if (links == null)
            {
                throw new ArgumentNullException(nameof(links));
            }
            if (links.Length < 2)
            {
                throw new ArgumentException("1 or less links");
            }

            var dialog = new ChooseUrlDialog();
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(dialog);
            dialog.Links = links;
            dialog.ShowDialog();

            // Null when the window is closed without pressing a link button, since only the click
            // handler sets this field.
            return dialog._chosenLink;
        }

        #region Event Handlers

        private void Generic_Button_OnClick(object sender, RoutedEventArgs e)
        {
            // Each button's Tag carries the Link it stands for.
            var link = (Link) ((SplitButton) sender).Tag;
            _chosenLink = link;
            Close();
        }

        #endregion
    }
}
