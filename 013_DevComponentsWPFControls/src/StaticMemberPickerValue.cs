using System;
using System.ComponentModel;
using System.Windows;


namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents value specified for static picker item.
    /// </summary>
    public class StaticMemberPickerValue : INotifyPropertyChanged
    {
        #region Internal Implementation

        #region Selected
        /// <summary>
        /// Only IsSelected raises PropertyChanged; Value, DisplayName and Name are plain
        /// auto-properties, so UI bound to them will not refresh when they are reassigned.
        /// </summary>
        private bool _IsSelected = false;
        /// <summary>
        /// Gets or sets whether value is selected within the picker. Setting this property will also highlight the item. 
        /// </summary>
        public bool IsSelected
        {
            get { return (_IsSelected); }
            set
            {
                // The equality check means bindings are only notified on an actual change, so
                // assigning the same value twice raises nothing.
                if (value != _IsSelected)
                {
                    _IsSelected = value;
                    NotifyPropertyChanged("IsSelected");
                }
            }
        }
        #endregion
        #region Value
        /// <summary>
        /// Gets or sets the value associated with this item.
        /// </summary>
        public object Value { get; set; }
        #endregion
        #region DisplayName
        /// <summary>
        /// Gets or sets the name to be displayed in the UI.
        /// </summary>
        public string DisplayName { get; set; }
        #endregion
        #region Name
        /// <summary>
        /// Gets or sets the name for this members. Name is not displayed in the UI.
        /// </summary>
        public string Name { get; set; }
        #endregion

        void NotifyPropertyChanged(String info)
        {
            // Copy-free null check: with no subscribers the event field is null and invoking it
            // would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Occurs when one of the properties has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
