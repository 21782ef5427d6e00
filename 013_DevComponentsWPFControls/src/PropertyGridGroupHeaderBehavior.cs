using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Contains the definition of GroupHeader Behaviors for the PropertyGrid. Current behaviors include
    /// the ability to expand the group by clicking on the group header row and using left and right arrow keys
    /// to expand/collapse group that has the keyboard focust.
    /// </summary>
    public static class PropertyGridGroupHeaderBehavior
    {
        /// <summary>
        /// Wires one group header row to its expander ToggleButton and keeps the subscriptions so
        /// Dispose can remove exactly those handlers.
        /// </summary>
        class GroupHeaderManager : IDisposable
        {
            public GroupHeaderManager(Control owner, ToggleButton expander)
            {
                _Owner = owner;
                _Expander = expander;

                _Owner.MouseLeftButtonDown += HandleOwnerMouseDown;
                _Owner.MouseDoubleClick += HandleOwnerDoubleClick;

                _Expander.KeyDown += HandleToggleButtonKeyDown;
            }

            public void Dispose()
            {
                _Owner.MouseLeftButtonDown -= HandleOwnerMouseDown;
                _Owner.MouseDoubleClick -= HandleOwnerDoubleClick;

                _Expander.KeyDown -= HandleToggleButtonKeyDown;
            }

            private void HandleOwnerDoubleClick(object sender, MouseButtonEventArgs e)
            {
                // IsChecked is nullable; flipping null gives null, so a three-state expander with
                // no value stays unchanged.
                _Expander.IsChecked = !_Expander.IsChecked;
            }

            private void HandleOwnerMouseDown(object sender, MouseButtonEventArgs e)
            {
                // A click anywhere on the row moves focus to the expander, so the Left and Right
                // keys reach it afterwards.
                _Expander.Focus();
            }

            private void HandleToggleButtonKeyDown(object sender, KeyEventArgs e)
            {
                if (e.Key == Key.Right)
                {
                    _Expander.IsChecked = true;
                    // Marking the key handled keeps the arrow from also moving focus or scrolling
                    // the grid.
                    e.Handled = true;
                }
                else if (e.Key == Key.Left)
                {
                    _Expander.IsChecked = false;
                    e.Handled = true;
                }
            }

            Control _Owner;
            ToggleButton _Expander;
        }

        /// <summary>
        /// Defines an attached behavior property that causes the group header to be expandable when the row of
        /// the group header is clicked. It accepts the internal ToggleButton control which is used to expand/collapse
        /// the group.
        /// <example>
        ///     <Style TargetType="{x:Type dc:PropertyGridGroupRowHeader}">
        ///         <Setter Property="dc:PropertyGridGroupHeaderBehavior.Expander" 
        ///                 Value="RelativeSource={RelativeSource Self},Path=ToggleButton/>
        ///     </Style>
        /// </example>
        /// </summary>
        public static readonly DependencyProperty ExpanderProperty =
            DependencyProperty.RegisterAttached("Expander", typeof(object), typeof(PropertyGridGroupHeaderBehavior),
            new PropertyMetadata(null, (s, e) =>
            {
                // The manager stores itself back into this same property, so this callback runs
                // again with the manager as the new value; returning here stops that re-entry from
                // disposing it or building another.
                if (e.NewValue is GroupHeaderManager)
                    return;

                // A previous manager must be unhooked first, or the owner keeps raising its
                // handlers and toggling the old expander.
                var manager = e.OldValue as GroupHeaderManager;
                if (manager != null)
                    manager.Dispose();

                // The owner must be a Control; the cast throws on any other element the property
                // is attached to.
                var owner = (Control)s;
                var expander = e.NewValue as ToggleButton;
                if (expander != null)
                {
                    var mngr = new GroupHeaderManager(owner, expander);
                    // The attached value ends up holding the manager rather than the ToggleButton,
                    // so the next change hands the manager back as OldValue for disposal.
                    owner.SetValue(ExpanderProperty, mngr);
                }
            }));

        /// <summary>
        /// Sets the <see cref="ExpanderProperty"/> value
        /// </summary>
        /// <param name="obj">Object</param>
        /// <param name="value">value to set.</param>
        public static void SetExpander(Control obj, ToggleButton value)
        {
            obj.SetValue(ExpanderProperty, value);
        }
    }
}
