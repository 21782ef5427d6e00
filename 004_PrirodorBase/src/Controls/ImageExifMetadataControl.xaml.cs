using System.Windows;
using System.Windows.Controls;

namespace Prirodor.Base.Controls
{
	public partial class ImageMetadataItemControl : UserControl
	{
		/// <summary>
		/// Item view for one metadata entry: its key and its value.
		/// </summary>
		public ImageMetadataItemControl()
		{
			InitializeComponent();
		}
	}
}
