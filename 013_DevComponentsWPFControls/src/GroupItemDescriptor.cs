using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// GroupItemDescriptor.cs
    /// GroupItemDescriptor object which defines the look and behavior of
    /// the Groups in the Grid control.
    /// </summary>
    public class GroupItemDescriptor
    {
        #region Public Implementation

        /// <summary>
        /// Gets or sets whether the group item is initially expanded.
        /// </summary>
        public bool? InitiallyExpanded { get; set; }

        /// <summary>
        /// Gets or sets the alternation count used for items in each group.
        /// </summary>
        public Int32? AlternationCount { get; set; }

        /// <summary>
        /// Gets or sets whether the group item can be collapsed.
        /// </summary>
        public bool? CanUserCollapse { get; set; }

        /// <summary>
        /// Gets or sets the style applied to the container element used to display each item
        /// of the group. This style is applied in addition to styles declared in AdvTreeGrid
        /// itself. Setting this property or ContainerStyleSelector would override styles
        /// declared in AdvTreeGrid.
        /// </summary>
        public Style ContainerStyle { get; set; }

        /// <summary>
        /// Gets or sets the StyleSelector object that assigns a Style to the container element used
        /// to display each item of the group. Setting this property or ContainerStyle would override
        /// styles declared in AdvTreeGrid.
        /// </summary>
        public StyleSelector ContainerStyleSelector { get; set; }

        /// <summary>
        /// Gets or sets the style applied to toggle button used to expand/collapse the group.
        /// </summary>
        public Style IsExpandedToggleButtonStyle { get; set; }

        /// <summary>
        /// Gets or sets a composite string that specifies how to format
        /// the Content of each AdvGroupItem that is displaying a group, if the Content is
        /// displayed as a string.
        /// </summary>
        public string HeaderStringFormat { get; set; }

        /// <summary>
        /// Gets or sets the DataTemplate used to display the content of each AdvGroupItem that
        /// is displaying a group. This property is ignored if HeaderTemplateSelector property is not null.
        /// </summary>
        public DataTemplate HeaderTemplate { get; set; }

        /// <summary>
        /// Gets or sets the DataTemplateSelector that provides logic whether to use specific DataTemplate
        /// for groups headers.
        /// </summary>
        public DataTemplateSelector HeaderTemplateSelector
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets whether container will be hidden if it contains no items.
        /// </summary>
        public bool? HideIfEmpty { get; set; }

        public Brush Background { get; set; }

        /// <summary>
        /// Copies only the settings that are set; unset values leave the item's own or inherited
        /// values in place.
        /// </summary>
        internal void PrepareGroupItem(AdvGroupItem groupItem)
        {
            //Apply group descriptor values to group item
            if (InitiallyExpanded.HasValue) groupItem.IsExpanded = InitiallyExpanded.Value;
            if (AlternationCount.HasValue) groupItem.AlternationCount = AlternationCount.Value;
            if (CanUserCollapse.HasValue) groupItem.CanUserCollapse = CanUserCollapse.Value;
            // ContainerStyle wins over ContainerStyleSelector; the selector is used only when no
            // style is set.
            if (ContainerStyle != null)
                groupItem.Style = ContainerStyle;
            else if (ContainerStyleSelector != null)
                groupItem.Style = ContainerStyleSelector.SelectStyle(groupItem.Group, groupItem);
            if (IsExpandedToggleButtonStyle != null)
                groupItem.IsExpandedToggleButtonStyle = IsExpandedToggleButtonStyle;

            if (HeaderStringFormat != null) groupItem.ContentStringFormat = HeaderStringFormat;
            // HeaderTemplate wins over HeaderTemplateSelector.
            if (HeaderTemplate != null)
                groupItem.ContentTemplate = HeaderTemplate;
            else if (HeaderTemplateSelector != null)
                groupItem.ContentTemplate = HeaderTemplateSelector.SelectTemplate(groupItem.Group, groupItem);
            if (HideIfEmpty.HasValue) groupItem.HideIfEmpty = HideIfEmpty.Value;

            if (Background != null)
            {
                groupItem.Background = Background;
            }
        }

        /// <summary>
        /// Mirrors PrepareGroupItem: only properties this descriptor would have set are cleared, so
        /// clearing an item prepared with other settings resets just these.
        /// </summary>
        internal void ClearGroupItem(AdvGroupItem groupItem)
        {
            if(InitiallyExpanded.HasValue)
                groupItem.ClearValue(AdvGroupItem.IsExpandedProperty);
            if (AlternationCount.HasValue)
                groupItem.ClearValue(AdvGroupItem.AlternationCountProperty);
            if (CanUserCollapse.HasValue)
                groupItem.ClearValue(AdvGroupItem.CanUserCollapseProperty);
            // Either style source sets Style, so either one means Style must be cleared.
            if (ContainerStyle != null || ContainerStyleSelector != null)
                groupItem.ClearValue(AdvGroupItem.StyleProperty);
            if (IsExpandedToggleButtonStyle != null)
                groupItem.ClearValue(AdvGroupItem.IsExpandedToggleButtonStyleProperty);

            if (HeaderStringFormat != null) groupItem.ClearValue(AdvGroupItem.ContentStringFormatProperty);
            // Either template source sets ContentTemplate, so either clears it.
            if (HeaderTemplate != null)
                groupItem.ClearValue(AdvGroupItem.ContentTemplateProperty);
            else if (HeaderTemplateSelector != null)
                groupItem.ClearValue(AdvGroupItem.ContentTemplateProperty);
            if (HideIfEmpty.HasValue) groupItem.ClearValue(AdvGroupItem.HideIfEmptyProperty);

            if (Background != null)
            {
                groupItem.ClearValue(AdvGroupItem.BackgroundProperty);
            }
        }

        /// <summary>
        /// Writes settings as setters into a node style, replacing existing setters for the same
        /// property.
        /// </summary>
        internal void PrepareNodeStyle(Style nodeStyle)
        {
            //Apply group descriptor values to node style
            if (InitiallyExpanded.HasValue) nodeStyle.AddOrUpdateSetter(AdvTreeNode.IsExpandedProperty, InitiallyExpanded.Value);
            if (AlternationCount.HasValue) nodeStyle.AddOrUpdateSetter(AdvTreeNode.AlternationCountProperty, AlternationCount.Value);
            if (CanUserCollapse.HasValue) nodeStyle.AddOrUpdateSetter(AdvTreeNode.CanUserCollapseProperty, CanUserCollapse.Value);
            // The selector is passed on as the node's item container style selector instead of
            // being evaluated here.
            if (ContainerStyleSelector != null)
                nodeStyle.AddOrUpdateSetter(AdvTreeNode.ItemContainerStyleSelectorProperty, ContainerStyleSelector);
            if (IsExpandedToggleButtonStyle != null)
                nodeStyle.AddOrUpdateSetter(AdvTreeNode.ExpanderButtonStyleProperty, IsExpandedToggleButtonStyle);

            if (HeaderStringFormat != null) nodeStyle.AddOrUpdateSetter(AdvTreeNode.HeaderStringFormatProperty, HeaderStringFormat);
            // HeaderTemplateSelector and HideIfEmpty have no node setter here.
            if (HeaderTemplate != null)
                nodeStyle.AddOrUpdateSetter(AdvTreeNode.HeaderTemplateProperty, HeaderTemplate);

            if (Background != null)
                nodeStyle.AddOrUpdateSetter(Control.BackgroundProperty, Background);

            // ContainerStyle is merged last so its setters are added after the ones above.
            if (ContainerStyle != null)
                nodeStyle.Merge(ContainerStyle);
        }

        #endregion
    }
}
