/*
 * Lets a ribbon context group use any colour. It selects the orange stock colour, then overrides
 * that colour's border and background brush keys in this group's own resources with brushes built
 * from the given colour.
 */
using System.Windows;
using System.Windows.Media;
using DevComponents.WpfRibbon;
using Common.WPF;

namespace Prirodor.Base.Ribbons
{
  public class BaseContextGroup : ContextGroup
  {
    protected BaseContextGroup(Color color)
    {
      StockColor=eContextGroupColor.Orange;
      Resources.Add(new ComponentResourceKey(typeof(RibbonColors),RibbonColors.ContextGroupOrangeBorder),CreateGradiantBrush(color));
      Resources.Add(new ComponentResourceKey(typeof(RibbonColors),RibbonColors.ContextGroupOrangeBackground),CreateGradiantBrush(ColorsHelper.ChangeAlpha(color,90)));
    }

    private static LinearGradientBrush CreateGradiantBrush(Color color)
    {
      // A single gradient stop makes the brush paint one solid colour.
      return new LinearGradientBrush(){StartPoint=new Point(0,0),EndPoint=new Point(0,1),GradientStops={new GradientStop(color,0)}};
    }
  }
}
