using System.Windows.Media;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Windows.Markup;

namespace Prirodor.Base.UI
{
	/// <summary>
	/// Vector icon conversion extensions
	/// </summary>
	public static class VectorIcons
	{
		/// <summary>
		/// Converts a <see cref="VectorIcon"/> to an <see cref="ImageSource"/>
		/// </summary>
		/// <param name="icon">The given icon</param>
		/// <returns>An image source</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ImageSource ToImageSource(this VectorIcon icon)
		{
			// A fresh ServiceProviders instance is passed because ProvideValue is called outside
			// XAML; the Return setting decides which type comes back, so the cast must match it.
			return (ImageSource)new VectorIconExtension(icon) { Return = VectorIconReturnType.ImageSource }.ProvideValue(new ServiceProviders());
		}

		/// <summary>
		/// Converts a <see cref="VectorIcon"/> to a <see cref="DrawingBrush"/>
		/// </summary>
		/// <param name="icon">The given icon</param>
		/// <returns>A drawing brush</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DrawingBrush ToDrawingBrush(this VectorIcon icon)
		{
			// Return is set to DrawingBrush, so the value from ProvideValue is cast to that type.
			return (DrawingBrush)new VectorIconExtension(icon) { Return = VectorIconReturnType.DrawingBrush }.ProvideValue(new ServiceProviders());
		}

		/// <summary>
		/// Converts a <see cref="VectorIcon"/> to an <see cref="Image"/>
		/// </summary>
		/// <param name="icon">The given icon</param>
		/// <param name="size">The icon size</param>
		/// <returns>An image</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Image ToImage(this VectorIcon icon, VectorIconSize size = VectorIconSize.Undefined)
		{
			// Size is passed through unchanged; with the default Undefined the extension applies
			// its own sizing.
			return (Image)new VectorIconExtension(icon) { Return = VectorIconReturnType.Image, Size = size }.ProvideValue(new ServiceProviders());
		}
	}
}
