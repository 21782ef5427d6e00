using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Implements DialogWindow for the collection editor.
    /// </summary>
    public class PropertyGridCollectionEditor : DialogWindow
    {
        private CollectionEditor _Editor;

        /// <summary>
        /// Creates an instance of the DialogWindow.
        /// </summary>
        public PropertyGridCollectionEditor()
        {
            // The editor is searched for on Loaded, since the template's descendants exist only by
            // then. A locked grid forces the editor to be read-only.
            this.Loaded += (a, b) =>
            {
                _Editor = this.GetFirstDescendent<CollectionEditor>();
                if (_Editor != null)
                {
                    PropertyGridProperty property = DataContext as PropertyGridProperty;
                    if (property.ParentCollection.Grid.IsLocked)
                        _Editor.IsReadOnly = true;
                }
            };
        }

        /// <summary>
        /// Return the value of the OK command CanExecute method.
        /// </summary>
        /// <returns></returns>
        protected override bool OkCommandCanExecute()
        {
            // A read-only editor has nothing to commit, so OK is disabled.
            if (_Editor != null && _Editor.IsReadOnly)
                return false;

            return base.OkCommandCanExecute();
        }

        /// <summary>
        /// Returns the value of the Cancel command CanExecute method.
        /// </summary>
        /// <returns></returns>
        protected override bool CancelCommandCanExecute()
        {
            // Once an editor is found, it alone decides whether Cancel is available.
            if (_Editor != null)
                return _Editor.CanCancel;

            return base.CancelCommandCanExecute();
        }

        /// <summary>
        /// Gets called when the OK command is executed.
        /// </summary>
        protected override void OkCommandExecuted()
        {
            // Changes are persisted before the base handler closes the dialog.
            if (_Editor != null)
                _Editor.PersistChanges();
            base.OkCommandExecuted();
        }
    }
}
