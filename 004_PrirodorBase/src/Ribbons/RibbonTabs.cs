/*
 * Defines an attached nullable Guid property named "Id" for any DependencyObject. It is registered
 * in the static constructor with a null default, so GetId returns null until a value is set.
 */
using System;
using System.Windows;

namespace Prirodor.Base.Ribbons
{
  public class RibbonTabs : DependencyObject
  {
    public static readonly DependencyProperty IdProperty;

    public static Guid? GetId(DependencyObject obj)
    {
      return obj.GetValue(IdProperty) as Guid?;
    }
    public static void SetId(DependencyObject obj,Guid? value)
    {
      obj.SetValue(IdProperty,value);
    }

    static RibbonTabs()
    {
      IdProperty=DependencyProperty.RegisterAttached("Id",typeof(Guid?),typeof(RibbonTabs),new PropertyMetadata(null));
    }
  }
}
