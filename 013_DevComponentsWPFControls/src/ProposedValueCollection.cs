using System.Collections.ObjectModel;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// The changed field values of a DataForm, handed to its validation rules before they are
    /// committed to the data object.
    /// </summary>
    public class ProposedValueCollection : Collection<ProposedPropertyValue>
    {
        public ProposedValueCollection(object data)
        {
            Data = data;
        }

        /// <summary>
        /// Gets the object the values are proposed for.
        /// </summary>
        public object Data { get; private set; }
    }

    /// <summary>
    /// A value proposed for the property at a property path.
    /// </summary>
    public class ProposedPropertyValue
    {
        public ProposedPropertyValue(object value, string propertyPath)
        {
            Value = value;
            PropertyPath = propertyPath;
        }

        public object Value { get; private set; }

        public string PropertyPath { get; private set; }
    }
}
