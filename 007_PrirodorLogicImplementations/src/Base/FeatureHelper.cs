/*
 * Gates premium features on the license manager's access flag, by opening the premium dialog or by
 * overlaying a grid with a premium control.
 */
using System;
using System.Windows.Controls;
using Prirodor.Base.Licensing;
using Prirodor.Base.Model;

namespace Prirodor.Logic.Implementations.Base
{
    public class FeatureHelper : IFeatureHelper
    {
        private readonly ILicensesManager licensesManager;

        public FeatureHelper(ILicensesManager licensesManager)
        {
            this.licensesManager = licensesManager ?? throw new ArgumentNullException(nameof(licensesManager));
        }

        /// <summary>
        /// Returns true when the caller must stop; the dialog has then already been opened.
        /// </summary>
        public bool PremiumFeatureStop()
        {
            if (licensesManager.CanAccessPremiumFeature) return false;
            PremiumFeatureDialog.Open();
            return true;
        }

        public void SetupPremiumFeatureOverlay(Grid grid)
        {
            if (!licensesManager.CanAccessPremiumFeature)
            {
                var overlay = new PremiumFeatureControl();
                grid.Children.Add(overlay);
            }
        }
    }
}
