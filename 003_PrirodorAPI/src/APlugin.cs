/*
 * Abstract base type with no members; only subclasses can construct it.
 */
namespace Prirodor.API {
    public abstract class APlugin
    {
        protected APlugin() { }
    }
}
