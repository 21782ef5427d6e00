/*
 * Ribbon bar that resolves the shared engine from the service locator before building its markup,
 * so Engine is already set during InitializeComponent.
 */
using Prirodor.Libraries.Interfaces;
using Common;
using DevComponents.WpfRibbon;

namespace Prirodor.UI.Ribbons
{
	public partial class AnalysisRibbonBar : RibbonBar
	{
        public IEngine Engine { get; }

        public AnalysisRibbonBar()
        {
            Engine = Locator.Instance.GetInstance<IEngine>();
            InitializeComponent();
        }
    }
}
