/*
 * Editor descriptor for Brush properties: it returns the default brush editor style found through
 * the property item's resource lookup, or null if that resource is absent or not a Style, and
 * carries an EditorType setting.
 */
using System;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class BrushEditorDescriptor : EditorDescriptor
    {
        #region EditorDescriptor Overrides
        public override Style GetEditorStyle(PropertyGridItem property)
        {
            return property.TryFindResource(PropertyGridEditor.DefaultBrushEditorStyleKey) as Style;
        }
        #endregion

        public EditorType Type { get; set; }

        #region Helper Types

        public enum EditorType
        {
            ThreeState,
            DropDown,
            InRow,
            InCategory
        }
        #endregion
    }
}
