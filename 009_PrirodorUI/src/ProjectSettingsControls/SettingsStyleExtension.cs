/*
 * XAML markup extension that returns the resource stored under a ProjectSettingStyle key. The
 * resource comes from a dictionary that is loaded once from ProjectSettingsStyles.xaml and shared
 * by every instance. The key comes from the constructor argument.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace Prirodor.UI.ProjectSettingsControls
{
    [MarkupExtensionReturnType(typeof(object))]
    [Localizability(LocalizationCategory.NeverLocalize)]
    public sealed class SettingsStyleExtension : MarkupExtension
    {
        private static readonly ResourceDictionary Dictionary;
        private readonly ProjectSettingStyle _style;

        [ConstructorArgument("style")]
        public ProjectSettingStyle Style => _style;

        /// <summary>
        /// Because the dictionary is loaded in the static constructor, its XAML is parsed once,
        /// before the extension is first used.
        /// </summary>
        static SettingsStyleExtension()
        {
            Dictionary = new ResourceDictionary
            {
                Source = new Uri("/Prirodor.UI;component/ProjectSettings/ProjectSettingsStyles.xaml", UriKind.Relative)
            };
        }

        /// <summary>
        /// Style has no setter, so an instance built with this constructor always looks up the
        /// default enum value.
        /// </summary>
        public SettingsStyleExtension()
        {
        }

        public SettingsStyleExtension(ProjectSettingStyle style)
        {
            _style = style;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Dictionary[Style];
        }
    }
}
