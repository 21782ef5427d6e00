/*
 * Lets a control report a desired height and announce changes to it through an event.
 */
namespace Prirodor.Base.UI {
    public delegate void DesiredHeightEventHandler(object sender, DesiredHeightEventArgs e);
    public interface IDesiredHeight {
        double DesiredHeight { get; }

        event DesiredHeightEventHandler DesiredHeightChanged;
    }
}
