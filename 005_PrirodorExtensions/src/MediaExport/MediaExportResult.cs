/*
 * Holds one downloaded media item and works out its file extension and MIME type after download.
 * The constructor fixes the URL and the media type. UpdateExtension decodes images to read the
 * codec's MIME type and extension, maps other types' MIME type to an extension, and marks the item
 * unloadable when no extension results.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using Prirodor.API.LinksChecking;
using Prirodor.API.Export;
using Prirodor.Libraries.Extensions;
using Common;
using Common.Res;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Extensions.MediaExport
{
	/// <summary>
	/// Vysledok pre rozsirenie exportu medii.
	/// </summary>
	public sealed class MediaExportResult : DownloadAnalyzerExtensionResult
	{
		#region Properties

		private readonly MediaExportResultType _Type;
				
		/// <summary>
		/// Typ media.
		/// </summary>
		[Display( Name="MediaExportResult_Type", ResourceType=typeof(CommonResources))]
		[ExportProperty( Identifier = "type" )]
		public MediaExportResultType Type => _Type;

		#endregion

		#region Constructor

		public MediaExportResult( string url, MediaExportResultType type ) : base()
		{
			Url = url;
			// Throws for a null or malformed URL, so no result can be built from one.
			Uri = new Uri( url );
			_Type = type;
		}

		#endregion

		#region Method
				
		/// <summary>
		/// Aktualizuje rozsirujuce informacie o spracovanom vystupe.
		/// </summary>
		public void UpdateExtension()
		{
			// With no downloaded data nothing changes, not even CantLoad.
			if( Data == null || Data.Length == 0 )
				return;

			if( Type == MediaExportResultType.Image )
			{
				try
				{
					using( var stream  = new MemoryStream( Data ) )
					{
						var decoder = BitmapDecoder.Create( stream, BitmapCreateOptions.None, BitmapCacheOption.Default );
						if( decoder.CodecInfo != null )
						{
							// Codec lists are comma-separated and only the first entry is kept. An
							// empty list makes the [0] index throw, which the catch below records.
							MimeType = decoder.CodecInfo.MimeTypes.Split( new[] { "," }, StringSplitOptions.RemoveEmptyEntries )[0];
							Extension = decoder.CodecInfo.FileExtensions.Split( new[] { "," }, StringSplitOptions.RemoveEmptyEntries )[0];
						}
					}
				}
				catch( Exception e )
				{
					// Decode failures are recorded and flagged instead of being thrown to the
					// worker.
					ErrorMessage = e.Message;
					CantLoad = true;
				}
			}
			else if( MimeType != null )
			{
				string extension = FileSystemHelper.GetExtensionForMimeType( MimeType );
				// Suffix fallback when the lookup fails: a MIME type ending in "mpeg" gives
				// "mpeg", and one ending in "3gpp" gives "3gp".
				if( extension == null )
				{
					if( MimeType.EndsWith( "mpeg" ) )
						extension = "mpeg";
					else if( MimeType.EndsWith( "3gpp" ) )
						extension = "3gp";
				}

				Extension = extension;
			}

			// Also flags images whose codec gave no extension and non-image items that have no
			// MIME type.
			if( string.IsNullOrWhiteSpace( Extension ) )
				CantLoad = true;
		}

        #endregion        
	}
}
