/*
 * Supplies a vector icon to XAML. ProvideValue picks FreeVersionIcon when it is set and the
 * licenses manager denies premium features, otherwise Icon. It looks that icon's DrawingBrush up
 * in a dictionary loaded once from Constants.VectorIconsUri. Depending on Return, it hands back
 * the brush itself, a DrawingImage wrapping the brush's drawing, or an Image control that shows
 * that drawing in the application image style.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using Common;
using Common.WPF;
using Prirodor.Base.Licensing;
using Prirodor.Base.UI;

namespace Prirodor.Base
{
  [MarkupExtensionReturnType(typeof(object))]
  [Localizability(LocalizationCategory.NeverLocalize)]
  public sealed class VectorIconExtension : MarkupExtension
  {
    private static readonly ResourceDictionary VectorIconLibrary;

    private readonly VectorIcon _icon;

    [ConstructorArgument("icon")]
    public VectorIcon Icon
    {
      get
      {
        return _icon;
      }
    }
    public VectorIconReturnType Return
    {
      get;
      set;
    }
    public VectorIconSize Size
    {
      get;
      set;
    }
    public VectorIcon? FreeVersionIcon
    {
      get;
      set;
    }

    static VectorIconExtension()
    {
      VectorIconLibrary=new ResourceDictionary(){Source=new Uri(Constants.VectorIconsUri)};
    }
    public VectorIconExtension()
    {
    }
    public VectorIconExtension(VectorIcon icon)
    {
      _icon=icon;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {           
      // The && short-circuits, so the licenses manager is resolved from the Locator only when a
      // free-version icon is set.
      var icon=FreeVersionIcon!=null && !Locator.Instance.GetInstance<ILicensesManager>().CanAccessPremiumFeature?FreeVersionIcon.Value:Icon;
      var brush=(DrawingBrush)VectorIconLibrary[icon];
      // A missing icon entry gives null, and null is returned in place of every kind of return
      // value.
      if(brush==null)
        return null;
          
      switch(Return)
      {
        case VectorIconReturnType.ImageSource:
          return CreateImageSource(brush);
                    
        case VectorIconReturnType.DrawingBrush:
          return brush;
                    
        case VectorIconReturnType.Image:
          return CreateImage(brush);

        default:
          // Any Return value other than the three handled cases throws, even after the brush was
          // found.
          throw new ArgumentOutOfRangeException();
      }
    }
        
    private static DrawingImage CreateImageSource(DrawingBrush outerBrush)
    {
      return new DrawingImage(){Drawing=outerBrush.Drawing};
    }
        
    /// <summary>
    /// This method is an instance method, unlike CreateImageSource, because it reads the Size
    /// property.
    /// </summary>
    private Image CreateImage(DrawingBrush outerBrush)
    {
      var image=new Image();
      image.Source=CreateImageSource(outerBrush);
      image.Style=UIHelper.GetStyle(AppStyle.Image);

      // Size's numeric value is taken as a pixel count, so Size 16 yields a 16×16 image. Undefined
      // leaves sizing to the style.
      if(Size!=VectorIconSize.Undefined)
      {
        int sz=(int)Size;
        image.Width=sz;
        image.Height=sz;
      }

      return image;
    }
  }
}
