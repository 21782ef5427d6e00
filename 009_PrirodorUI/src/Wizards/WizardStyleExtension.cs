/*
 * Markup extension that returns an entry from a shared wizard style dictionary, looked up by the
 * WizardStyles value passed as its constructor argument.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Prirodor.UI.Wizards
{
	[MarkupExtensionReturnType(typeof(object))]
	[Localizability(LocalizationCategory.NeverLocalize)]
	public sealed class WizardStyleExtension : MarkupExtension
	{
		#region Properties
		[ConstructorArgument("style")]
		public WizardStyles Style => _style;
		#endregion

		/// <summary>
		/// A static field, so the dictionary is built once and shared by every instance of the
		/// extension.
		/// </summary>
		private static readonly ResourceDictionary _wizardStyles = new ResourceDictionary { Source = new Uri("/Prirodor.UI;component/Wizards/WizardStyles.xaml", UriKind.Relative) };
		private readonly WizardStyles _style;

		#region Construct
		public WizardStyleExtension() : base() { }
		public WizardStyleExtension(WizardStyles style) : base() { _style = style; }
		#endregion

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// The enum value itself is the key; the parameterless constructor leaves Style at
			// default(WizardStyles).
			return _wizardStyles[Style];
		}
	}
}
