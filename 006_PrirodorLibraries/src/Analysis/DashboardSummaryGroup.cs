using System;
using System.ComponentModel;
using System.Windows.Media;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Distribution of a unique property for the results.
    /// </summary>
    public class DashboardSummaryGroup : INotifyPropertyChanged
    {
        #region Fields

        private int m_value;
        private string m_name;
        private Brush m_brush;

        #endregion

        #region Accessors

        /// <summary>
        /// Name of the associated criterion value.
        /// </summary>
        public string Name 
        { 
            get { return m_name; } 
            set
            {
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged(); 
                }
            } 
        }
        /// <summary>
        /// Amount of matches.
        /// </summary>
        public int Value 
        { 
            get { return m_value; } 
            set 
            {
                if (value != m_value)
                {
                    m_value = value;
                    OnPropertyChanged(); 
                }
            }
        }
        /// <summary>
        /// Brush used to display the group.
        /// </summary>
        public Brush Brush { 
            get { return m_brush; } 
            set
            {
                // Uses object.Equals because Brush is a reference type and either side may be
                // null; setting an equal brush raises no event.
                if (!object.Equals(value, m_brush))
                {
                    m_brush = value;
                    OnPropertyChanged(); 
                }
            } 
        }

        #endregion

        #region Public and overriden methods

        /// <summary>
        /// Raised when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Private and internal methods, functions, operators and helpers

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DashboardSummaryGroup()
        {
            m_brush = Brushes.Transparent;
        }

        /// <summary>
        /// Initializes the summary.
        /// </summary>
        /// <param name="name">Name of the associated criterion value.</param>
        /// <param name="value">Amount of matches.</param>
        public DashboardSummaryGroup(string name, int value)
        {
            // The brush is set before the properties so the group never starts with a null brush;
            // events raised here have no subscribers yet.
            m_brush = Brushes.Transparent;
            // Going through the setters skips the event when the value equals the default, for
            // example a null name or a zero count.
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Raises an event if properties changed.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling setter's name, so each setter reports itself
            // without a string literal.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
