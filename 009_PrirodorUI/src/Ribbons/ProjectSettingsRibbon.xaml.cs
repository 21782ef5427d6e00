/*
 * Fills the ribbon's templates menu with one small button per project template from the shared
 * IProjectTemplates service, each sending TemplatesCommands.Apply with its template as the command
 * parameter. The list is first built when the tab loads and is rebuilt from scratch whenever the
 * service raises Changed.
 */
using Prirodor.Base;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Prirodor.UI.ProjectSettingsControls;
using Common;
using Common.Res;
using DevComponents.WpfRibbon;
using System;
using System.Windows;

namespace Prirodor.UI.Ribbons
{
    public partial class ProjectSettingsRibbon : RibbonTab
    {
        private readonly IProjectTemplates _projectTemplates;

        public ProjectSettingsRibbon()
        {
            // The template service is resolved before InitializeComponent, so _projectTemplates is
            // set before the tab loads.
            _projectTemplates = Locator.Instance.GetInstance<IProjectTemplates>();
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The Changed handler is attached only once the tab has loaded, and the first build
            // runs right after it.
            _projectTemplates.Changed += _projectTemplates_Changed;
            UpdateTemplates();
        }

        private void UpdateTemplates()
        {
            var templates = _projectTemplates.Items;
            // Clearing first means each rebuild replaces the old entries instead of adding to
            // them.
            _templatesMenuItem.Items.Clear();

            if (templates.Count > 0)
            {
                foreach (ProjectTemplate template in templates)
                {
                    // The tooltip gets the description on a new line only when it is non-empty;
                    // otherwise the null argument formats as an empty string.
                    _templatesMenuItem.Items.Add(new ButtonDropDown()
                    {
                        Header = global::Common.WPF.WpfHelper.EscapeMenuItem(template.Name),
                        PartVisibility = eButtonPartVisibility.Button,
                        Style = UIHelper.GetStyle(AppStyle.RibbonSmallButton),

                        Command = TemplatesCommands.Apply,
                        CommandParameter = template,

                        ToolTip = string.Format(CommonResources.Help_ApplyTemplateFormat, template.Name, 
                            !string.IsNullOrEmpty(template.Description) ? $"\n{template.Description}" : null)
                    });
                }
            }
            else
            {
                // With no templates, one disabled placeholder item is shown so the menu is not
                // empty.
                _templatesMenuItem.Items.Add(new ButtonDropDown()
                {
                    Header = CommonResources.Title_NoTemplates,
                    IsEnabled = false,
                    PartVisibility = eButtonPartVisibility.Button,
                    Style = UIHelper.GetStyle(AppStyle.RibbonSmallButton)
                });
            }
        }

        private void _projectTemplates_Changed(object sender, EventArgs e)
        {
            UpdateTemplates();
        }
    }
}
