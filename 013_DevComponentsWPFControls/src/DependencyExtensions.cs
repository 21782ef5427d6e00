namespace DevComponents.WPF.Controls
{
    using System.Windows;
    using System.Linq;

    /// <summary>
    /// Provides extension methods for DependencyProperties.
    /// </summary>
    public static class DependencyExtensions
    {
        /// <summary>
        /// Returns whether or not the dependency property value given is the default value. This is useful
        /// in the case where a control is developed against the default value and if the user supplies no
        /// value you want to assume that the default value would have been the value the control would have
        /// been designed with.
        /// </summary>
        public static bool IsDefaultValue(this DependencyProperty dp, DependencyObject targetObject)
        {
            // IsCurrent means SetCurrentValue has changed the value, so a coerced or current value
            // never counts as default even though its base source may be Default.
            var source = DependencyPropertyHelper.GetValueSource(targetObject, dp);
            
            return !source.IsCurrent &&
                   (source.BaseValueSource == BaseValueSource.Default ||
                    source.BaseValueSource == BaseValueSource.DefaultStyle);
        }

        /// <summary>
        /// Returns whether or not the dependency property value given is the unset value. That is to
        /// determine if the value was set anywhere other than on the target property.
        /// </summary>
        public static bool IsUnsetValue(this DependencyProperty dp, DependencyObject target, bool isUnsetOnlyIfIsDefault = true)
        {
            var source = DependencyPropertyHelper.GetValueSource(target, dp);

            // A local value or a current value counts as set whatever the other sources are. The
            // isUnsetOnlyIfIsDefault flag is not consulted, so this overload answers like
            // IsDefaultValue.
            if (source.BaseValueSource == BaseValueSource.Local || source.IsCurrent)
                return false;

            return (source.BaseValueSource == BaseValueSource.Default ||
                source.BaseValueSource == BaseValueSource.DefaultStyle);
        }

        /// <summary>
        /// Returns whether or not the dependency property value given is the unset value. That is to
        /// determine if the value was set anywhere other than on the target property.
        /// </summary>
        public static bool IsUnsetValue(this DependencyProperty dp, DependencyObject target, params BaseValueSource[] checkSources)
        {
            var source = DependencyPropertyHelper.GetValueSource(target, dp);

            if (source.BaseValueSource == BaseValueSource.Local || source.IsCurrent)
                return false;

            // With no sources given, any value that is neither local nor current counts as unset,
            // including values from styles, triggers or inheritance.
            if (checkSources == null || checkSources.Length == 0)
                return true;

            return checkSources.Contains(source.BaseValueSource);
        }

        /// <summary>
        /// Sets a value as the local value of the property. A binding expression (as read by
        /// ReadLocalValue) is set again as a binding.
        /// </summary>
        public static void SetLocalValue(this DependencyObject target, DependencyProperty dp, object value)
        {
            var expression = value as System.Windows.Data.BindingExpressionBase;
            if (expression != null)
                System.Windows.Data.BindingOperations.SetBinding(target, dp, expression.ParentBindingBase);
            else
                target.SetValue(dp, value);
        }
    }
}
