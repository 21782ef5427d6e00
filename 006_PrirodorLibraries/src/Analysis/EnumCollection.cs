using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// A chosen subset of the values of an enum (or of the given values), kept in their own order.
    /// </summary>
    public class EnumCollection<T> : ObservableCollection<T> where T : struct
    {
        private readonly T[] allValues;

        public EnumCollection()
            : this(EnumHelper.GetAllValues<T>())
        {
        }

        public EnumCollection(IEnumerable<T> allValues)
        {
            this.allValues = allValues.ToArray();
        }

        /// <summary>
        /// Gets whether every value that can be chosen is chosen.
        /// </summary>
        public bool HasAllValues => allValues.All(Contains);

        /// <summary>
        /// Chooses every value.
        /// </summary>
        public void SetAllValues()
        {
            UpdateTo(allValues);
        }

        /// <summary>
        /// Makes the chosen values those given, in the order of the values that can be chosen.
        /// Nothing changes when they are already the same.
        /// </summary>
        public void UpdateTo(IEnumerable<T> values)
        {
            var target = values == null ? new T[0] : values.ToArray();
            if (EqualsTo(target))
            {
                return;
            }
            Clear();
            foreach (var value in allValues.Where(target.Contains))
            {
                Add(value);
            }
        }

        /// <summary>
        /// Gets whether the chosen values are the same as those given, whatever their order.
        /// </summary>
        public bool EqualsTo(IEnumerable<T> values)
        {
            var target = values == null ? new T[0] : values.Distinct().ToArray();
            return Count == target.Length && target.All(Contains);
        }
    }
}
