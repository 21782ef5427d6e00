/*
 * Base for wizard pages. It exposes Title, Description, CanContinue and CanFinish as dependency
 * properties so XAML can bind them. It also gives each page the current project, read from its
 * DataContext. Any change to CanContinue, whether from code or from a binding, runs the static
 * callback, which raises CanContinueChanged on that page so a host can update its navigation. A
 * subclass can call OnCloseRequired to raise CloseRequired and ask the host to close.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Wizards
{
    public class BaseWizardControl : UserControl
    {
        /// <summary>
        /// No default value is given, so CanContinue starts false until a page sets it; the
        /// callback is what links this property to the CanContinueChanged event.
        /// </summary>
        public static readonly DependencyProperty CanContinueProperty = DependencyProperty.Register
        (
            "CanContinue",
            typeof (bool),
            typeof (BaseWizardControl),
            new PropertyMetadata ( OnContinueChanged ) );

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register
        (
            "Title",
            typeof (string),
            typeof (BaseWizardControl) );

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register
        (
            "Description",
            typeof (string),
            typeof (BaseWizardControl) );

        /// <summary>
        /// CanFinish defaults to true; pages that must not finish set it to false themselves.
        /// </summary>
        public static readonly DependencyProperty CanFinishProperty = DependencyProperty.Register
        (
            "CanFinish",
            typeof (bool),
            typeof (BaseWizardControl),
            new PropertyMetadata ( true ));


        public string Title
        {
            get { return GetValue ( TitleProperty ) as string; }
            set { SetValue ( TitleProperty, value ); }
        }

        public string Description
        {
            get { return GetValue ( DescriptionProperty ) as string; }
            set { SetValue ( DescriptionProperty, value ); }
        }

        public bool CanContinue
        {
            get { return (bool) GetValue ( CanContinueProperty ); }
            set { SetValue ( CanContinueProperty, value ); }
        }

        public bool CanFinish
        {
            get { return (bool) GetValue ( CanFinishProperty ); }
            set { SetValue ( CanFinishProperty, value ); }
        }

        private static void OnContinueChanged ( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            ( (BaseWizardControl) d ).OnCanContinueChanged ();
        }

        public event System.EventHandler CanContinueChanged;
        public event System.EventHandler CloseRequired;

        private void OnCanContinueChanged ()
        {
            CanContinueChanged?.Invoke ( this, System.EventArgs.Empty );
        }

        protected virtual void OnCloseRequired ()
        {
            CloseRequired?.Invoke ( this, System.EventArgs.Empty );
        }

        /// <summary>
        /// This is null when the DataContext is not a Project. Pages dereference it without a
        /// check, so a Project must be the DataContext before they handle events.
        /// </summary>
        protected Prirodor.Libraries.Projects.Project Project
        {
            get { return DataContext as Prirodor.Libraries.Projects.Project; }
        }
    }
}
