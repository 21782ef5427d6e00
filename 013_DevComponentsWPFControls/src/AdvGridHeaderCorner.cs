/*
 * Provides the toggle button in a grid's header corner, which selects every grid item when checked
 * and can be dragged to resize the row header width. Checking calls SelectAll on the owning grid
 * and then watches the grid's SelectionChanged event. The next selection change unchecks the
 * button and stops the watch. Unchecking clears the selection only if this button caused the
 * select-all. A Thumb drag inside the template changes the button's Width and turns off the grid's
 * automatic row header width.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    [DesignTimeVisible(false)]
    public class AdvGridHeaderCorner : ToggleButton
    {
        public static readonly DependencyProperty CanClickProperty =
            DependencyProperty.Register("CanClick", typeof(bool), typeof(AdvGridHeaderCorner),
                new UIPropertyMetadata(default(bool)));

        public bool CanClick
        {
            get { return (bool)GetValue(CanClickProperty); }
            set { SetCurrentValue(CanClickProperty, value); }
        }

        static AdvGridHeaderCorner()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvGridHeaderCorner), new FrameworkPropertyMetadata(typeof(AdvGridHeaderCorner)));
        }

        public AdvGridHeaderCorner()
        {
            // Listens for DragDelta bubbling up from any Thumb in the template, so the drag handle
            // needs no name or wiring of its own.
            AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(HandleThumbDragDelta));
        }

        internal AdvGrid Grid { get; set; }

        public bool AllSelected { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A Grid assigned before the template is applied is kept; the visual parent is
            // searched only when none was set.
            if (Grid == null)
                Grid = this.GetVisualParent<AdvGrid>();
        }

        void HandleThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Drags with no horizontal movement are ignored, so a purely vertical drag does not
            // switch off automatic row header width.
            if (e.HorizontalChange == 0)
                return;

            if (Grid != null)
                Grid.AutoSetRowHeaderWidth = false;
            // Example: with ActualWidth 40, a change of -50 and MinWidth 20, the result is Max(20,
            // -10) = 20.
            this.Width = System.Math.Max(this.MinWidth, this.ActualWidth + e.HorizontalChange);
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);

            if (e.Handled || Grid == null || Grid.HeaderCornerClickBehavior == AdvGridHeaderCornerClickBehavior.Custom || Grid.ColumnDefinitions == null)
                return;

            Grid.SelectAll();
            AllSelected = true;
            // The subscription is made after SelectAll and is removed by its own handler, so it
            // reacts to a single later selection change.
            Grid.SelectionChanged += HandleGridSelectionChanged;
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            // When HandleGridSelectionChanged caused the uncheck, AllSelected is already false, so
            // the user's new selection is not cleared.
            if (AllSelected)
                Grid.ClearSelection();
            base.OnUnchecked(e);
        }

        void HandleGridSelectionChanged(object sender, RoutedEventArgs e)
        {
            Grid.SelectionChanged -= HandleGridSelectionChanged;
            AllSelected = false;
            IsChecked = false;
        }
    }
}
