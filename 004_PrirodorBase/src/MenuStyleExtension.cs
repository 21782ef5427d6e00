using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;
// ReSharper disable InconsistentNaming
namespace Prirodor.Base;

/// <summary>
/// Разметка расширения, для возвращения стилей
/// </summary>
[MarkupExtensionReturnType(typeof(object))]
[Localizability(LocalizationCategory.NeverLocalize)]
public sealed class MenuStyleExtension : MarkupExtension {
    /// <summary>
    /// Loaded once for the whole process from the Prirodor.Base assembly resources, and shared by
    /// every instance of the extension.
    /// </summary>
    private static readonly ResourceDictionary menuStyles = new() { Source = new Uri("pack://application:,,,/Prirodor.Base;component/Styles/MenuStyles.xaml") };
	[MethodImpl(MethodImplOptions.NoInlining)]
	public MenuStyleExtension() { }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public MenuStyleExtension(AppMenuStyle menuStyle) {
        this.menuStyle = menuStyle;
    }
    private readonly AppMenuStyle menuStyle;
    /// <summary>
    /// Возвращает стиль
    /// </summary>
    [ConstructorArgument("style")]
    public AppMenuStyle MenuStyle => menuStyle;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override object ProvideValue(IServiceProvider serviceProvider) {
        // The enum value itself is the resource key. A key that is not in the dictionary gives
        // null rather than an exception.
        return menuStyles[MenuStyle];
    }
}
