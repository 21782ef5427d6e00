/*
 * Wizard page for spellcheck settings that lists the spellcheck manager's dictionaries and offers
 * to install some when there are none. The list is rebuilt when the page loads and again whenever
 * the manager's dictionary collection changes. The install button asks for confirmation, opens the
 * dictionaries settings and then asks the wizard to close.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI.SettingsControls;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Analysis;
using Common;
using Common.Res;
using Common.WPF;
using Prirodor.Base.UI;
using Prirodor.Base.Model;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;

namespace Prirodor.UI.Wizards
{
	/// <summary>
	/// Interaction logic for SpellcheckWizardPart.xaml
	/// </summary>
	public partial class SpellcheckWizardPart : BaseWizardControl
	{
		private readonly ISpellcheckManager _spellcheckManager;
		private readonly IDialogHelper _dialogHelper;
		private readonly INavigation _navigation;

		#region Construct
		public SpellcheckWizardPart()
		{
			_spellcheckManager = Locator.Instance.GetInstance<ISpellcheckManager>();
			_dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
			_navigation = Locator.Instance.GetInstance<INavigation>();
			InitializeComponent();
			Title = CommonResources.SpellcheckWizardPart_Text_Title;
			Description = CommonResources.SpellcheckWizardPart_Text_Description;
			// Subscribed in the constructor, so collection changes rebuild the view even before
			// Loaded fires.
			_spellcheckManager.Dictionaries.CollectionChanged += Dictionaries_CollectionChanged;
			CanContinue = true;
			Loaded += SpellcheckWizardPart_Loaded;
		}

		private void SpellcheckWizardPart_Loaded(object sender, RoutedEventArgs e)
		{
			UpdateView();
		}

		private void UpdateView()
		{
			_spellcheckCheckBoxList.ItemsSource = _spellcheckManager.Dictionaries.ToDictionaryInfo();
			// ToVisibility maps false to Collapsed, so the install prompt shows only while there
			// are no dictionaries.
			_installControl.Visibility = (!_spellcheckManager.Dictionaries.Any()).ToVisibility(Visibility.Collapsed);
		}

		private void Dictionaries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			UpdateView();
		}
		#endregion

		private void ExcludedKeywords_Sort(object sender, EventArgs e)
		{
			// Same sort and notification as the keywords page, applied to the project's excluded
			// keywords.
			AnalysisHelper.SortAlphabetically(Project.Settings.ExcludedKeywords);
			Locator.Instance.GetInstance<IAppHub>().ShowNotification(CommonResources.Notification_ItemsWereSorted);
		}

		private void InstallDictionariesButton_OnMouseClick(object sender, RoutedEventArgs e)
		{
			if (_dialogHelper.ShowYesNo(CommonResources.DialogText_WizardOpenDictionaries, CommonResources.Title_ProjectWizard))
			{
				// Navigation runs before the close request; if the user declines, the wizard stays
				// open and nothing changes.
				_navigation.Open(Setting.SpellcheckDictionaries);
				OnCloseRequired();
			}
		}
	}
}
