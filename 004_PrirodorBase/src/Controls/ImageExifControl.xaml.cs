/*
 * Shows image metadata by binding the items control to entries that UIHelper builds from shell
 * properties.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;

namespace Prirodor.Base.Controls
{
	public partial class ImageExifControl : UserControl
	{
		public ImageExifControl()
		{
			InitializeComponent();
		}

		public void Load(ShellProperties properties)
		{
			_itemsControl.ItemsSource = UI.UIHelper.GetImageMetadata(properties);
		}
	}
}
