/*
 * Wraps WPF binding setup and inspection in extension methods on dependency objects, elements and
 * binding expressions. GetBoundPropertyInfo resolves a binding's path against its data item
 * through the reflection path walker behind GetProperty, and returns null when any piece is
 * missing. The two Bind overloads build a Binding from their arguments and attach it with
 * BindingOperations.SetBinding; the dependency-property overload only turns the source property
 * into a path string. Unbind and GetBindingPath clear or read the binding on one element property.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Controls;

    /// <summary>
    /// Provides extension methods for the binding routines and for gleaning reflected information about
    /// binding expressions.
    /// </summary>
    public static class BindingExtension
    {
        /// <summary>
        /// Gets the bound property info.
        /// </summary>
        public static PropertyInfo GetBoundPropertyInfo(this BindingExpression bindingExpression)
        {
            // Each guard returns null instead of throwing: no expression, a binding without a
            // path, or an expression with no resolved DataItem yet.
            if (null == bindingExpression) return null;
            if (null == bindingExpression.ParentBinding.Path) return null;
            if (null == bindingExpression.DataItem) return null;

            string pathProperty = bindingExpression.ParentBinding.Path.Path;

            // Whitespace-only paths are rejected; a dotted path such as "Customer.Name" is walked
            // segment by segment, giving the PropertyInfo of the last segment, declared on the
            // intermediate object and not on DataItem.
            return string.IsNullOrWhiteSpace(pathProperty)
                ? null
                : bindingExpression.DataItem.GetProperty(pathProperty);
        }

        /// <summary>
        /// Binds the to the specified properties.
        /// </summary>
        public static BindingExpressionBase Bind(this DependencyObject target, DependencyProperty targetProperty, object source, string sourcePath, BindingMode mode = BindingMode.OneWay,
                                                 IValueConverter converter = null, object converterParameter = null, UpdateSourceTrigger updateSourceTrigger = UpdateSourceTrigger.Default,
                                                 bool validatesOnDataErrors = false, bool validatesOnExceptions = false, bool notifyOnValidationError = false,
                                                 IEnumerable<ValidationRule> validationRules = null)
        {
            // For OneWayToSource the value the target holds before binding is captured so it can
            // be re-applied afterwards with SetCurrentValue, which keeps the binding in place and
            // lets that value flow to the source.
            object initialValue = null;
            if (mode == BindingMode.OneWayToSource)
                initialValue = target.GetValue(targetProperty);

            var binding = new Binding
                              {
                                  Path = new PropertyPath(sourcePath),
                                  Mode = mode,
                                  Converter = converter,
                                  ConverterParameter = converterParameter,
                                  UpdateSourceTrigger = updateSourceTrigger,
                                  ValidatesOnDataErrors = validatesOnDataErrors,
                                  ValidatesOnExceptions = validatesOnExceptions,
                                  NotifyOnValidationError = notifyOnValidationError
                              };

            // With a null source no Source is set, so WPF's default source resolution applies,
            // such as an inherited DataContext.
            if (source != null)
                binding.Source = source;
            
            // Rules are added in enumeration order; a null sequence adds none.
            if (validationRules != null)
                foreach (var validationRule in validationRules)
                    binding.ValidationRules.Add(validationRule);

            // SetBinding replaces any local value or earlier binding on targetProperty.
            BindingExpressionBase result = BindingOperations.SetBinding(target, targetProperty, binding);
            
            // Only a non-null captured value is restored, so a target that held null before a
            // OneWayToSource binding writes nothing back.
            if (initialValue != null)
                target.SetCurrentValue(targetProperty, initialValue);

            return result;
        }

        /// <summary>
        /// Binds the to the specified properties.
        /// </summary>
        public static BindingExpressionBase Bind(this DependencyObject target, DependencyProperty targetProperty, DependencyObject source, DependencyProperty sourceProperty, BindingMode mode = BindingMode.OneWay,
                                                 IValueConverter converter = null, object converterParameter = null,
                                                 UpdateSourceTrigger updateSourceTrigger = UpdateSourceTrigger.Default,
                                                 bool validatesOnDataErrors = false, bool validatesOnExceptions = false, bool notifyOnValidationError = false,
                                                 IEnumerable<ValidationRule> validationRules = null)
        {
            // Uses sourceProperty.Name as the path string; sourceProperty must not be null because
            // its Name is read directly.
            return Bind(target, targetProperty, source, sourceProperty.Name, mode, converter, converterParameter, updateSourceTrigger,
                        validatesOnDataErrors, validatesOnExceptions, notifyOnValidationError, validationRules);
        }

        /// <summary>
        /// Clears the binding on the specified properties.
        /// </summary>
        public static void Unbind(this FrameworkElement target, DependencyProperty targetProperty)
        {
            BindingOperations.ClearBinding(target, targetProperty);
        }

        /// <summary>
        /// Gets the binding path.
        /// </summary>
        public static PropertyPath GetBindingPath(this FrameworkElement target, DependencyProperty property)
        {
            // GetBindingExpression yields null when the property has no single Binding, so the
            // path is null in that case too.
            var left = target.GetBindingExpression(property);

            if (left == null)
                return null;

            return left.ParentBinding.Path;
        }
    }
}
