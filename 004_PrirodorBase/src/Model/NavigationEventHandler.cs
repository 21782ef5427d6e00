/*
 * Event signature for navigation over class types that implement IClosed.
 */
namespace Prirodor.Base.Model
{
    public delegate void NavigationEventHandler<T>(object sender, NavigationEventArgs<T> e)
        where T : class, IClosed;
}
