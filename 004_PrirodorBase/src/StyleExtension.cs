/*
 * Supplies an application style to XAML. The AppStyle passed to the constructor is used as the key
 * into a dictionary shared by all instances, and ProvideValue returns the entry stored under that
 * key.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace Prirodor.Base
{
  [Localizability(LocalizationCategory.NeverLocalize)]
  [MarkupExtensionReturnType(typeof(object))]
  public sealed class StyleExtension : MarkupExtension
  {
    /// <summary>
    /// The application styles, loaded once from their own resource URI.
    /// </summary>
    private static readonly ResourceDictionary StyleLibrary;

    private readonly AppStyle _appStyle;

    [ConstructorArgument("style")]
    public AppStyle AppStyle
    {
      get
      {
        return _appStyle;
      }
    }

    static StyleExtension()
    {
      StyleLibrary=new ResourceDictionary(){Source=new Uri(Constants.StylesUri)};
    }
    public StyleExtension()
    {
    }
    public StyleExtension(AppStyle appStyle)
    {
      _appStyle=appStyle;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      // A key with no matching style entry passes through unchecked to whatever property receives
      // the value.
      return StyleLibrary[AppStyle];
    }
  }
}
