/*
 * Supplies XAML with a value looked up by a ResultStyle key in a resource dictionary that is
 * loaded once from ResultStyles.xaml.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace Prirodor.UI.Themes
{
    [MarkupExtensionReturnType(typeof (object))]
    [Localizability(LocalizationCategory.NeverLocalize)]
    public sealed class ResultStyleExtension : MarkupExtension
    {
        public static readonly ResourceDictionary Dictionary;
        private readonly ResultStyle _style;

        [ConstructorArgument("style")]
        public ResultStyle Style
        {
            get { return _style; }
        }

        static ResultStyleExtension()
        {
            // Built in the static constructor, so every instance of the extension shares this one
            // dictionary.
            Dictionary = new ResourceDictionary { Source = new Uri("/Resources/ResultStyles.xaml", UriKind.Relative) };
        }

        public ResultStyleExtension()
        {
        }

        public ResultStyleExtension(ResultStyle style)
        {
            _style = style;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The enum value itself is the resource key. The parameterless constructor leaves
            // _style at the enum's default value.
            return Dictionary[Style];
        }
    }
}
