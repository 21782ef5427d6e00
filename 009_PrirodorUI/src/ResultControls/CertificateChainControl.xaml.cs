/*
 * Defines the bindable surface of a control showing certificate chain elements: three dependency
 * properties, registered once in the static constructor, hold the item collection, the selected
 * CertificateChainElement and a header flag. The event handlers keep no logic of their own and
 * forward their sender to UIHelper for menu setup and export.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WPF.Controls;
using Prirodor.Libraries.Http;
using System.Collections;
using Prirodor.Base.UI;

namespace Prirodor.UI.ResultControls
{
	public partial class CertificateChainControl
	{
		public static readonly DependencyProperty ItemsSourceProperty;
		public static readonly DependencyProperty SelectedItemProperty;
		public static readonly DependencyProperty ShowHeaderProperty;

		public IEnumerable ItemsSource
		{
			get => GetValue(ItemsSourceProperty) as IEnumerable;
			set
			{
				// Assigning null clears the local value instead of storing null, which also
				// removes any locally set binding, so the property falls back to its metadata
				// default, null here.
				if (value == null)
					ClearValue(ItemsSourceProperty);
				else
					SetValue(ItemsSourceProperty, value);
			}
		}

		public CertificateChainElement SelectedItem
		{
			get => GetValue(SelectedItemProperty) as CertificateChainElement;
			set => SetValue(SelectedItemProperty, value);
		}

		public bool ShowHeader
		{
			// The cast cannot fail because the property is registered as bool with a default of
			// false.
			get => (bool)GetValue(ShowHeaderProperty);
			set => SetValue(ShowHeaderProperty, value);
		}

		public CertificateChainControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each handler passes the sender on unchanged, so UIHelper works from whichever element
		/// raised the event.
		/// </summary>
		private void TreeView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			UIHelper.SetupTabularControlMenu(sender);
		}

		private void ExportTable(object sender, RoutedEventArgs e)
		{
			UIHelper.ExportTabularControlTable(sender);
		}

		private void ExportResults(object sender, RoutedEventArgs e)
		{
			UIHelper.ExportTabularControlResult(sender);
		}

		static CertificateChainControl()
		{
			ItemsSourceProperty = DependencyProperty.Register(
				nameof(ItemsSource),
				typeof(IEnumerable),
				typeof(CertificateChainControl),
				new PropertyMetadata());

			SelectedItemProperty = DependencyProperty.Register(
				nameof(SelectedItem),
				typeof(CertificateChainElement),
				typeof(CertificateChainControl),
				new PropertyMetadata());

			ShowHeaderProperty = DependencyProperty.Register(
				nameof(ShowHeader),
				typeof(bool),
				typeof(CertificateChainControl),
				new FrameworkPropertyMetadata(false));
		}
	}
}
