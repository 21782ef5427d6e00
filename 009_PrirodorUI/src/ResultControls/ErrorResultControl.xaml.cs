/*
 * Builds one row for each property of a site page error, using reflection, whenever the data
 * context changes. A Display attribute supplies the row's label. If an export attribute names a
 * converter type, that converter formats the value. Each row is an ItemsControl appended to the
 * items panel.
 */
using Prirodor.Base;
using Prirodor.Base.UI;
using Prirodor.Libraries.Http;
using Prirodor.UI.Themes;
using Common;
using Prirodor.API.Export;
using DevComponents.WPF.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Prirodor.UI.ResultControls
{

    public partial class ErrorResultControl : UserControl
    {
        private SitePageError Error => DataContext as SitePageError;

        public ErrorResultControl()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Cleared first so rows from an earlier error do not pile up, and a null error leaves
            // the panel empty.
            _itemsPanel.Children.Clear();
            if (Error != null)
            {
                LoadError(Error);
            }
        }

        private void LoadError(SitePageError error)
        {
            var type = error.GetType();
            foreach (var property in type.GetProperties())
            {
                // Only properties declared on the runtime type itself are shown, so properties
                // inherited from base classes are skipped.
                if (property.DeclaringType != type)
                {
                    continue;
                }
                var display = property.GetAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>();
                var exportAtt = property.GetAttribute<ExportPropertyAttribute>();

                Label label = new Label();
                label.Content = display != null ? display.GetName() : property.Name;
                label.Style = ResultStyleExtension.Dictionary[ResultStyle.Label] as Style;
                Grid.SetColumn(label, 0);

                var val = property.GetValue(error, null);

                AdvTextBox txt = new AdvTextBox();
                // A new converter instance is created for every such property and is called with
                // the attribute's parameter, with a null target type and culture.
                if (exportAtt != null && exportAtt.ConverterType != null)
                {
                    var converter = Activator.CreateInstance(exportAtt.ConverterType) as IValueConverter;
                    txt.Text = converter.Convert(val, null, exportAtt.ConverterParameter, null).ToString();
                }
                else
                {
                    // Without a converter, a null value shows as empty text.
                    txt.Text = val != null ? val.ToString() : string.Empty;
                }
                txt.Style = ResultStyleExtension.Dictionary[ResultStyle.TextBox] as Style;
                Grid.SetColumn(txt, 2);
                // The text box starts at column 2 and spans five columns, leaving column 1 between
                // it and the label in column 0.
                Grid.SetColumnSpan(txt, 5);


                // Each property gets its own ItemsControl in the one-column layout style, and it
                // holds the label and text box positioned by the grid columns set above.
                ItemsControl ic = new ItemsControl();
                ic.Style = UIHelper.GetStyle(AppStyle.OneColumnLayout);
                ic.Items.Add(label);
                ic.Items.Add(txt);
                _itemsPanel.Children.Add(ic);
            }
        }

    }

}
