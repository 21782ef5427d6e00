/*
 * Code-behind for a user control whose constructor only loads its XAML markup.
 */
namespace Prirodor.Base.Controls
{
	using System.Windows.Controls;

	public partial class AnalysisProgressControl : UserControl
	{
		public AnalysisProgressControl() => InitializeComponent();
	}
}
