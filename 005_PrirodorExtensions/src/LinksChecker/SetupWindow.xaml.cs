/*
 * A modal WPF dialog that edits a LinksCheckerSetup before a links-check run. OpenDialog builds
 * the window with the caller's setup, or with null, and then assigns Settings. When no setup was
 * passed, the Settings change callback fills the new setup from the project settings. On load, the
 * window disables OK and the input grid and shows a label if the project settings turn off the
 * links checker or every kind of link. OK validates the setup, opens the summarized links view and
 * closes with a true result, while cancel closes with false.
 */
using System;
using System.Windows;
using Prirodor.Base;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Projects;
using Common;
using Common.Res;

namespace Prirodor.Extensions.LinksChecker
{
	/// <summary>
	/// Interaction logic for SetupWindow.xaml
	/// </summary>
	public partial class SetupWindow : WindowBase
	{
		#region Properties

		/// <summary>
		/// Registered with a change callback, so each assignment of a different Settings value runs
		/// OnSettingsChanged.
		/// </summary>
		public static readonly DependencyProperty SettingsProperty = DependencyProperty.Register( "Settings", typeof( ProjectSettings ), typeof( SetupWindow ), new PropertyMetadata( OnSettingsChanged ) );
		/// <summary>
		/// Nastavenia projektu.
		/// </summary>
		public ProjectSettings Settings
		{
			get { return (ProjectSettings)GetValue( SettingsProperty ); }
			set { SetValue( SettingsProperty, value ); }
		}

		/// <summary>
		/// Nastavenie kontroly.
		/// </summary>
		public LinksCheckerSetup Setup => _Setup;

		#endregion
		#region Constructor

		public SetupWindow( IAnalyzerExtensionSetup setup, INavigation navigation )
		{
			if( navigation == null )
				throw new ArgumentNullException( "navigation" );

			// Lets OnSettingsChanged copy project defaults only into a setup this window created,
			// never into one passed in by the caller.
			_IsSetupDefault = setup == null;
			// A non-null setup of another type leaves _IsSetupDefault false but is replaced by an
			// empty LinksCheckerSetup, so that setup gets no project defaults.
			_Setup = setup as LinksCheckerSetup ?? new LinksCheckerSetup();
			Navigation = navigation;
			// InitializeComponent must run before the ItemsSource assignments, because the named
			// list controls exist only after it.
			InitializeComponent();

			// None is passed to Generate so it can be left out of the choices offered to the
			// user.
			_checkResourceTypesBoxList.ItemsSource = EnumDescription<Prirodor.API.LinksChecking.ResourceType>.Generate( new[] 
			{
				Prirodor.API.LinksChecking.ResourceType.None,
			}, EnumDescriptionOption.Exclude );

			_checkDestinationTypesBoxList.ItemsSource = EnumDescription<Prirodor.API.Content.DestinationType>.Generate( new[]
			{
				Prirodor.API.Content.DestinationType.None
			}, EnumDescriptionOption.Exclude );
			
			// The settings checks wait for Loaded because OpenDialog assigns Settings after
			// construction.
			Loaded += on_loaded;
		}

		#endregion

		#region Properties

		private readonly bool _IsSetupDefault;
		private readonly LinksCheckerSetup _Setup;
		private readonly INavigation Navigation;

		private static void OnSettingsChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
		{
			SetupWindow window = (SetupWindow)d;
			if( window._IsSetupDefault )
			{
				// Copies the repeat count, idle time and both type lists from the project
				// settings. AddRange appends to the setup's existing lists and does not replace
				// them.
				window._Setup.Repeat = window.Settings.LinksCheckerRepeatCount;
				window._Setup.IdleTime = window.Settings.LinksCheckerIdleTime;
				window._Setup.DestinationTypes.AddRange( window.Settings.LinksCheckerDestinationTypes );
				window._Setup.ResourceTypes.AddRange( window.Settings.LinksCheckerResourceTypes );
			}
		}

		#endregion

		#region Methods

		public static LinksCheckerSetup OpenDialog( ProjectSettings settings, IAnalyzerExtensionSetup setup, INavigation navigation, out bool canceled )
		{
			SetupWindow dialog = new SetupWindow( setup, navigation );
			dialog.Settings = settings;
			dialog.Owner = Application.Current.MainWindow;
			dialog.ShowDialog();
			// DialogResult stays null when the window is closed without OK or cancel, for example
			// from the title bar. GetValueOrDefault turns that into false, so canceled becomes
			// true.
			canceled = !dialog.DialogResult.GetValueOrDefault();
			// The setup is returned even when the dialog was canceled, so callers must check
			// canceled.
			return dialog.Setup;
		}

		#endregion

		#region (Implementation)

		private void on_loaded( object sender, RoutedEventArgs e )
		{
			// The links-checker flag is tested first, so only _cantRunLinksCheckingLabel appears
			// when it is off, even if every link kind is also off.
			if( !Settings.IncludeLinksChecker )
			{
				_okButton.IsEnabled = false;
				_grid.IsEnabled = false;
				_cantRunLinksCheckingLabel.Visibility = Visibility.Visible;
			}

			else if( !Settings.IncludeResourceLinks && !Settings.IncludeImages && !Settings.IncludeScripts && !Settings.IncludeLinks && !Settings.IncludeEmbeddedContent )
			{
				_okButton.IsEnabled = false;
				_grid.IsEnabled = false;
				_cantRunLabel.Visibility = Visibility.Visible;
			}
		}

		private void ok( object sender, RoutedEventArgs e )
		{
			// On validation errors the error dialog is shown and the window stays open with
			// DialogResult unset.
			if( ReflectionHelper.HasErrors( Setup ) )
			{
				Locator.Instance.GetInstance<IDialogHelper>().ShowError( Setup, CommonResources.LinksCheckerExtension_Name );
				return;
			}

			// The links view is opened before the dialog closes.
			Navigation.Open( Prirodor.Base.AnalysisBase.SummarizedView.Links, null );
			DialogResult = true;
			Close();
		}

		private void cancel( object sender, RoutedEventArgs e )
		{
			DialogResult = false;
			Close();
		}

		#endregion
	}
}
