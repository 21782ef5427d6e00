/*
 * Builds an item container for one item from an ItemsControl's container style or data template,
 * and later fills in content for containers that came from a template. A caller stores the item in
 * CurrentItem and then calls GetImpliedContainerForCurrentItem. That method consumes the item,
 * tries the container style first and the item template second, marks the container with a private
 * attached property naming its source, and sets its DataContext to the item.
 * PrepareContainerForItem reads that mark and acts only on template-made containers, copying the
 * item into Content or Header where those are unset. Everyone using the Default instance shares
 * its CurrentItem.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public class ImpliedItemContainerHelper
    {
        /// <summary>
        /// Records the source of each container this helper creates; any other element reads as
        /// None.
        /// </summary>
        private enum ImpliedContainerSourceType
        { None, Style, DataTemplate };

        private static readonly DependencyProperty _ImpliedContainerSourceTypeProperty =
            DependencyProperty.RegisterAttached(
            "_ImpliedContainerSourceType",
            typeof(ImpliedContainerSourceType),
            typeof(ImpliedItemContainerHelper),
            new PropertyMetadata(ImpliedContainerSourceType.None));


        /// <summary>
        /// Created on first use and reused afterwards.
        /// </summary>
        public static ImpliedItemContainerHelper Default
        {
            get { return _Default ?? (_Default = new ImpliedItemContainerHelper()); }
        }
        private static ImpliedItemContainerHelper _Default;

        /// <summary>
        /// The caller sets this before GetImpliedContainerForCurrentItem, which clears it.
        /// </summary>
        public object CurrentItem { get; set; }


        public bool PrepareContainerForItem(ItemsControl itemOwner, DependencyObject element, object item)
        {
            // Containers not made from a template, including all elements this helper did not
            // create, return false and are left alone.
            var sourceType = (ImpliedContainerSourceType)element.GetValue(_ImpliedContainerSourceTypeProperty);

            if (sourceType != ImpliedContainerSourceType.DataTemplate)
            {
                // we only care about missing DataContext if we've implied it through DataTemplate
                return false;
            }

            if (element is ContentControl)
            {
                // Only values reported unset are filled, so other values stay. A
                // HeaderedContentControl can get the item as both content and header.
                if (ContentControl.ContentProperty.IsUnsetValue(element, true))
                {
                    element.SetValue(ContentControl.ContentProperty, item);
                }

                if (element is HeaderedContentControl)
                {
                    if (HeaderedContentControl.HeaderProperty.IsUnsetValue(element, true))
                    {
                        element.SetValue(HeaderedContentControl.HeaderProperty, item);
                    }
                }
            }
            else if (element is HeaderedItemsControl)
            {
                // A HeaderedItemsControl gets only a header; its items are not touched.
                if (HeaderedItemsControl.HeaderProperty.IsUnsetValue(element, true))
                {
                    element.SetValue(HeaderedItemsControl.HeaderProperty, item);
                }
            }

            // True tells the caller the element is a template-made container.
            return true;
        }

        /// <summary>
        /// Creates a container for CurrentItem.  The caller must set CurrentItem
        /// in advance.  CurrentItem is then cleared, even if this method returns null.
        /// </summary>
        public DependencyObject GetImpliedContainerForCurrentItem(
            ItemsControl itemsControl, params Type[] targetContainerTypes)
        {
            var item = CurrentItem;
            if (item == null)
            {
                return null;
            }

            // Cleared before any lookup, so a failed attempt does not leave the item for the next
            // call.
            CurrentItem = null; //< clean up state

            DependencyObject container =
                GetContainerFromItemContainerStyle(itemsControl, item, targetContainerTypes)
                ?? GetContainerFromItemTemplate(itemsControl, item, targetContainerTypes);
            if (container == null)
            {
                return null;
            }

            // Setting DataContext lets bindings in the style or template resolve against the item.
            container.SetValue(FrameworkElement.DataContextProperty, item);

            return container;
        }

        private static DependencyObject GetContainerFromItemContainerStyle(
            ItemsControl itemsControl, object item, params Type[] targetContainerTypes)
        {
            Style style = GetItemContainerStyle(itemsControl, item);
            // A style without a TargetType gives no type to instantiate, so the template path is
            // tried instead.
            if (style == null || style.TargetType == null)
            {
                return null;
            }

            // An empty target list accepts any type; otherwise the style's target must equal or
            // derive from one of the listed types.
            if (targetContainerTypes.Length > 0 &&
                !targetContainerTypes.Any(t => t.IsAssignableFrom(style.TargetType)))
            {
                return null;
            }

            DependencyObject container;
            try
            {
                // Needs a public parameterless constructor. An exception or a result that is not a
                // DependencyObject returns null, which lets the caller fall back to the template
                // path.
                container = Activator.CreateInstance(style.TargetType) as DependencyObject;
            }
            catch
            {
                return null;
            }
            if (container == null)
            {
                return null;
            }

            container.SetValue(FrameworkElement.StyleProperty, style);

            container.SetValue(
                _ImpliedContainerSourceTypeProperty,
                ImpliedContainerSourceType.Style);

            return container;
        }

        private static Style GetItemContainerStyle(ItemsControl itemsOwner, object item)
        {
            var selector = itemsOwner.ItemContainerStyleSelector;
            // The selector is asked with no container, and a null answer falls back to
            // ItemContainerStyle.
            return selector != null ?
                (selector.SelectStyle(item, null) ?? itemsOwner.ItemContainerStyle) :
                itemsOwner.ItemContainerStyle;
        }

        private static DependencyObject GetContainerFromItemTemplate(
            ItemsControl itemsControl, object item, params Type[] targetContainerTypes)
        {
            var selector = itemsControl.ItemTemplateSelector;
            DataTemplate template = selector != null ?
                (selector.SelectTemplate(item, null) ?? itemsControl.ItemTemplate) :
                itemsControl.ItemTemplate;

            var itemType = item.GetType();
            if (template != null)
            {
                // A template is kept only if its DataType is a type the item is an instance of;
                // otherwise the implicit template resources are searched.
                if (template.DataType == null || !((Type)template.DataType).IsAssignableFrom(itemType))
                {
                    template = null;
                }
            }

            if (template == null)
            {
                template = TryFindImpliedDataTemplate(itemsControl, itemType);
            }

            if (template == null)
            {
                return null;
            }

            var container = template.LoadContent() as DependencyObject;
            if (container == null)
            {
                return null;
            }

            // Unlike the style path, this test checks the created object rather than a declared
            // type.
            if (targetContainerTypes.Length > 0 &&
                !targetContainerTypes.Any(t => t.IsInstanceOfType(container)))
            {
                return null;
            }

            container.SetValue(
                _ImpliedContainerSourceTypeProperty,
                ImpliedContainerSourceType.DataTemplate);

            return container;
        }

        private static DataTemplate TryFindImpliedDataTemplate(
            FrameworkElement element, Type dataType)
        {
            DataTemplate template = null;

            // Walks from the item's type through its base classes looking for a resource keyed by
            // DataTemplateKey. For Circle deriving from Shape it tries Circle and then Shape.
            // System.Object is never tried because its BaseType is null, and value types and
            // interfaces skip the loop and get null.
            for (; dataType.IsClass && dataType.BaseType != null; dataType = dataType.BaseType)
            {
                template = (DataTemplate)element.TryFindResource(new DataTemplateKey(dataType));
                if (template != null)
                {
                    break;
                }
            }

            return template;
        }
    }
}
