/*
 * Premium feature gating: a bool check, and an overlay set up on a WPF Grid.
 */
using System.Windows.Controls;

namespace Prirodor.Base.Licensing
{
    public interface IFeatureHelper
    {
        bool PremiumFeatureStop();
        void SetupPremiumFeatureOverlay(Grid grid);
    }
}
