/*
 * Shows the certificate chain of a site in a WPF pane backed by a certificate viewer worker taken
 * from the service locator. The worker is the data context of both the pane and its ribbon, and it
 * is linked to the URL text box. When the worker raises its finish event, the handler builds the
 * chain for the tree view and selects an element from it. If the worker succeeded but returned no
 * certificate, an info dialog is shown instead.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;

namespace Prirodor.UI.Tools;

/// <summary>
/// Displays information about SSL certificates.
/// </summary>
public partial class CertificateViewerPane {
	/// <summary>
	/// Registers the property behind SelectedElement so XAML bindings can follow the chain element
	/// picked after a run.
	/// </summary>
	public static readonly DependencyProperty SelectedElementProperty = DependencyProperty.Register(nameof(SelectedElement), typeof(CertificateChainElement), typeof(CertificateViewerPane));
	public CertificateChainElement? SelectedElement { [MethodImpl(MethodImplOptions.NoInlining)]get=> GetValue(SelectedElementProperty) as CertificateChainElement; [MethodImpl(MethodImplOptions.NoInlining)]set=> SetValue(SelectedElementProperty, value); }
	private readonly IDialogHelper dialog;
	private readonly ICertificateViewerWorker viewer;
	[MethodImpl(MethodImplOptions.NoInlining)]public CertificateViewerPane() {
		dialog = Locator.Instance.GetInstance<IDialogHelper>();
		viewer = Locator.Instance.GetInstance<ICertificateViewerWorker>();
		DataContext = viewer;
		// The handler is attached before the worker is linked to the text box, so no finish event
		// raised after Connect goes unhandled.
		viewer.WorkerFinish += OnWorkerFinish;
		InitializeComponent();
		// Named controls exist only after InitializeComponent, so the ribbon's data context has to
		// be set here.
		_ribbon!.DataContext = viewer;
		viewer.Connect(_urlTextBox);
		Padding = new Thickness(0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]private void OnWorkerFinish(object? sender, WorkerFinishEventArgs<Certificate> e) {
		// There are three outcomes: a certificate fills the tree, success with no certificate
		// shows a dialog, and failure with no certificate does nothing here.
		if (e.Result is not null) {
			_treeControl!.ItemsSource = Helper.CreateCertChain(e.Result, out var element);
			SelectedElement = element;
		}
		else if (e.Succeeded)
			dialog.ShowInfo(CommonResources.DialogText_NoCertificateFound, CommonResources.Title_CertificateViewer);
	}
}
