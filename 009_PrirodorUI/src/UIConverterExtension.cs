using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;

namespace Prirodor.UI
{
	/// <summary>
	/// Extension of <see cref="UIConverter"/>.
	/// </summary>
	[MarkupExtensionReturnType(typeof(object))]
	[Localizability(LocalizationCategory.NeverLocalize)]
	public sealed class UIConverterExtension : MarkupExtension
	{
		private readonly UIConverter converter;
		/// <summary>
		/// Shared by all instances, so the converters dictionary is loaded once for the
		/// application.
		/// </summary>
		private static readonly ResourceDictionary converterRes = new ResourceDictionary() { Source = new Uri("pack://application:,,,/Prirodor.UI;component/Themes/Converters.xaml") };

		/// <summary>
		/// Gets the converter.
		/// </summary>
		[ConstructorArgument("converter")]
		public UIConverter Converter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return converter;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIConverterExtension"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIConverterExtension()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIConverterExtension"/> class.
		/// </summary>
		/// <param name="converter">The converter.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIConverterExtension(UIConverter converter)
		{
			// The converter is only set through this constructor; the parameterless one leaves it
			// at its default.
			this.converter = converter;
		}

		/// <summary>
		/// When implemented in a derived class, returns an object that is set as the value of the target property for this markup extension.
		/// </summary>
		/// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// The converter value itself is the resource key, so each enum member needs a matching
			// entry in Converters.xaml; a missing key yields null.
			return converterRes[this.Converter];
		}
	}
}
