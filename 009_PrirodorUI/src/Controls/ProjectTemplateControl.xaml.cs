/*
 * A WPF control that shows one project template: its property list, and its settings grouped by
 * category as label and text-box rows, with delete, save and export passed on to the template
 * manager. Setting ProjectTemplate runs the change callback, which refills the properties control,
 * scrolls both viewers to the top and rebuilds the settings panel. Only settings whose XmlName
 * appears in the template's Properties are shown, and GetDisplayValue formats their values. The
 * manager and the dialog helper come from the locator in the constructor.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WPF.Controls;
using CommonResources = Common.Res.CommonResources;

namespace Prirodor.UI.Controls
{
    /// <summary>
    /// Interaction logic for ProjectTemplateControl.xaml
    /// </summary>
    public partial class ProjectTemplateControl
    {
        public static readonly RoutedUICommand SaveCommand = new RoutedUICommand("Save", "Save", typeof(ProjectTemplateControl));

        /// <summary>
        /// The callback runs on every new value, including null, so the views always match the
        /// current template.
        /// </summary>
        public static readonly DependencyProperty ProjectTemplateProperty = DependencyProperty.Register("ProjectTemplate", typeof(ProjectTemplate), typeof(ProjectTemplateControl), new PropertyMetadata(OnProjectTemplatePropertyChanged));

        public ProjectTemplate ProjectTemplate
        {
            get { return GetValue(ProjectTemplateProperty) as ProjectTemplate; }
            set { SetValue(ProjectTemplateProperty, value); }
        }

        private readonly IProjectTemplates templateManager;
        private readonly IDialogHelper dialogHelper;

        public ProjectTemplateControl()
        {
            templateManager = Locator.Instance.GetInstance<IProjectTemplates>();
            dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            InitializeComponent();
        }

        private static void OnProjectTemplatePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var control = (ProjectTemplateControl)sender;
            // A null template passes an empty array, which clears the properties control instead
            // of dereferencing null.
            control._propertiesControl.SetData((control.ProjectTemplate == null) ? new string[0] : control.ProjectTemplate.Properties.ToArray());
            control._settingsScrollViewer.ScrollToTop();
            control._propertiesScrollViewer.ScrollToTop();
            control.CreateSettingsView();
        }

        private void CreateSettingsView()
        {
            Style propertiesStyle = (Style)Resources["PropertiesGridStyle"];
            Style labelStyle = (Style)Resources["PropertiesLabelStyle"];
            Style textBoxStyle = (Style)Resources["PropertiesTextBoxStyle"];
            Style groupLabelStyle = (Style)Resources["PropertyGroupLabelStyle"];

            // The panel is cleared before the null check, so a null template leaves it empty
            // rather than showing stale rows.
            _stackPanel.Children.Clear();
            var template = ProjectTemplate;
            if (template == null)
            {
                return;
            }
            // Groups are ordered by the integer value of their group enum, not by the order the
            // manager returns them.
            foreach (var group in templateManager.GetSettingsProperties().GroupBy(a => a.Group).OrderBy(a => (int)a.Key))
            {
                // This keeps only settings whose XmlName equals an entry in the template's
                // Properties. A group with no match is skipped completely, header included.
                var properties = group.Where(i => template.Properties.Any(e => e.Equals(i.XmlName))).ToArray();
                if (properties.Length > 0)
                {
                    _stackPanel.Children.Add(GetLabel(EnumHelper.GetDisplayName(group.Key)));
                    _stackPanel.Children.Add(new Border { Style = groupLabelStyle });
                    foreach (var property in properties)
                    {
                        var propertiesLayout = new ItemsControl { Style = propertiesStyle };
                        var label = GetLabel(property.DisplayName, labelStyle);
                        propertiesLayout.Items.Add(label);
                        // The label goes in column 0 and the value in column 2 of the layout that
                        // the properties style supplies.
                        Grid.SetColumn(label, 0);
                        var textBox = GetTextBox(property, textBoxStyle);
                        propertiesLayout.Items.Add(textBox);
                        Grid.SetColumn(textBox, 2);
                        _stackPanel.Children.Add(propertiesLayout);
                    }
                }
            }
        }

        private FrameworkElement GetTextBox(ProjectSettingsProperty property, Style textBoxStyle)
        {
            var textBox = new AdvTextBox();
            textBox.Style = textBoxStyle;
            // The value is read by reflection from the template's Settings. ProjectTemplate is
            // non-null here because CreateSettingsView returns early on null.
            object propertyValue = property.Property.GetValue(ProjectTemplate.Settings, null);
            if (property.IsPassword)
            {
                // A stored password is decrypted only to measure its length, and only asterisks of
                // that length are shown. An empty password leaves the box blank.
                int pwdLength = Prirodor.Base.App.PasswordsManager.Decrypt((string)propertyValue).Length;
                if (pwdLength > 0)
                {
                    textBox.Text = new string('*', pwdLength);
                }
            }
            else
            {
                textBox.Text = GetDisplayValue(propertyValue);
            }

            return textBox;
        }

        /// <summary>
        /// This turns a setting value into text. Null gives an empty string, bools and enums use
        /// their display helpers, and non-string collections are formatted element by element
        /// through recursion.
        /// </summary>
        private static string GetDisplayValue(object propertyValue)
        {
            string displayValue;
            if (propertyValue == null)
            {
                displayValue = string.Empty;
            }
            else if (propertyValue is bool)
            {
                displayValue = CultureHelper.BooleanToString((bool)propertyValue);
            }
            else if (propertyValue is Enum)
            {
                displayValue = EnumHelper.GetDisplayName(propertyValue as Enum);
            }
            else if (ReflectionHelper.IsNonStringEnumerable(propertyValue.GetType()))
            {
                var output = new StringBuilder();
                foreach (object o in (IEnumerable)propertyValue)
                {
                    output.AppendLine(GetDisplayValue(o));
                }
                if (output.Length > 0)
                {
                    // AppendLine adds Environment.NewLine, two characters on Windows, after each
                    // element, so the trailing one is removed. For example, [1, 2] gives
                    // "1\r\n2\r\n", which becomes "1\r\n2".
                    output.Remove(output.Length - 2, 2);
                }
                displayValue = output.ToString();
            }
            else
            {
                displayValue = propertyValue.ToString();
            }
            return displayValue;
        }

        private static FrameworkElement GetLabel(string value, Style style = null)
        {
            return new Label { Style = style, Content = value, HorizontalAlignment = HorizontalAlignment.Left };
        }

        /// <summary>
        /// A call with one argument binds to this overload, not the optional-parameter one, because
        /// C# prefers the candidate that needs no omitted defaults. It gives the centred, semibold
        /// group header.
        /// </summary>
        private static FrameworkElement GetLabel(string value)
        {
            return new Label { Content = value, FontWeight = FontWeights.SemiBold, HorizontalAlignment = HorizontalAlignment.Center };
        }

        private void DeleteClick(object sender, RoutedEventArgs e)
        {
            // The template is removed only when the user answers Yes to the warning dialog.
            if (dialogHelper.ShowYesNo(CommonResources.DialogText_DeleteTemplate, CommonResources.Title_DeleteTemplate, DialogWindowImage.Warning))
            {
                templateManager.Remove(ProjectTemplate);
            }
        }

        private void SaveCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save is enabled only when a template is set, not frozen, and has unsaved changes.
            e.CanExecute = ProjectTemplate != null && !ProjectTemplate.IsFrozen && ProjectTemplate.IsChanged;
        }

        private void SaveCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            templateManager.Save(ProjectTemplate);
        }

        private void ExportClick(object sender, RoutedEventArgs e)
        {
            templateManager.Export(ProjectTemplate);
        }
    }
}
