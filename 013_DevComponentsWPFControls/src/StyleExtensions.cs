using System.Linq;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public static class StyleExtensions
    {
        public static void AddOrUpdateSetter(this Style style, DependencyProperty property, object value, bool keepExistingValue = false)
        {
            if (style == null || property == null) return;

            // Only the first Setter for the property is considered; setters of other kinds are
            // skipped.
            var setter = style.Setters.OfType<Setter>().FirstOrDefault(s => s.Property == property);
            if (setter == null)
            {
                // setter doesn't exist, need to add it
                style.Setters.Add(new Setter(property, value));
                return;
            }

            if (!keepExistingValue && !Equals(setter.Value, value))
            {
                // setter exists and needs updating, try to update existing setter
                if (!setter.IsSealed)
                {
                    setter.Value = value;
                    return;
                }

                // if setter is sealed then maybe the style was loaded from a resource
                // just remove the setter and add it.
                style.Setters.Remove(setter);
                style.Setters.Add(new Setter(property, value));
            }
        }
        /// <summary>
        /// Merges and setters and triggers from teh provided style into this style.
        /// </summary>
        /// <param name="style">Style</param>
        /// <param name="styleToMerge">Style to merge</param>
        public static void Merge(this Style style, Style styleToMerge)
        {
            if (style == null || styleToMerge == null)
                return;

            foreach (var setter in styleToMerge.Setters.OfType<Setter>())
            {
                var setter1 = setter;
                // Local copy so the lambda captures this iteration's setter.
                var existingSetter = style.Setters.OfType<Setter>().FirstOrDefault(s => s.Property == setter1.Property);
                if (existingSetter != null)
                {
                    style.Setters.Remove(existingSetter);
                }

                // The same Setter instance is shared with styleToMerge rather than copied, and
                // incoming values replace existing ones for the same property.
                style.Setters.Add(setter);
            }

            foreach (var trigger in styleToMerge.Triggers)
            {
                // Triggers are appended without any de-duplication, so merging twice adds them
                // twice.
                style.Triggers.Add(trigger);
            }
        }
    }
}
