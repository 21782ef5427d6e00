/*
 * Event handler signature carrying the sender and a BusyEventArgs.
 */
namespace Prirodor.Base.Model
{
    public delegate void BusyEventHandler(object sender, BusyEventArgs e);
}
