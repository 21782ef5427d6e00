using System;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a page within a <see cref="Wizard"/>.
    /// </summary>
    public class WizardPage : TransitioningSelectorItem
    {
        /// <summary>
        /// Defines the <see cref="BackRequested"/> routed event.
        /// </summary>
        public static readonly RoutedEvent BackRequestedEvent;
        /// <summary>
        /// Defines the <see cref="CancelRequested"/> routed event.
        /// </summary>
        public static readonly RoutedEvent CancelRequestedEvent;
        /// <summary>
        /// Defines the <see cref="FinishRequested"/> routed event.
        /// </summary>
        public static readonly RoutedEvent FinishRequestedEvent;
        /// <summary>
        /// Defines the <see cref="HelpRequested"/> routed event.
        /// </summary>
        public static readonly RoutedEvent HelpRequestedEvent;
        /// <summary>
        /// Defines the <see cref="NextRequested"/> routed event.
        /// </summary>
        public static readonly RoutedEvent NextRequestedEvent;

        /// <summary>
        /// Defines the <see cref="BackButtonState"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackButtonStateProperty;
        /// <summary>
        /// Defines the <see cref="BackRequestedCallback"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackRequestedCallbackProperty;
        /// <summary>
        /// Defines the <see cref="CancelButtonContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelButtonContentProperty;
        /// <summary>
        /// Defines the <see cref="CancelButtonState"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelButtonStateProperty;
        /// <summary>
        /// Defines the <see cref="CancelRequestedCallback"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelRequestedCallbackProperty;
        /// <summary>
        /// Defines the <see cref="FinishButtonContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FinishButtonContentProperty;
        /// <summary>
        /// Defines the <see cref="FinishButtonState"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FinishButtonStateProperty;
        /// <summary>
        /// Defines the <see cref="FinishRequestedCallback"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FinishRequestedCallbackProperty;
        /// <summary>
        /// Defines the <see cref="HelpButtonContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HelpButtonContentProperty;
        /// <summary>
        /// Defines the <see cref="HelpButtonState"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HelpButtonStateProperty;
        /// <summary>
        /// Defines the <see cref="HelpRequestedCallback"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HelpRequestedCallbackProperty;
        /// <summary>
        /// Defines the <see cref="Icon"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IconProperty;
        /// <summary>
        /// Defines the <see cref="IconTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IconTemplateProperty;
        /// <summary>
        /// Defines the <see cref="NextButtonContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NextButtonContentProperty;
        /// <summary>
        /// Defines the <see cref="NextButtonState"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NextButtonStateProperty;
        /// <summary>
        /// Defines the <see cref="NextRequestedCallback"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NextRequestedCallbackProperty;

        /// <summary>
        /// Initializes the <see cref="WizardPage"/> class.
        /// </summary>
        static WizardPage()
        {
            #region Events

            // The page shares the Wizard's routed event identities, so a handler added for either
            // type hears events raised on the page.
            BackRequestedEvent = Wizard.BackRequestedEvent.AddOwner(typeof(WizardPage));
            CancelRequestedEvent = Wizard.CancelRequestedEvent.AddOwner(typeof(WizardPage));
            FinishRequestedEvent = Wizard.FinishRequestedEvent.AddOwner(typeof(WizardPage));
            HelpRequestedEvent = Wizard.HelpRequestedEvent.AddOwner(typeof(WizardPage));
            NextRequestedEvent = Wizard.NextRequestedEvent.AddOwner(typeof(WizardPage));

            #endregion

            #region Dependency Properties

            // AddOwner with new metadata gives the page its own default of Auto and a change
            // callback, while keeping the property identity shared with Wizard.
            BackButtonStateProperty = Wizard.BackButtonStateProperty.AddOwner(typeof(WizardPage), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
            {
                var wizardPage = (WizardPage)s;
                // A page that is not attached, or not the page being shown, must not change the
                // wizard's buttons; its state is kept until the page becomes current.
                if (wizardPage.ParentWizard != null && wizardPage == wizardPage.ParentWizard.CurrentPage)
                {
                    // Pushes the new state at once, so changing the property on the visible page
                    // updates the button while the page is shown.
                    wizardPage.ParentWizard.ApplyBackButtonState((WizardButtonState)e.NewValue);
                }
            }));
            BackRequestedCallbackProperty = Wizard.BackRequestedCallbackProperty.AddOwner(typeof(WizardPage));
            CancelButtonContentProperty = Wizard.CancelButtonContentProperty.AddOwner(typeof(WizardPage));
            // Works the same way as the back button state: only the current page forwards its
            // value to the wizard.
            CancelButtonStateProperty = Wizard.CancelButtonStateProperty.AddOwner(typeof(WizardPage), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
            {
                var wizardPage = (WizardPage)s;
                if (wizardPage.ParentWizard != null && wizardPage == wizardPage.ParentWizard.CurrentPage)
                {
                    wizardPage.ParentWizard.ApplyCancelButtonState((WizardButtonState)e.NewValue);
                }
            }));
            CancelRequestedCallbackProperty = Wizard.CancelRequestedCallbackProperty.AddOwner(typeof(WizardPage));
            FinishButtonContentProperty = Wizard.FinishButtonContentProperty.AddOwner(typeof(WizardPage));
            // Works the same way as the back button state: only the current page forwards its
            // value to the wizard.
            FinishButtonStateProperty = Wizard.FinishButtonStateProperty.AddOwner(typeof(WizardPage), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
            {
                var wizardPage = (WizardPage)s;
                if (wizardPage.ParentWizard != null && wizardPage == wizardPage.ParentWizard.CurrentPage)
                {
                    wizardPage.ParentWizard.ApplyFinishButtonState((WizardButtonState)e.NewValue);
                }
            }));
            FinishRequestedCallbackProperty = Wizard.FinishRequestedCallbackProperty.AddOwner(typeof(WizardPage));
            HelpButtonContentProperty = Wizard.HelpButtonContentProperty.AddOwner(typeof(WizardPage));
            // Unlike the other button states, this is a new registration rather than an AddOwner
            // of a Wizard property, so it is a separate property with its own identity.
            HelpButtonStateProperty = DependencyProperty.Register("HelpButtonState", typeof(WizardButtonState), typeof(WizardPage), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
            {
                var wizardPage = (WizardPage)s;
                if (wizardPage.ParentWizard != null && wizardPage == wizardPage.ParentWizard.CurrentPage)
                {
                    wizardPage.ParentWizard.ApplyHelpButtonState((WizardButtonState)e.NewValue);
                }
            }));
            HelpRequestedCallbackProperty = Wizard.HelpRequestedCallbackProperty.AddOwner(typeof(WizardPage));
            // Registered here and not shared with Wizard, so the icon belongs to each page.
            IconProperty = DependencyProperty.Register("Icon", typeof(object), typeof(WizardPage), new PropertyMetadata(null));
            IconTemplateProperty = Wizard.IconTemplateProperty.AddOwner(typeof(WizardPage));
            NextButtonContentProperty = Wizard.NextButtonContentProperty.AddOwner(typeof(WizardPage));
            // Works the same way as the back button state: only the current page forwards its
            // value to the wizard.
            NextButtonStateProperty = Wizard.NextButtonStateProperty.AddOwner(typeof(WizardPage), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
            {
                var wizardPage = (WizardPage)s;
                if (wizardPage.ParentWizard != null && wizardPage == wizardPage.ParentWizard.CurrentPage)
                {
                    wizardPage.ParentWizard.ApplyNextButtonState((WizardButtonState)e.NewValue);
                }
            }));
            NextRequestedCallbackProperty = Wizard.NextRequestedCallbackProperty.AddOwner(typeof(WizardPage));

            #endregion

            DefaultStyleKeyProperty.OverrideMetadata(typeof(WizardPage), new FrameworkPropertyMetadata(typeof(WizardPage)));
        }

        /// <summary>
        /// Gets or sets the <see cref="Wizard"/> that the page is currently associated with.
        /// </summary>
        internal Wizard ParentWizard { get; set; }

        #region Public Events

        /// <summary>
        /// Sent when the <see cref="WizardPage"/> needs to go back a step in the path that has been predefined by the wizard application.
        /// </summary>
        public event WizardNavigationRequestEventHandler BackRequested
        {
            add { AddHandler(BackRequestedEvent, value); }
            remove { RemoveHandler(BackRequestedEvent, value); }
        }
        /// <summary>
        /// Sent when cancelling is requested for the <see cref="WizardPage"/>.
        /// </summary>
        public event WizardEventHandler CancelRequested
        {
            add { AddHandler(CancelRequestedEvent, value); }
            remove { RemoveHandler(CancelRequestedEvent, value); }
        }
        /// <summary>
        /// Sent when finishing is requested for the <see cref="WizardPage"/>.
        /// </summary>
        public event WizardEventHandler FinishRequested
        {
            add { AddHandler(FinishRequestedEvent, value); }
            remove { RemoveHandler(FinishRequestedEvent, value); }
        }
        /// <summary>
        /// Sent when help is requested for the <see cref="WizardPage"/>.
        /// </summary>
        public event WizardEventHandler HelpRequested
        {
            add { AddHandler(HelpRequestedEvent, value); }
            remove { RemoveHandler(HelpRequestedEvent, value); }
        }
        /// <summary>
        /// Sent when the <see cref="WizardPage"/> needs to go forward a step in the path that has been predefined by the wizard application.
        /// </summary>
        public event WizardNavigationRequestEventHandler NextRequested
        {
            add { AddHandler(NextRequestedEvent, value); }
            remove { RemoveHandler(NextRequestedEvent, value); }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the state of the <see cref="Wizard"/> back button when the page is loaded.
        /// </summary>
        public WizardButtonState BackButtonState
        {
            get { return (WizardButtonState)GetValue(BackButtonStateProperty); }
            set { SetCurrentValue(BackButtonStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the callback that will be raised when the <see cref="BackRequested"/> event occurs.
        /// </summary>
        public WizardNavigationCallback BackRequestedCallback
        {
            get { return (WizardNavigationCallback)GetValue(BackRequestedCallbackProperty); }
            set { SetCurrentValue(BackRequestedCallbackProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content of the <see cref="Wizard"/> cancel button.
        /// </summary>
        public object CancelButtonContent
        {
            get { return GetValue(CancelButtonContentProperty); }
            set { SetCurrentValue(CancelButtonContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the state of the <see cref="Wizard"/> cancel button when the page is loaded.
        /// </summary>
        public WizardButtonState CancelButtonState
        {
            get { return (WizardButtonState)GetValue(CancelButtonStateProperty); }
            set { SetCurrentValue(CancelButtonStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the callback that will be raised when the <see cref="CancelRequested"/> event occurs.
        /// </summary>
        public Predicate<object> CancelRequestedCallback
        {
            get { return (Predicate<object>)GetValue(CancelRequestedCallbackProperty); }
            // SetValue, unlike the other setters here, replaces any binding on the property.
            set { SetValue(CancelRequestedCallbackProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content of the <see cref="Wizard"/> finish button.
        /// </summary>
        public object FinishButtonContent
        {
            get { return GetValue(FinishButtonContentProperty); }
            set { SetCurrentValue(FinishButtonContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the state of the <see cref="Wizard"/> finish button when the page is loaded.
        /// </summary>
        public WizardButtonState FinishButtonState
        {
            get { return (WizardButtonState)GetValue(FinishButtonStateProperty); }
            set { SetCurrentValue(FinishButtonStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the callback that will be raised when the <see cref="FinishRequested"/> event occurs.
        /// </summary>
        public Predicate<object> FinishRequestedCallback
        {
            get { return (Predicate<object>)GetValue(FinishRequestedCallbackProperty); }
            set { SetValue(FinishRequestedCallbackProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content of the <see cref="Wizard"/> help button.
        /// </summary>
        public object HelpButtonContent
        {
            get { return GetValue(HelpButtonContentProperty); }
            set { SetCurrentValue(HelpButtonContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the state of the <see cref="Wizard"/> help button when the page is loaded.
        /// </summary>
        public WizardButtonState HelpButtonState
        {
            get { return (WizardButtonState)GetValue(HelpButtonStateProperty); }
            set { SetCurrentValue(HelpButtonStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the callback that will be raised when the <see cref="HelpRequested"/> event occurs.
        /// </summary>
        public Action<object> HelpRequestedCallback
        {
            get { return (Action<object>)GetValue(HelpRequestedCallbackProperty); }
            set { SetValue(HelpRequestedCallbackProperty, value); }
        }

        /// <summary>
        /// Gets or sets the icon that will be displayed for the current <see cref="WizardPage"/>.
        /// </summary>
        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetCurrentValue(IconProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template of the wizard page icon.
        /// </summary>
        public DataTemplate IconTemplate
        {
            get { return (DataTemplate)GetValue(IconTemplateProperty); }
            set { SetCurrentValue(IconTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content of the <see cref="Wizard"/> next button.
        /// </summary>
        public object NextButtonContent
        {
            get { return GetValue(NextButtonContentProperty); }
            // SetValue, unlike the other setters here, replaces any binding on the property.
            set { SetValue(NextButtonContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the state of the <see cref="Wizard"/> next button when the page is loaded.
        /// </summary>
        public WizardButtonState NextButtonState
        {
            get { return (WizardButtonState)GetValue(NextButtonStateProperty); }
            set { SetCurrentValue(NextButtonStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the callback that will be raised when the <see cref="NextRequested"/> event occurs.
        /// </summary>
        public WizardNavigationCallback NextRequestedCallback
        {
            get { return (WizardNavigationCallback)GetValue(NextRequestedCallbackProperty); }
            set { SetCurrentValue(NextRequestedCallbackProperty, value); }
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// Called when the <see cref="NextRequested"/> event occurs.
        /// </summary>
        /// <param name="args">The event data.</param>
        protected internal virtual void OnNextRequested(WizardNavigationRequestEventArgs args)
        {
            // Raises the event on the page itself; because the event is shared with Wizard, it
            // then routes according to its routing strategy.
            RaiseEvent(args);
        }

        /// <summary>
        /// Called when the <see cref="HelpRequested"/> event occurs.
        /// </summary>
        /// <param name="args">The event data.</param>
        protected internal virtual void OnHelpRequested(WizardEventArgs args)
        {
            RaiseEvent(args);
        }

        /// <summary>
        /// Called when the <see cref="CancelRequested"/> event occurs.
        /// </summary>
        /// <param name="args">The event data.</param>
        protected internal virtual void OnCancelRequested(WizardEventArgs args)
        {
            RaiseEvent(args);
        }

        /// <summary>
        /// Called when the <see cref="FinishRequested"/> event occurs.
        /// </summary>
        /// <param name="args">The event data.</param>
        protected internal virtual void OnFinishRequested(WizardEventArgs args)
        {
            RaiseEvent(args);
        }

        /// <summary>
        /// Called when the <see cref="BackRequested"/> event occurs.
        /// </summary>
        /// <param name="args">The event data.</param>
        protected internal virtual void OnNavigateBackRequested(WizardNavigationRequestEventArgs args)
        {
            RaiseEvent(args);
        }

        #endregion
    }

}
