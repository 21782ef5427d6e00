using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the editor descriptor for which a dialog window is used to collect the editor input.
    /// </summary>
    public class DialogWindowEditorDescriptor : EditorDescriptor
    {
        /// <summary>
        /// This sentinel marks Text as unset. It is distinct from null, so a null Text still
        /// overrides the value display.
        /// </summary>
        private const string TEXT_UNSET_VALUE = "TEXT_UNSET_VALUE";

        /// <summary>
        /// Creates a new instance of the object
        /// </summary>
        public DialogWindowEditorDescriptor()
            : base()
        {
            // Input comes from the dialog, so in-cell editing is off; a NaN size leaves the window
            // dimensions unset.
            this.EnableInCellEditing = false;
            this.Text = TEXT_UNSET_VALUE;
            this.WindowWidth = double.NaN;
            this.WindowHeight = double.NaN;
        }

        /// <summary>
        /// Create the style to be used for the editor to use (generate a DataTemplate for editing).
        /// </summary>
        /// <param name="property">The property instance.</param>
        /// <returns>A normal style or null if no additional style should be applied.</returns>
        public override Style GetEditorStyle(PropertyGridItem property)
        {
            // Null is returned when the default dialog style resource is not found.
            // DialogWindowStyle is filled only while it is unset, looked up first in the style's
            // own resources and then in its BasedOn style, one level deep.
            Style baseStyle = property.TryFindResource(PropertyGridEditor.DefaultDialogWindowEditorStyleKey) as Style;
            if (baseStyle == null)
                return null;

            if (this.DialogWindowStyle == null)
            {
                if (baseStyle.Resources.Contains("DialogWindowStyle"))
                    this.DialogWindowStyle = baseStyle.Resources["DialogWindowStyle"] as Style;
                else if (baseStyle.BasedOn != null && baseStyle.BasedOn.Resources.Contains("DialogWindowStyle"))
                    this.DialogWindowStyle = baseStyle.BasedOn.Resources["DialogWindowStyle"] as Style;
            }

            return baseStyle;
        }

        /// <summary>
        /// Gets the converter used to convert the property value to and from its string representation.
        /// </summary>
        public override System.Windows.Data.IValueConverter ToStringValueConverter
        {
            get { return _DefaultValueConverter; }
        }
        private static readonly DialogWindowEditorStringValueConverter _DefaultValueConverter = new DialogWindowEditorStringValueConverter();

        private class DialogWindowEditorStringValueConverter : PropertyToStringValueConverter
        {
            public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                var parent = parameter as PropertyGridProperty;
                if (parent != null)
                {
                    var descriptor = parent.EditorDescriptor as DialogWindowEditorDescriptor;
                    // When Text has been set, it replaces the value display entirely, whatever the
                    // property value is.
                    if (descriptor != null && descriptor.Text != TEXT_UNSET_VALUE)
                        return descriptor.Text;
                }

                return base.Convert(value, targetType, parameter, culture);
            }

            public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return base.ConvertBack(value, targetType, parameter, culture);
            }
        }

        /// <summary>
        /// Gets or sets the type of the dialog window. The type should derived from DialogWindowBase to
        /// provide standard behavior of a preset (OK - close with true, Cancel - close with false, etc).
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="Simple type")]
        public Type DialogWindowType { get; set; }

        /// <summary>
        /// Gets or sets the text shown in the editor of the property it configures in the property grid.
        /// </summary>
        public string Text
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the title of the DialogWindow.
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an icon for the window.
        /// </summary>
        public ImageSource WindowIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height of the window.
        /// </summary>
        public double WindowHeight { get; set; }

        /// <summary>
        /// Gets or sets the width of the window.
        /// </summary>
        public double WindowWidth { get; set; }

        /// <summary>
        /// Style to be applied to the DialogWindow.
        /// </summary>
        public Style DialogWindowStyle { get; set; }

        /// <summary>
        /// Gets or sets a collection of PropertyDefinition that are used to override the default configuration of the nested PropertyGrid control.
        /// For example, to alter how the property is serialized when its child property change one can assign PropertyDefinition:
        /// 
        /// PropertyGridPropertyDefinitions = { new PropertyDefinition() 
        ///                                                 {
        ///                                                     TargetProperties = {"ValueString"}, 
        ///                                                     AffectsProperties = {message.Message},
        ///                                                     InvalidateProperties = {message.IsOpen}
        ///                                                 } 
        ///                                         };
        /// </summary>
        public PropertyDefinitionCollection PropertyGridPropertyDefinitions
        {
            get;
            set;
        }
    }
}
