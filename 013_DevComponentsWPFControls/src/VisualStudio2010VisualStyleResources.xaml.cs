/*
 * Loads the Visual Studio 2010 style resources from XAML; VisualStylesDictionary builds one when
 * that style is chosen.
 */
#pragma warning disable 1591

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Interaction logic for VisualStudio2010VisualStyleResources.xaml
    /// </summary>
    public partial class VisualStudio2010VisualStyleResources
    {
        public VisualStudio2010VisualStyleResources()
        {
            InitializeComponent();
        }
    }
}
#pragma warning restore 1591
