using System;
using System.Linq;
using System.Threading;
using System.Windows.Media;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic.Implementations.Analysis;
using Common;
using Common.Res;

namespace Prirodor.Extensions.LinksChecker
{
	/// <summary>
	/// Rozšírenie na opätovnú kontrolu odkazov z analýzy.
	/// </summary>
	public sealed class LinksCheckerExtension : AnalysisExtensionWorker<IAnalyzerExtensionResult>, ILinksCheckerExtension
	{
		#region Properties

		private ImageSource _Icon;
		private readonly INavigation Navigation;
		private readonly ISiteAnalyzer Analyzer;

		/// <summary>
		/// Popis rozšírenia.
		/// </summary>
		public override string Description => CommonResources.LinksCheckerExtension_Description;

		/// <summary>
		/// Ikona rozšírenia.
		/// </summary>
		public override ImageSource Icon => _Icon ?? ( _Icon = VectorIcons.ToImageSource( VectorIcon.LinksChecker ) );

		#endregion

		#region Constructor

		public LinksCheckerExtension( IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, INetProvider netProvider, IOptionsManager optionsManager, IResourcesCache resourcesCache, INavigation navigation, ISiteAnalyzer analyzer )
			: base( appHub, errorsManager, dialogHelper, applicationLog, netProvider, optionsManager, resourcesCache, CommonResources.LinksCheckerExtension_Name )
		{
			Navigation = navigation;
			Analyzer = analyzer;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Znova skontroluje odkazy vybraných typov cez LinkCheckManager analyzátora.
		/// </summary>
		/// <param name="start">Spúšťacie informácie.</param>
		/// <returns>Prázdny výsledok: kontroly sa aktualizujú priamo v dátach analýzy.</returns>
		protected override WorkerResult<IAnalyzerExtensionResult[]> DoWork( WorkerStart<AnalyzerExtensionRun, IAnalyzerExtensionResult[]> start )
		{
			LinksCheckerSetup setup = (LinksCheckerSetup)start.Parameter.Setup;

			// Failed keeps only the checks that ended as not valid.
			var linkChecks = start.Parameter.Data.LinksChecker
				.Where( i => setup.ResourceTypes.Contains( i.ResourceType ) && setup.DestinationTypes.Contains( i.DestinationType ) )
				.Where( i => setup.CheckerDataOption == CheckerDataOption.All || i.Valid == false )
				.ToArray();

			SetStart( linkChecks.Length );

			for( int i = 0; i < linkChecks.Length; i++ )
			{
				if( CancellationPending )
				{
					Interrupted();
					break;
				}

				// The idle time is kept between checks, not before the first one.
				if( i > 0 && setup.IdleTime > 0 )
					Thread.Sleep( setup.IdleTime );

				Analyzer.LinkCheckManager.RecheckSync( linkChecks[i], start.Parameter.Settings, setup.Repeat );
				ReportExtensionProgress( linkChecks[i].Url );
			}

			return CreateResult( start, new IAnalyzerExtensionResult[0] );
		}

		public override IAnalyzerExtensionSetup Setup( AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled ) => SetupWindow.OpenDialog( data.Summary.Settings, setup, Navigation, out canceled );

		/// <summary>
		/// The checks are shown in the links view, where the rechecked items are updated.
		/// </summary>
		public override void ShowResults( IAnalyzerExtensionResult[] results ) => Navigation.Open( SummarizedView.Links, null );

		#endregion
	}
}
