using System;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Old name of the <see cref="PopupButton"/>
    /// </summary>
    [Obsolete("DropDownButton has been superceded by PopopButton.")]
    public class DropDownButton:ContentControl
    {
        
    }
}
