/*
 * Shows the certificate of the current site page. When the DataContext changes, the page's HTTP
 * certificate goes to the ribbon and is expanded into a chain for the tree, and the element that
 * comes back is made the SelectedItem. The main control and the bottom content both bind to that
 * selection. The show and download actions work from the page's response URL.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
	public partial class CertificateDetailedPane : BaseDetailedPane
	{
		readonly ITaskWorkerFactory _taskWorkerFactory;

		public CertificateChainElement SelectedItem
		{
			get {
				return GetValue(SelectedItemProperty) as CertificateChainElement;
			}

			set {
				SetValue(SelectedItemProperty, value);
			}
		}

		public CertificateDetailedPane() : base()
		{
			_taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
			SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Certificates;
			// Binding one-way to the path SelectedItem.Certificate means the main control shows
			// whichever chain element is selected and updates as the selection changes.
			WpfHelper.SetupBinding(_control, DataContextProperty, ReflectionHelper<CertificateDetailedPane>.GetPath(f => f.SelectedItem.Certificate), this, BindingMode.OneWay, null, null, UpdateSourceTrigger.Default, null, null, false);
			BottomContentRatio = 4;
		}

		void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The cast is direct, so a DataContext that is not a SitePage throws here. A null
			// DataContext gives a null certificate through the null-conditional access.
			var sitePage = (SitePage)DataContext;
			var cert = sitePage?.Http.Certificate;
			_ribbon.Item = cert;

			CertificateChainElement selectedElement;
			// CreateCertChain returns the chain items and, through the out parameter, the element
			// to select. That element is assigned only after ItemsSource is set, so the selection
			// refers to the new chain.
			_treeControl.ItemsSource = Helper.CreateCertChain(cert, out selectedElement);
			SelectedItem = selectedElement;
		}

		void ShowButton_OnClick(object sender, RoutedEventArgs e)
		{
			// Both actions rebuild a Uri from the page's ResponseUrl and pass the analyzer's
			// summary settings.
			AnalysisHelper.ShowCertificate(NetProvider, _taskWorkerFactory, new Uri(((SitePage)DataContext).ResponseUrl), SiteAnalyzer.Data.Summary.Settings);
		}

		void _ribbon_OnCustomDownload(object sender, EventArgs e)
		{
			AnalysisHelper.SaveCertificate(NetProvider, FileManager, _taskWorkerFactory, AppHub, OptionsManager, DialogHelper, new Uri(((SitePage)DataContext).ResponseUrl), SiteAnalyzer.Data.Summary.Settings);
		}

		protected override void GoToSummarizedCommandExecuted(object arg)
		{
			this.Navigation.Open(SummarizedView.Value, null, Page.Http.Certificate);
		}

		protected override void OnBottomContentChanged()
		{
			var bottomContent = BottomContent;
			if (bottomContent == null)
				return;

			// The bottom content gets SelectedItem as its DataContext. Nothing is bound when there
			// is no bottom content.
			WpfHelper.SetupBinding(bottomContent, DataContextProperty, ReflectionHelper.GetPropertyName<CertificateChainElement>(() => SelectedItem), this, BindingMode.OneWay, null, null, UpdateSourceTrigger.Default, null, null, false);
		}
	}
}
