using System.Windows;
using System.Windows.Controls;

namespace Prirodor.Base.Controls
{
	public partial class ImageMetadataItemControl : UserControl
	{
		/// <summary>
		/// Item view for one metadata entry; its layout is an empty grid.
		/// </summary>
		public ImageMetadataItemControl()
		{
			InitializeComponent();
		}
	}
}
