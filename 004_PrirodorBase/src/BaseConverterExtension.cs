/*
 * Supplies a converter object to XAML. The static constructor loads one shared resource dictionary
 * from Constants.ConvertersUri, and ProvideValue returns the entry whose key is the Converter
 * value passed to the constructor.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace Prirodor.Base
{   
  [MarkupExtensionReturnType(typeof(object))]
  [Localizability(LocalizationCategory.NeverLocalize)]
  public sealed class BaseConverterExtension : MarkupExtension
  {    
    private static readonly ResourceDictionary Resources;

    private readonly BaseConverter _converter;

    [ConstructorArgument("converter")]
    public BaseConverter Converter
    {
      get
      {
        return _converter;
      }
    }

    static BaseConverterExtension()
    {
      Resources=new ResourceDictionary(){Source=new Uri(Constants.ConvertersUri)};
    }
    public BaseConverterExtension()
    {
    }
    public BaseConverterExtension(BaseConverter converter)
    {
      _converter=converter;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      // The Converter value itself is the key, so the dictionary's entries must be keyed by these
      // same values.
      return Resources[Converter];
    }
  }
}
