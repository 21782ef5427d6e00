using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.WPF;
using Prirodor.API;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.Dialogs
{
	/// <summary>
	/// Select site pages
	/// </summary>
	public partial class SitePageSelectDialog : WindowBase
	{
		/// <summary>
		/// To OK command
		/// </summary>
		public static readonly RoutedUICommand OkCommand;

		private readonly ISiteAnalyzer analyzer;

		/// <summary>
		/// Pages being added
		/// </summary>
		List<SitePage> Pages
		{
			get { return GetValue(PagesProperty) as List<SitePage>; }
			set { SetValue(PagesProperty, value); }
		}
		/// <summary>
		/// Pages being added
		/// </summary>
		public static readonly DependencyProperty PagesProperty;


		/// <summary>
		/// All pages to add
		/// </summary>
		public List<SitePage> AllPages
		{
			get { return GetValue(AllPagesProperty) as List<SitePage>; }
			set { SetValue(AllPagesProperty, value); }
		}
		/// <summary>
		/// All pages to add property
		/// </summary>
		public static readonly DependencyProperty AllPagesProperty;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public SitePageSelectDialog()
		{
			analyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
			InitializeComponent();
			_filterComboBox.ItemsSource = EnumDescription<SelectSitePagesFilter>.Generate(false);
			_filterComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Show the dialog
		/// </summary>
		public static SitePage[] Open()
		{
			var wnd = new SitePageSelectDialog();
			Locator.Instance.GetInstance<IAppHub>().RegisterWindow(wnd);
			wnd.ShowDialog();
			if (!(wnd.DialogResult ?? false))
				return null;
			return wnd.Pages.ToArray();
		}

		#region Handlers

		/// <summary>
		/// Cancel
		/// </summary>
		void _cancel(object sender, RoutedEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// To OK command
		/// </summary>
		void _ok_can(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = Pages != null && Pages.Count > 0;
		}


		/// <summary>
		/// To OK command
		/// </summary>
		void _ok_exec(object sender, ExecutedRoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		/// <summary>
		/// Add page
		/// </summary>
		void _check(object sender, RoutedEventArgs e)
		{
			var model = (SitePage)((CheckBox)sender).DataContext;
			if (!Pages.Contains(model))
				Pages.Add(model);
		}

		/// <summary>
		/// Remove page
		/// </summary>
		void _uncheck(object sender, RoutedEventArgs e)
		{
			var model = (SitePage)((CheckBox)sender).DataContext;
			if (Pages.Contains(model))
				Pages.Remove(model);
		}

		/// <summary>
		/// Content change
		/// </summary>
		void _filteChanged(object sender, SelectionChangedEventArgs e)
		{
			var filter = (SelectSitePagesFilter)_filterComboBox.SelectedValue;
			SitePage[] pages;
			switch (filter)
			{
				case SelectSitePagesFilter.All:
					pages = analyzer.Data.Items.ToArray();
					break;
				case SelectSitePagesFilter.Filtered:
					pages = analyzer.Data.FilteredItems.ToArray();
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			AllPages = new List<SitePage>(pages);
			Pages = new List<SitePage>(pages);
		}

		/// <summary>
		/// Toggle single
		/// </summary>
		void _toggle(object sender, MouseButtonEventArgs e)
		{
			var item = _dataGrid.SelectedItem as SitePage;
			if (item == null)
				return;
			var row = _dataGrid.ContainerFromItem(item, false);
			var cell = row.Cells.First();
			var cb = WpfHelper.FindVisualChild<CheckBox>(cell);
			cb.IsChecked = !(cb.IsChecked ?? false);
		}

		#endregion



		/// <summary>
		/// Constructor
		/// </summary>
		static SitePageSelectDialog()
		{
			OkCommand = new RoutedUICommand("OK", "OK", typeof(SitePageSelectDialog));
			PagesProperty = DependencyProperty.Register("Pages", typeof(List<SitePage>), typeof(SitePageSelectDialog));
			AllPagesProperty = DependencyProperty.Register("AllPages", typeof(List<SitePage>), typeof(SitePageSelectDialog));
		}
	}
}
