#region Using directives

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Automation.Peers;
using System.Windows.Input;

#endregion

namespace DevComponents.WPF.Controls
{
    [TemplateVisualState(GroupName = "EditStates", Name = "Editing")]
    [DesignTimeVisible(false)]
    [TemplateVisualState(GroupName = "EditStates", Name = "NotEditing")]
    [TemplateVisualState(GroupName = "FocusStates", Name = "Focused")]
    [TemplateVisualState(GroupName = "FocusStates", Name = "Unfocused")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "MouseOver")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Disabled")]
    [TemplateVisualState(GroupName = "HighlightedStates", Name = "Highlighted")]
    [TemplateVisualState(GroupName = "HighlightedStates", Name = "NotHighlighted")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "Selected")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "SelectedInactive")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "Unselected")]
    public class AdvTreeCell : AdvCellControl
    {
        #region Adv Tree Internal

        /// <summary>
        /// Gets the parent node for this cell.
        /// </summary>
        public AdvTreeNode ParentNode
        {
            // This is null when the parent row is not an AdvTreeNode.
            get { return ParentRow as AdvTreeNode; }
        }

        #endregion

        #region Resources Keys

        /// <summary>
        /// Gets the resources key for the cell padding.
        /// </summary>
        public static readonly ComponentResourceKey PaddingKey;
        /// <summary>
        /// Gets the resources key for the cell foreground.
        /// </summary>
        public static readonly ComponentResourceKey ForegroundKey;
        /// <summary>
        /// Gets the resources key for the brush used for foreground of the cell when it is selected.
        /// </summary>
        public static readonly ComponentResourceKey SelectedForegroundKey;
        /// <summary>
        /// Gets the resources key for the brush used to provide text color for the highlighted part of the cell.
        /// </summary>
        public static readonly ComponentResourceKey HighlightedForegroundKey;

        /// <summary>
        /// Gets the resources key for the style of the cell's selection box.
        /// </summary>
        public static readonly ComponentResourceKey SelectionBoxBorderStyleKey;
        /// <summary>
        /// Gets the resources key the cell's selection box border brush.
        /// </summary>
        public static readonly ComponentResourceKey SelectionBoxBorderBrushKey;
        /// <summary>
        /// Gets the resources key for the cell's selection box background. Set to null to remove background from box display.
        /// </summary>
        public static readonly ComponentResourceKey SelectionBoxBackgroundKey;
        /// <summary>
        /// Gets the resources key for the style of the cell's highlight box.
        /// </summary>
        public static readonly ComponentResourceKey HighlightBoxBorderStyleKey;
        /// <summary>
        /// Gets the resources key for the cell's highlight box border brush.
        /// </summary>
        public static readonly ComponentResourceKey HighlightBoxBorderBrushKey;
        /// <summary>
        /// Gets the resources key for the cell's highlight box background. Set to null to remove background from box display.
        /// </summary>
        public static readonly ComponentResourceKey HighlightBoxBackgroundKey;
        /// <summary>
        /// Gets the resources key for the brush used to draw the cell's selection box when tree is unfocused.
        /// </summary>
        public static readonly ComponentResourceKey InactiveSelectionBoxBackgroundKey;
        /// <summary>
        /// Gets the resources key for the brush used to draw the cell's selection box border when tree is unfocused.
        /// </summary>
        public static readonly ComponentResourceKey InactiveSelectionBoxBorderBrushKey;
        /// <summary>
        /// Gets the resources key for the template used to provide UI for error notification in the cell.
        /// </summary>
        public static readonly ComponentResourceKey ErrorTemplateKey;

        /// <summary>
        /// Runs once, before the first AdvTreeCell is used, so every key exists before any template
        /// or theme asks for it. A theme finds each key by this type together with its id string,
        /// so renaming an id string breaks lookups for that key.
        /// </summary>
        static AdvTreeCell()
        {
            PaddingKey = new ComponentResourceKey(typeof(AdvTreeCell), "PaddingKey");
            ForegroundKey = new ComponentResourceKey(typeof(AdvTreeCell), "ForegroundKey");
            SelectedForegroundKey = new ComponentResourceKey(typeof(AdvTreeCell), "SelectedForegroundKey");
            HighlightedForegroundKey = new ComponentResourceKey(typeof(AdvTreeCell), "HighlightedForegroundKey");

            SelectionBoxBorderStyleKey = new ComponentResourceKey(typeof(AdvTreeCell), "SelectionBoxBorderStyleKey");
            SelectionBoxBorderBrushKey = new ComponentResourceKey(typeof(AdvTreeCell), "SelectionBoxBorderBrushKey");
            SelectionBoxBackgroundKey = new ComponentResourceKey(typeof(AdvTreeCell), "SelectionBackgroundKey");

            HighlightBoxBorderStyleKey = new ComponentResourceKey(typeof(AdvTreeCell), "HighlightBoxBorderStyleKey");
            HighlightBoxBorderBrushKey = new ComponentResourceKey(typeof(AdvTreeCell), "HighlightBoxBorderBrushKey");
            HighlightBoxBackgroundKey = new ComponentResourceKey(typeof(AdvTreeCell), "HighlightBoxBackgroundKey");

            InactiveSelectionBoxBackgroundKey = new ComponentResourceKey(typeof(AdvTreeCell), "InactiveSelectionBoxBackgroundKey");
            InactiveSelectionBoxBorderBrushKey = new ComponentResourceKey(typeof(AdvTreeCell), "InactiveSelectionBoxBorderBrushKey");
            ErrorTemplateKey = new ComponentResourceKey(typeof(AdvTreeCell), "ErrorTemplateKey");

            // Makes WPF pick the default style keyed by AdvTreeCell rather than the one for the
            // base cell type. Without it, AdvTreeCell templates and visual states are never
            // applied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvTreeCell), new FrameworkPropertyMetadata(typeof(AdvTreeCell)));
        }

        #endregion

        #region Common Overrides

        /// <summary>
        /// Lets Enter expand or collapse the node. Every key this does not consume still reaches
        /// the base handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While editing, every key, Enter included, goes to the base handler so the editor
            // keeps its normal behaviour and nothing is toggled.
            if (IsEditing)
            {
                base.OnKeyDown(e);
                return;
            }
            // Enter toggles only when all of these hold: the table is in CellSelect mode, the node
            // has children, and the user may collapse it. In any other case Enter falls through to
            // the base handler.
            if (e.Key == Key.Return && ParentRow.ParentTable.CellSelectInternal &&
                ParentNode.HasItems && ParentNode.CanUserCollapse)
            {
                // Flips the current state, so an expanded node collapses and a collapsed one
                // expands. Pressing Enter twice restores the first state.
                ParentNode.IsExpanded = !ParentNode.IsExpanded;
                // Marking the event handled here stops the base handler from also acting on this
                // Enter.
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected internal override bool IsSelectableInternal
        {
            // The non-short-circuit & reads both values every time. The cell is selectable only
            // when the base rules allow it and its node has CellSelect set.
            get { return base.IsSelectableInternal & ParentNode.CellSelect; }
        }

        #endregion
    }
}
