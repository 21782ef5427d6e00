/*
 * Lets the user store the current project's settings and a chosen set of properties as a project
 * template. The template can go under a new name or replace an existing template that is not
 * frozen. SaveTemplate is the entry point: it builds the dialog for a project, registers it with
 * the app hub and shows it modally. The constructor loads the non-frozen templates, sorted by
 * name, into the combo box. On load the dialog fills the properties control and preselects the
 * first template. CanSave decides when the save command is enabled. Save removes any template
 * being replaced, then SaveNewTemplate stores the new one.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Libraries.Projects;
using Common;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Common.Res;

namespace Prirodor.UI.Dialogs
{
    /// <summary>
    /// Dialog window to save a project template.
    /// </summary>
    public partial class SaveTemplateDialog : WindowBase
    {
        /// <summary>
        /// OnTextKeyDown checks and executes this command when Return is pressed.
        /// </summary>
        public static readonly RoutedUICommand SaveCommand = new RoutedUICommand("Save", "Save",
            typeof (SaveTemplateDialog));

        public static readonly DependencyProperty TemplateNameProperty =
            DependencyProperty.Register("TemplateName", typeof (string), typeof (SaveTemplateDialog));

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof (string), typeof (SaveTemplateDialog));

        /// <summary>
        /// Each change runs ChangedExistingTemplate, which may copy the selected template's
        /// description into Description.
        /// </summary>
        public static readonly DependencyProperty ExistingTemplateProperty =
            DependencyProperty.Register("ExistingTemplate", typeof (ProjectTemplate), typeof (SaveTemplateDialog),
                new PropertyMetadata(ChangedExistingTemplate));

        public string TemplateName
        {
            get { return GetValue(TemplateNameProperty) as string; }
            set { SetValue(TemplateNameProperty, value); }
        }

        public ProjectTemplate ExistingTemplate
        {
            get { return GetValue(ExistingTemplateProperty) as ProjectTemplate; }
            set { SetValue(ExistingTemplateProperty, value); }
        }

        public string Description
        {
            get { return GetValue(DescriptionProperty) as string; }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// Only the private constructor sets this, so SaveNewTemplate needs an instance created
        /// through SaveTemplate; otherwise _project is null.
        /// </summary>
        private readonly Project _project;
        private readonly ProjectTemplate[] _templates;
        private readonly IProjectTemplates _projectTemplates;
        private readonly IDialogHelper _dialogHelper;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SaveTemplateDialog()
        {
            _projectTemplates = Locator.Instance.GetInstance<IProjectTemplates>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();

            InitializeComponent();

            Loaded += OnLoaded;

            // Frozen templates are left out, so they can never be chosen for overwriting. Sorting
            // by name makes First() in OnLoaded the alphabetically first template.
            _templates = _projectTemplates.Items.Where(i => !i.IsFrozen)
                .OrderBy(i => i.Name)
                .ToArray();

            _comboBox.ItemsSource = _templates;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="project"></param>
        private SaveTemplateDialog(Project project)
            : this()
        {
            _project = project;
        }

        /// <summary>
        /// Saves the current project as a template.
        /// </summary>
        /// <param name="project"></param>
        public static void SaveTemplate(Project project)
        {
            // Checked before the dialog is built, because SaveNewTemplate later reads
            // _project.Settings.
            if (project == null) throw new ArgumentNullException("project");

            var dialog = new SaveTemplateDialog(project);
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(dialog);
            dialog.ShowDialog();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _propertiesControl.AddAll();

            // With no editable templates, the existing-template option is disabled and
            // ExistingTemplate stays null, so only the new-name path can satisfy CanSave.
            if (_templates.Length > 0)
            {
                ExistingTemplate = _templates.First();
            }
            else
            {
                _existingTemplateRadioButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Property change handler for existing templates.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void ChangedExistingTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (SaveTemplateDialog)d;
            if (control.ExistingTemplate != null)
            {
                // The description is replaced only while the existing-template option is checked,
                // so text typed for a new template is kept when the combo selection changes.
                if (control._existingTemplateRadioButton.IsChecked == true)
                {
                    control.Description = control.ExistingTemplate.Description;
                }
            }
        }

        /// <summary>
        /// Determines whether the save command can be executed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CanSave(object sender, CanExecuteRoutedEventArgs e)
        {
            // Each check ties a radio button to its own input, so a value left over from the other
            // mode cannot enable saving. For example, a name of "   " with the new-template option
            // checked gives false even if ExistingTemplate is set.
            var isTemplateNameEntered = _newTemplateRadioButton.IsChecked == true && !string.IsNullOrWhiteSpace(TemplateName);
            var isExistingTemplateSelected = _existingTemplateRadioButton.IsChecked == true && ExistingTemplate != null;
            var isNameOk = isTemplateNameEntered || isExistingTemplateSelected;
            // Saving also needs at least one property listed in the properties control; an empty
            // list keeps the command disabled.
            var hasSelectedProperties = _propertiesControl.Properties.Count > 0;
            e.CanExecute = isNameOk && hasSelectedProperties;
        }

        /// <summary>
        /// Executes saving.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save(object sender, ExecutedRoutedEventArgs e)
        {
            // Determines whether a new template name is provided
            if (_newTemplateRadioButton.IsChecked == true)
            {
                // The name is trimmed so that the lookup and the stored name match. CanSave has
                // already ruled out an empty or whitespace name.
                var templateName = TemplateName.Trim();
                var existingTemplate = _projectTemplates.GetByName(templateName);

                if (existingTemplate != null)
                {
                    // If the user declines, the method returns early: nothing is removed or saved,
                    // and the dialog stays open.
                    if (_dialogHelper.ShowYesNo(CommonResources.DialogText_TemplateOverwrite, CommonResources.Title_SaveTemplate))
                    {
                        _projectTemplates.Remove(existingTemplate);
                    }
                    else
                    {
                        return;
                    }
                }
                SaveNewTemplate(templateName);
            }
            else
            {
                // Otherwise selected existing template will be overwritten
                var templateName = ExistingTemplate.Name;
                // The old entry is removed and a new template is saved under the same name. Its
                // description comes from the dialog's Description field, not from the removed
                // template.
                _projectTemplates.Remove(ExistingTemplate);
                SaveNewTemplate(templateName);
            }

            // Only the two saving paths reach here, so the dialog closes and the notification
            // shows only after a save.
            Close();

            AppHub.ShowNotification(CommonResources.Notification_TemplateSaved);
        }

        /// <summary>
        /// Saves given name as template.
        /// </summary>
        /// <param name="templateName"></param>
        private void SaveNewTemplate(string templateName)
        {
            var template = new ProjectTemplate
            {
                Name = templateName,
                
                Description = Description,
                
                Settings = _project.Settings.Clone()
            };

            // The template records each property by its XmlName, taken from the properties control
            // at save time.
            template.Properties
                .AddRange(_propertiesControl.Properties.Select(p => p.XmlName).ToArray());

            _projectTemplates.Save(template);
        }

        /// <summary>
        /// Intercepts enter in the text box to avoid a beep.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextKeyDown(object sender, KeyEventArgs e)
        {
            // Return is marked handled only when saving is allowed, so invalid input leaves the
            // key event unhandled.
            if (e.Key == Key.Return && SaveCommand.CanExecute(null, this))
            {
                e.Handled = true;
                SaveCommand.Execute(null, this);
            }

            // Escape closes the dialog without saving, whatever the state of the input.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
