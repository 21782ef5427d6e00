/*
 * Supplies bytes for hex viewing, taken either from a download of a URL or path or from clipboard
 * text. Downloaded bytes pass straight into the result. LoadFromClipboardCommand instead encodes
 * the clipboard text with the chosen Encoding and writes Result directly, without any download.
 */
#region using

using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic.Implementations.Core;
using Common;
using JetBrains.Annotations;
using Common.WPF;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;
using Common.Res;
using Prirodor.Base.Net;

#endregion

namespace Prirodor.Logic.Implementations.Tools
{
	[PublicAPI]
	[SuppressMessage("ReSharper", "ArgumentsStyleOther")]
	[SuppressMessage("ReSharper", "ArgumentsStyleNamedExpression")]
	[SuppressMessage("ReSharper", "ArgumentsStyleNamedExpression")]
	public class HexViewerWorker : DownloadToolWorker<byte[], byte[]>, IHexViewerWorker
	{
		private RelayCommand _loadFromClipboardCommand;
		private Encoding _encoding;

		public HexViewerWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, INetProvider netProvider)
			: base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, netProvider, CommonResources.Title_HexViewer, UrlInputType.UrlOrPath)
		{
		}

		public Encoding Encoding
		{
			get
			{
				return _encoding;
			}
			set
			{
				if(Equals(value, _encoding))
				{
					return;
				}

				_encoding = value;
				OnPropertyChanged("Encoding");
			}
		}

		public RelayCommand LoadFromClipboardCommand
		{
			get
			{
				return _loadFromClipboardCommand ?? (_loadFromClipboardCommand = new RelayCommand(LoadFromClipboard, CanLoadFromClipboard));
			}
		}

		/// <summary>
		/// No conversion happens here: the viewer shows the raw downloaded bytes.
		/// </summary>
		protected override byte[] DoWork(DownloadResult<byte[]> result)
		{
			return result.Result;
		}

		private bool CanLoadFromClipboard(object a)
		{
			// Enabled only while AppHub reports no run in progress and the clipboard holds text,
			// so a clipboard load does not overlap a download.
			return !AppHub.IsRunning && Clipboard.ContainsText();
		}

		private void LoadFromClipboard(object o)
		{
			// A null Encoding falls back to Encoding.Default, so the command works before any
			// encoding has been picked.
			Result = (Encoding ?? Encoding.Default).GetBytes(Clipboard.GetText());
		}
	}
}
