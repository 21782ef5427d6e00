/*
 * Routed event data for a wizard: the page current when the event was raised and, for navigation
 * requests, the destination.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class WizardEventArgs : RoutedEventArgs
	{
        public WizardEventArgs(RoutedEvent routedEvent, object source, object currentPage)
            : base(routedEvent, source)
        {
            CurrentPage = currentPage;
        }

        public object CurrentPage { get; private set; }
	}

    public class WizardNavigationRequestEventArgs : WizardEventArgs
	{
        public WizardNavigationRequestEventArgs(RoutedEvent routedEvent, object source, object currentPage, object destination)
            : base(routedEvent, source, currentPage)
        {
            Destination = destination;
        }

        /// <summary>
        /// Unlike CurrentPage, Destination can be set after construction.
        /// </summary>
        public object Destination { get; set; }

	}
}
