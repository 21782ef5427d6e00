/*
 * Code-behind for a user control with no logic of its own; what it shows comes from its XAML.
 */
using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Libraries.Urls;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Tools
{
    /// <summary>
    /// Interaction logic for UrlNormalizationStepControl.xaml
    /// </summary>
    public partial class UrlNormalizationStepControl : UserControl
    {
        public UrlNormalizationStepControl()
        {
            InitializeComponent();
        }
    }
}
