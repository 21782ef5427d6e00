/*
 * Holds an item that may not be available yet, together with a loading flag, and raises
 * property-change notifications so a bound view can show a placeholder and later the real value. A
 * null item means still loading: the constructor and the Item setter both derive IsLoading from
 * it, and ToString shows fixed text until then.
 */
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    internal class VirtualizingItemWrapper : INotifyPropertyChanged
    {
        #region Private Fields

        private bool _IsLoading;
        private object _Item;

        #endregion Private Fields

        #region Public Constructors

        public VirtualizingItemWrapper(object item)
        {
            // A null argument starts the wrapper in the loading state; a non-null item is stored
            // with IsLoading left false.
            if (item == null)
            {
                _IsLoading = true;
            }
            else
            {
                _Item = item;
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                if (value == _IsLoading)
                    return;
                _IsLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        public object Item
        {
            get { return _Item; }
            set
            {
                // Compares references, so assigning the same instance raises nothing, while an
                // equal but distinct object still notifies.
                if (_Item == value)
                    return;
                _Item = value;
                OnPropertyChanged("Item");
                // Runs after the Item notification, so listeners get "Item" before "IsLoading";
                // filling a fresh placeholder raises both as IsLoading turns false.
                IsLoading = _Item == null;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public override string ToString()
        {
            if (Item == null)
                return "Loading...";
            return Item.ToString();
        }

        #endregion Public Methods

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged Members
    }
}
