/*
 * Markup extension that returns a shared converter object from XAML: the static constructor loads
 * one resource dictionary for the whole type, and ProvideValue looks up the entry keyed by the
 * CommonConverter value given to the constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;

namespace Common.WPF
{
    [MarkupExtensionReturnType(typeof(object))]
    [Localizability(LocalizationCategory.NeverLocalize)]
    public sealed class ConverterExtension : MarkupExtension
    {
        /// <summary>
        /// Shared by every instance and loaded once, before the type is first used.
        /// </summary>
        private static readonly ResourceDictionary converterResources;

        /// <summary>
        /// Keeps its default value when the parameterless constructor is used, so that default
        /// becomes the lookup key.
        /// </summary>
        private readonly CommonConverter converter;

        [ConstructorArgument("converter")]
        public CommonConverter Converter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return converter;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ConverterExtension()
        {
            converterResources = new ResourceDictionary
            {
                Source = new Uri(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(98))
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConverterExtension()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConverterExtension(CommonConverter converter)
        {
            this.converter = converter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns null when the dictionary has no entry for this key.
            return converterResources[Converter];
        }
    }
}
