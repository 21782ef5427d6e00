using System.Collections;
using System.Windows;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.Internal
{
    /// <summary>
    /// Interaction logic for DebugCollectionWindow.xaml
    /// </summary>
    public partial class DebugCollectionWindow
    {
        #region Constructor /////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Initializes a new instance of the <see cref="DebugCollectionWindow"/> class.
        /// </summary>
        public DebugCollectionWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region Static Window Methods ///////////////////////////////////////////////////////////

        /// <summary>
        /// Opens the debug collection window.
        /// </summary>
        public static void Open(IEnumerable collection, params string[] columns)
        {
            // Create the window.
            var debugger = new DebugCollectionWindow();

            // Handle columns.
            if (columns.Length != 0)
            {
                // Create grid columns.
                debugger._dataGrid.ColumnDefinitions = new ColumnDefinitionCollection();
                foreach (var column in columns)
                {
                    // Add columns.
                    debugger._dataGrid.ColumnDefinitions.Add(new ColumnDefinition { BindingMemberPath = column });
                }
            }
            else
            {
                // Autogenerate the grid columns.
                debugger._dataGrid.AutoGenerateColumns = true;
            }
            
            // Add the collection and show.
            debugger._dataGrid.ItemsSource = collection;
            // Shown modeless; the grid reads the collection as it is, and changes only show if the
            // collection reports them.
            debugger.Show();
        }
        #endregion
    }
}
