/*
 * Opens a non-modal window whose bindings read the given DNS list lookup result through its
 * DataContext. Open rejects null and registers the window with the app hub before showing it, and
 * OnToolTip forwards global tool-tip events to the status bar.
 */
using System;
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Libraries.Web;
using Common;
using Common.WPF;

namespace Prirodor.UI.Dialogs
{
    public partial class DnsListLookupResultWindow : WindowBase, IToolTipsHandler
    {
        public DnsListLookupResultWindow()
        {
            InitializeComponent();
        }

        public static void Open(DnsListLookupResult item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));

            var window = new DnsListLookupResultWindow();
            window.DataContext = item;

            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(window);
            window.Show();
        }

        public void OnToolTip(GlobalToolTipEventArgs e)
        {
            _statusBar.Handle(e);
        }
    }
}
