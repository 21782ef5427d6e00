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
    /// Despite its name, this dictionary holds the application styles, loaded once from its own
    /// resource URI.
    /// </summary>
    private static readonly ResourceDictionary VectorIconLibrary;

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
      VectorIconLibrary=new ResourceDictionary(){Source=new Uri(Constants.StylesUri)};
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
      // Returns null when no style is registered under this AppStyle key.
      return VectorIconLibrary[AppStyle];
    }
  }
}
