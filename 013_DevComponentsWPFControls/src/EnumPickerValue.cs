using System;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Represents a value item a EnumPicker editor.
	/// </summary>
	public class EnumPickerValue : INotifyPropertyChanged
	{
	    private bool _IsSelected;

		/// <summary>
		/// Gets or sets the enumeration value.
		/// </summary>
		public System.Enum Value { get; set; }
		/// <summary>
		/// Gets or sets the display name.
		/// </summary>
		public string DisplayName { get; set; }
        /// <summary>
        /// Gets a value indicating whether item is selected as part of the EnumPicker selection
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                // Raising only on an actual change avoids redundant notifications and binding
                // loops.
                if (value != _IsSelected)
                {
                    _IsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
		/// <summary>
		/// Gets the integer value for the enum.
		/// </summary>
        public Nullable<Int32> IntegerValue
        {
            get
            {
                // An unset Value yields null instead of throwing.
                if (Value == null)
                    return null;
                // Convert.ChangeType goes through IConvertible, so an enum whose underlying value
                // lies outside the Int32 range throws OverflowException here.
                return (int)Convert.ChangeType(Value, typeof(int));
            }
        }


        #region Events Handling
        /// <summary>
        /// Occurs when property has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged event
        /// </summary>
        /// <param name="propertyName">Property that caused event to be raised.</param>
        private void OnPropertyChanged(String propertyName)
        {
            // Nothing is raised when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
