/*
 * Final wizard page: it carries a Run flag, true by default, for bindings to read, and saves the
 * current project through the engine when its split button is clicked.
 */
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Common;

namespace Prirodor.UI.Wizards
{
    /// <summary>
    ///     Interaction logic for FinalWizardPart.xaml
    /// </summary>
    public partial class FinalWizardPart
    {
        public static readonly DependencyProperty RunProperty = DependencyProperty.Register
        (
            "Run",
            typeof (bool),
            typeof (FinalWizardPart),
            new PropertyMetadata ( true ));

        public bool Run
        {
            get { return (bool) GetValue ( RunProperty ); }
            set { SetValue ( RunProperty, value ); }
        }

        /// <summary>
        /// The engine is resolved from the locator while the page is being constructed, so an
        /// IEngine must be registered before this page is created.
        /// </summary>
        private readonly IEngine _engine=Locator.Instance.GetInstance<IEngine>();

        public FinalWizardPart ()
        {
            InitializeComponent ();

            Title = Common.Res.CommonResources.FinalWizardPart_Text_Title;
            Description = Common.Res.CommonResources.FinalWizardPart_Text_Description;
            CanContinue = true;

        }

        private void SplitButton_Click ( object sender , RoutedEventArgs e )
        {
            _engine.SaveProject(Project);
        }
    }
}
