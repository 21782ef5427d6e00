using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.DataFilters;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.Panes
{
    /// <summary>
    /// Base for result panes: pulls shared services from the locator and wires ribbons to the
    /// pane's grid or tree.
    /// </summary>
    public class BaseResultPane : ContentPane
    {
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(BaseResultPane), new PropertyMetadata(OnSelectedItemChanged));

		private readonly INetProvider _netProvider;	
		private readonly IFileManager _fileManager;
		private readonly IDialogHelper _dialogHelper;
		private readonly IEngine _engine;
		private readonly IAppHub _appHub;
		private readonly INavigation _navigation;
		private readonly IOptionsManager _optionsManager;
		private readonly ISiteAnalyzer _siteAnalyzer;

		protected INetProvider NetProvider { get { return this._netProvider; } }
		protected IFileManager FileManager { get { return this._fileManager; } }
		protected IDialogHelper DialogHelper { get { return this._dialogHelper; } }
		protected IEngine Engine { get { return this._engine; } }
		protected IAppHub AppHub { get { return this._appHub; } }
        protected INavigation Navigation { get { return this._navigation; } }
		protected IOptionsManager OptionsManager { get { return this._optionsManager; } }

		public ISiteAnalyzer SiteAnalyzer { get { return this._siteAnalyzer; } }
		
		/// <summary>
		/// All services are resolved here, so each must be registered before any pane is
		/// constructed.
		/// </summary>
		public BaseResultPane()
		{
			this._netProvider = Locator.Instance.GetInstance<INetProvider>();
			this._fileManager = Locator.Instance.GetInstance<IFileManager>();
			this._dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
			this._engine = Locator.Instance.GetInstance<IEngine>();
			this._appHub = Locator.Instance.GetInstance<IAppHub>();
            this._navigation = Locator.Instance.GetInstance<INavigation>();
			this._optionsManager = Locator.Instance.GetInstance<IOptionsManager>();
			this._siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();

			this.Padding = new Thickness(0);
		}

        /// <summary>
        /// The selector names a property of this pane, e.g. () =&gt; Items binds the ribbon's Item
        /// to this.Items; it is read only for its name, never invoked. T, the selected item's type,
        /// is the grid's row type: the grid's data filter works on its properties.
        /// </summary>
        protected void SetRibbonBinding<T>(ResultRibbon ribbon, Expression<Func<T>> selectorExpression, AdvGrid grid)
        {
            // Setting the row type places the grid's data filter above its rows (DataFiltering);
            // the ribbon reads ObjectType when given the grid.
            DataFiltering.SetObjectType(grid, typeof(T));

            ribbon.DataGrid = grid;
            
            // The grid must be assigned before the binding is set up so the ribbon has its target
            // when Item first arrives.
            ribbon.SetupBinding(ResultRibbon.ItemProperty, ReflectionHelper.GetPropertyName(selectorExpression), this);
        }

        protected void SetRibbonBinding<T>(ResultRibbon ribbon, Expression<Func<T>> selectorExpression, AdvTree tree)
        {
            ribbon.TreeView = tree;

            ribbon.SetupBinding(ResultRibbon.ItemProperty, ReflectionHelper.GetPropertyName(selectorExpression), this);
        }

        /// <summary>
        /// Runs for every new selection: the subclass hook first, then the bottom content scrolls
        /// back to the top so details for the new item start at their beginning.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var pane = (BaseResultPane)sender;

            pane.SelectedItemChanged();
            pane.ScrollBottomContentToTop();
        }

        /// <summary>
        /// Override to react to selection; the base does nothing.
        /// </summary>
        protected virtual void SelectedItemChanged()
        {            
        }

        /// <summary>
        /// URL of a row, for the copy and open URL menus; every pane that shows those menus
        /// overrides it.
        /// </summary>
        protected virtual string GetUrl(object item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Text of a row, for the copy text menu; every pane that shows that menu overrides it.
        /// </summary>
        protected virtual string GetText(object item)
        {
            throw new NotSupportedException();
        }
    }
}
