using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// The color picking control that the BrushControl template holds under the part name
    /// "ColorControl".
    /// </summary>
    public class ColorControl : Control
    {
    }
}
