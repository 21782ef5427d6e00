/*
 * Attached behavior for property grid editors: a Binding set on an editor is applied to a private
 * attached property, and while it is set the editor is watched for keyboard focus. Each time focus
 * enters the editor, the bound list is copied into the editor's SelectorEditorDescriptor as
 * PossibleValues.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
  public static class SelectorEditorDescriptorBehavior
  {
    #region _PossibleValuesInternalProperty

    /// <summary>
    /// Receives the supplied Binding, so the binding resolves on the editor itself.
    /// </summary>
    private static readonly DependencyProperty _PossibleValuesInternalProperty =
      DependencyProperty.RegisterAttached(
        "_PossibleValuesInternal",
        typeof(IEnumerable),
        typeof(SelectorEditorDescriptorBehavior));

    #endregion

    #region PossibleValuesBindingProperty

    public static readonly DependencyProperty PossibleValuesBindingProperty =
      DependencyProperty.RegisterAttached(
        "PossibleValuesBinding",
        typeof(Binding),
        typeof(SelectorEditorDescriptorBehavior),
        new UIPropertyMetadata(null, (s, e) =>
        {
          // Setting this property on anything other than a PropertyGridEditor throws here at the
          // cast.
          var editor = (PropertyGridEditor)s;

          if (e.NewValue != null)
          {
            editor.SetBinding(_PossibleValuesInternalProperty, (Binding)e.NewValue);
            editor.IsKeyboardFocusWithinChanged += HandleEditingControlIsKeyboardFocusWithinChange;
          }
          else
          {
            editor.ClearValue(_PossibleValuesInternalProperty);
            editor.IsKeyboardFocusWithinChanged -= HandleEditingControlIsKeyboardFocusWithinChange;
          }
        }));

    public static Binding GetPossibleValuesBinding(PropertyGridEditor obj)
    {
      return (Binding)obj.GetValue(PossibleValuesBindingProperty);
    }

    public static void SetPossibleValuesBinding(PropertyGridEditor obj, Binding value)
    {
      obj.SetValue(PossibleValuesBindingProperty, value);
    }

    private static void HandleEditingControlIsKeyboardFocusWithinChange(
      object sender, DependencyPropertyChangedEventArgs e)
    {
      // Focus leaving the editor is ignored.
      if (!(bool)e.NewValue)
        return;

      var editor = (PropertyGridEditor)sender;
      // A bound value that is not an IList becomes null, and the editor's descriptor must be a
      // SelectorEditorDescriptor.
      var possibleValues = editor.GetValue(SelectorEditorDescriptorBehavior._PossibleValuesInternalProperty) as IList;

      ((SelectorEditorDescriptor)editor.Property.EditorDescriptor).PossibleValues = possibleValues;
    }
    #endregion
  }
}
