/*
 * Exposes the widths of a window's two panes as WPF GridLength values.
 */
using System.Windows;

namespace Prirodor.Base.UI {
    public interface ISplitWindow {
        GridLength LeftPart { get; set; }
        GridLength RightPart { get; set; }
    }
}
