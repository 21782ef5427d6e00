/*
 * Links an element inside a ComboBox's visual tree to a ToggleButton, so the button's visual state
 * and IsChecked follow the element's mouse and keyboard-focus activity. Setting the attached
 * property runs its change callback, which looks up the ComboBox ancestor and then registers
 * lambdas on the element and the toggle. Nothing is wired if no ComboBox is found or the new value
 * is null. Editable combos only get the focus-driven state handling. Non-editable ones also get
 * hover states and click-to-toggle behavior.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevComponents.WPF.Controls
{
    public static class ComboBoxBehavior
    {
        /// <summary>
        /// The callback runs only when the value changes, and it reads the ComboBox ancestor and
        /// its IsEditable once, at that moment. Each change to a non-null button adds a further set
        /// of handlers, and none are ever removed.
        /// </summary>
        internal static readonly DependencyProperty ToggleIsCheckedOnClickButtonProperty =
            DependencyProperty.RegisterAttached("ToggleIsCheckedOnClickButton", typeof (ToggleButton), typeof (ComboBoxBehavior),
                                                new PropertyMetadata(null, (s, e) =>
                                                {
                                                    var fe = (FrameworkElement) s;
                                                    var combo = fe.GetVisualParent<System.Windows.Controls.ComboBox>();
                                                    // An element not yet placed under a ComboBox in the
                                                    // visual tree gets no handlers, even if the value is
                                                    // set.
                                                    if (combo == null)
                                                        return;
                                                    var toggle = (ToggleButton) e.NewValue;
                                                    if (toggle == null) return;
                                                    // Keeps the toggle in MouseOver while keyboard focus
                                                    // is anywhere inside the element, and returns it to
                                                    // Normal when focus leaves.
                                                    fe.IsKeyboardFocusWithinChanged += (a, b) =>
                                                    {
                                                        if (fe.IsKeyboardFocusWithin)
                                                            VisualStateManager.GoToState(toggle, "MouseOver", true);
                                                        else
                                                            VisualStateManager.GoToState(toggle, "Normal", true);
                                                    };
                                                    // When the mouse leaves the toggle, this puts back
                                                    // the MouseOver look if the element still holds
                                                    // keyboard focus.
                                                    toggle.MouseLeave += (a, b) =>
                                                    {
                                                        if (fe.IsKeyboardFocusWithin)
                                                            VisualStateManager.GoToState(toggle, "MouseOver", true);

                                                    };
                                                    if (!combo.IsEditable)
                                                    {
                                                        //The toggle button must stay pressed even after mouse leaves the
                                                        //combo box in editable mode. But it needs to handle in non editable combo to make sure
                                                        //that using the arrow key while combo is focused shows correct visual state.
                                                        fe.MouseEnter += (a, b) => VisualStateManager.GoToState(toggle, "MouseOver", true);
                                                        fe.MouseMove += (a, b) => VisualStateManager.GoToState(toggle, "MouseOver", true);
                                                        // Returns the toggle to Normal only when focus is
                                                        // elsewhere, so a focused element keeps the hover
                                                        // look.
                                                        fe.MouseLeave += (a, b) =>
                                                        {
                                                            if (!fe.IsKeyboardFocusWithin)
                                                                VisualStateManager.GoToState(toggle, "Normal", true);
                                                        };
                                                        // Follows the toggle's ClickMode, so a click
                                                        // anywhere on the element flips IsChecked at the
                                                        // same point a click on the button would. Only Press
                                                        // and Release get a click handler; any other
                                                        // ClickMode adds none.
                                                        if (toggle.ClickMode == ClickMode.Press)
                                                            fe.MouseLeftButtonDown += (a, b) =>
                                                                                      {
                                                                                          toggle.IsChecked = !toggle.IsChecked;
                                                                                          VisualStateManager.GoToState(toggle, "MouseOver", true);
                                                                                      };
                                                        else if (toggle.ClickMode == ClickMode.Release)
                                                            fe.MouseLeftButtonUp += (a, b) =>
                                                                                    {
                                                                                        toggle.IsChecked = !toggle.IsChecked;
                                                                                        VisualStateManager.GoToState(toggle, "MouseOver", true);
                                                                                    };
                                                    }

                                                }));

        internal static ToggleButton GetToggleIsCheckedOnClickButton(FrameworkElement obj)
        {
            return (ToggleButton) obj.GetValue(ToggleIsCheckedOnClickButtonProperty);
        }

        internal static void SetToggleIsCheckedOnClickButton(FrameworkElement obj, ToggleButton value)
        {
            // SetCurrentValue changes the effective value without replacing a binding or other
            // value source already set on the property.
            obj.SetCurrentValue(ToggleIsCheckedOnClickButtonProperty, value);
        }
    }
}
