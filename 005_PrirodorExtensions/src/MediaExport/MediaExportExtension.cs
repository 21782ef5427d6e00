/*
 * A background analysis worker downloads the media listed in a MediaExportSetup and produces one
 * MediaExportResult per URL. DoWork sets the progress total from all URL lists and then hands
 * images, videos and sounds, in that order, to the base Process method, tagging each batch with
 * its media type. CreateResult reads that media type back as its first extra argument, and
 * UpdateResult fills in a result's extension details. Setup and ShowResults open the setup dialog
 * and a results pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Prirodor.API.LinksChecking;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic;
using Prirodor.Logic.Implementations.Analysis;
using Common;
using Common.Res;

namespace Prirodor.Extensions.MediaExport
{
	/// <summary>
	/// Roz¹¿enie na export videí, obrázkov a zvukov.
	/// </summary>
	public sealed class MediaExportExtension : AnalysisExtensionWorker<MediaExportResult>, IMediaExportExtension
	{
		#region Properties

		private ImageSource _Icon;
		private readonly INavigation Navigation;

		/// <summary>
		/// Popis roz¹¿enia.
		/// </summary>
		public override string Description => CommonResources.MediaExportExtension_Description;

		/// <summary>
		/// Ikona roz¹¿enia.
		/// </summary>
		public override ImageSource Icon => _Icon ?? ( _Icon = VectorIcons.ToImageSource( VectorIcon.MediaExport ) );

		#endregion

		#region Constructor

		public MediaExportExtension( IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, INetProvider netProvider, IOptionsManager optionsManager, IResourcesCache resourcesCache, INavigation navigation )
			: base( appHub, errorsManager, dialogHelper, applicationLog, netProvider, optionsManager, resourcesCache, CommonResources.MediaExportExtension_Name )
		{
			Navigation = navigation;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Stiahne médiá z nastavenia.
		/// </summary>
		/// <param name="start">Spúš»acie informácie.</param>
		/// <returns>Inštancia objektu predstavujúceho výsledok spracovania.</returns>
		protected override WorkerResult<IAnalyzerExtensionResult[]> DoWork( WorkerStart<AnalyzerExtensionRun, IAnalyzerExtensionResult[]> start )
		{
			MediaExportSetup setup = (MediaExportSetup)start.Parameter.Setup;
			List<MediaExportResult> results = new List<MediaExportResult>();

			// The total is the sum of all three lists, counted before any work starts. For
			// example, 2 images, 1 sound and 3 videos give a total of 6.
			SetStart( setup.ImageUrls.Count + setup.SoundUrls.Count + setup.VideoUrls.Count );

			Process<MediaExportResult>( results, start.Parameter.Settings, setup.ImageUrls, MediaExportResultType.Image );
			Process<MediaExportResult>( results, start.Parameter.Settings, setup.VideoUrls, MediaExportResultType.Video );
			Process<MediaExportResult>( results, start.Parameter.Settings, setup.SoundUrls, MediaExportResultType.Audio );

			// The result array is typed as the interface, so the list is cast element by element.
			return CreateResult( start, results.Cast<IAnalyzerExtensionResult>().ToArray() );
		}

		public override IAnalyzerExtensionSetup Setup( AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled ) => SetupWindow.OpenDialog( data, setup, out canceled );

		/// <summary>
		/// Wrapping the array keeps it a single element, so it is not read as the argument list
		/// itself.
		/// </summary>
		public override void ShowResults( IAnalyzerExtensionResult[] results ) => Navigation.Open( typeof( ResultsPane ), null, new object[] { results } );

		/// <summary>
		/// args[0] must be a MediaExportResultType. The cast through Object lets the concrete
		/// result be returned as the generic T, and it throws at run time if T does not fit.
		/// </summary>
		protected override T CreateResult<T>( string url, params Object[] args ) => (T)(Object)new MediaExportResult( url, (MediaExportResultType)args[0] );

		/// <summary>
		/// Casting through the interface lets the generic T be converted to the concrete result
		/// type.
		/// </summary>
		protected override void UpdateResult<T>( T result ) => ( (MediaExportResult)(IAnalyzerExtensionResult)result ).UpdateExtension();

		#endregion
	}
}
