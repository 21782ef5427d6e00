/*
 * Stores the options of a similar-pages run: the data option and the list of comparison rules.
 * Changes to DataOption raise PropertyChanged for binding, IDataErrorInfo reports an empty rule
 * list, and Clone produces a separate setup with its own collection.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Extensions;
using Common;
using Common.Res;

namespace Prirodor.Extensions.FindSimilarPages
{
    public sealed class FindSimilarPagesSetup : IAnalyzerExtensionSetup, INotifyPropertyChanged, IDataErrorInfo
    {
        private DataOption dataOption;

        public FindSimilarPagesSetup()
        {
            Items = new ObservableCollection<FindSimilarPagesSetupItem>();
        }

        public DataOption DataOption
        {
            get { return dataOption; }
            set
            {
                // Notifies only on an actual change, so assigning the same value raises nothing.
                if (value != dataOption)
                {
                    dataOption = value; OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Get-only and never replaced, so bindings keep one instance; changes show through the
        /// collection's own notifications.
        /// </summary>
        public ObservableCollection<FindSimilarPagesSetupItem> Items { get; }

        #region Validation
        public string this[string columnName]
        {
            get
            {
                // Only the Items column is validated: it reports an error while no rule exists and
                // null otherwise.
                if (columnName == ReflectionHelper.GetPropertyName(() => Items) && Items.Count == 0) return CommonResources.FindSimilarPagesSetup_Error_NoItems;

                return null;
            }
        }

        /// <summary>
        /// There is no object-level error; validation is per property only.
        /// </summary>
        public string Error => null;
        #endregion
        #region Property changed
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public IAnalyzerExtensionSetup Clone()
        {
            // The clone gets a new collection filled with this setup's items, so adding or
            // removing rules in one does not change the other.
            var clone = new FindSimilarPagesSetup
            {
                DataOption = DataOption,
            };

            clone.Items.AddRange(Items);
            return clone;
        }
    }
}
