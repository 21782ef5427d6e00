namespace DevComponents.WPF.Controls
{
    using System;
    using System.Windows.Markup;

    /// <summary>
/// Provides an abstract base class for objects that may provide new items for insertion into
/// a collection.
/// </summary>
public abstract class NewItemProvider
    {
        #region public Object CreateNewItem
        /// <summary>
        /// Creates a new item.
        /// </summary>
        /// <param name="itemType">
        /// The type of item to create.
        /// </param>
        /// <returns>
        /// The created object.
        /// </returns>
        public abstract object CreateNewItem(Type itemType = null);

        #endregion
    }
}
