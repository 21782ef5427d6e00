using System;
using System.Collections.Generic;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides a mechanism for storing and restoring values on a container
    /// </summary>
    public class StoredContainerValues
    {

        /// <summary>
        /// Items are weak keys, so the records are dropped when an item is collected and do not
        /// keep items alive.
        /// </summary>
        readonly WeakKeyDictionary<Object, Dictionary<DependencyProperty, Object>> _StoredValues = new WeakKeyDictionary<Object, Dictionary<DependencyProperty, Object>>(true);

        /// <summary>
        /// Stores the current dependency property values on the item container into the internal cache
        /// </summary>
        /// <param name="item">The item for which container properties are being cached</param>
        /// <param name="itemContainer">The <see cref="UIElement"/> container whose values are to be cached</param>
        /// <param name="properties">An array of <see cref="DependencyProperty"/> whose values are to be cached</param>
        public void StoreValues(Object item, FrameworkElement itemContainer, params DependencyProperty[] properties)
        {

            var values = _StoredValues.ContainsKey(item) ? _StoredValues[item] : null;

            foreach (var property in properties)
            {

                var source = DependencyPropertyHelper.GetValueSource(itemContainer, property);

                // Only local or current values are stored, not bindings or other expressions,
                // because restoring them would overwrite the expression.
                if ((source.BaseValueSource == BaseValueSource.Local || source.IsCurrent) && !source.IsExpression)
                {

                    if (null == values)
                    {

                        values = !_StoredValues.ContainsKey(item)
                            ? _StoredValues[item] = new Dictionary<DependencyProperty, Object>()
                            : _StoredValues[item];

                    }

                    values[property] = itemContainer.GetValue(property);

                }
                else
                {

                    // A property that is now inherited or styled loses its old stored value, so
                    // restoring it will not bring back a stale value.
                    if (null != values && values.ContainsKey(property))
                    {
                        values.Remove(property);
                    }

                }

            }

            // The "values.Count == 0" check may not be needed any longer with "properties"
            // as a param, but it doesn't hurt.
            if (null != values && 0 == values.Count)
            {
                // An empty record is removed so that RestoreValues makes no calls for it.
                _StoredValues.Remove(item);
            }
        }

        /// <summary>
        /// Stores the value as given, with no check of the property's value source.
        /// </summary>
        public void StoreValue(Object item, DependencyProperty property, Object value)
        {

            var values = !_StoredValues.ContainsKey(item)
                ? _StoredValues[item] = new Dictionary<DependencyProperty, Object>()
                : _StoredValues[item];

            values[property] = value;

        }

        /// <summary>
        /// Restores dependency property values on the the item container
        /// </summary>
        /// <param name="item">The item for which container properties are to be restored</param>
        /// <param name="container">The <see cref="UIElement"/> container whose values are to be restored</param>
        public void RestoreValues(Object item, FrameworkElement container)
        {

            // A null item cannot be a dictionary key, so it is treated as nothing stored.
            if (null == item || !_StoredValues.ContainsKey(item))
            {
                return;
            }

            var values = _StoredValues[item];

            foreach (DependencyProperty property in values.Keys)
            {
                // SetCurrentValue keeps any bindings and local values on the container in place.
                container.SetCurrentValue(property, values[property]);
            }

        }

        /// <summary>
        /// Removes any and all stored records of values for the specified item
        /// </summary>
        /// <param name="item">The item for which to remove the record</param>
        public void RemoveRecord(Object item)
        {
            _StoredValues.Remove(item);
        }
    }
}
