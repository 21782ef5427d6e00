using System;

using Prirodor.API.Analysis;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Controls;
using Prirodor.UI.Panes;

namespace Prirodor.UI.DetailedViews
{
	/// <summary>
	/// An expanded view over a given source code line.
	/// Gets two parameters: line content (string), position (StreamPosition).
	/// </summary>
	public partial class SourceCodeDetailedPane
	{
		/// <inheritdoc />
		public SourceCodeDetailedPane()
		{
			InitializeComponent();
			LoadedFirstTime += SourceCodeDetailedPane_LoadedFirstTime;
		}

		private void SourceCodeDetailedPane_LoadedFirstTime(object sender, EventArgs e)
		{
			ReceiveSelectedLine();
		}

		/// <inheritdoc />
		protected override void OnReceiveArguments(params object[] args)
		{
			// Before the first load the arguments are applied by the LoadedFirstTime handler
			// instead, so the viewer is never selected into before it has loaded.
			if (FirstTimeLoaded)
			{
				ReceiveSelectedLine();
			}
		}

		private void ReceiveSelectedLine()
		{
			// Arguments[1] is the position; with only the line content passed, nothing is
			// selected.
			if (Arguments.Length > 1)
			{
				var selectedLine = (StreamPosition)Arguments[1];
				_sourceCodeViewer.Select(selectedLine);
			}
		}
	}
}
