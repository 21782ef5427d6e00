using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Model;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.Navigation
{
    /// <summary>
    /// User control that hosts the pinned items.
    /// </summary>
    public partial class PinnedItemsControl
    {
        #region Dependency Property - SearchText /////////////////////////////////////////////////////////////////////////////////////////////
        
        /// <summary>
        /// Identifies the <see cref="SearchText"/> dependency property.<para/>
        /// You can use this to bind values to and from the property.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty;

        /// <summary>
        /// Gets or sets the text used to filter the pinned items.
        /// </summary>
        public string SearchText
        {
            // Unlike PinnedItem, this property has no coercion, so the getter can return null.
            get { return GetValue(SearchTextProperty) as string; }
            set { SetValue(SearchTextProperty, value); }
        }
        #endregion

        #region Private Variables ////////////////////////////////////////////////////////////////////////////////////////////////////////////

        private readonly INavigation _navigation;
        #endregion

        #region Public Properties ////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Gets the navigation that holds the pinned items.
        /// </summary>
        public INavigation Navigation => _navigation;
        #endregion

        #region Constructor //////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Static constructor.
        /// </summary>
        static PinnedItemsControl()
        {
            // Registered without metadata, so the default is null and no change callback runs
            // here.
            SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(PinnedItemsControl));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PinnedItemsControl"/> class.
        /// </summary>
        public PinnedItemsControl()
        {
            // Resolved before InitializeComponent so it is already set when the markup loads and
            // binds.
            _navigation = Locator.Instance.GetInstance<INavigation>();
            InitializeComponent();
        }
        #endregion
    }
}
