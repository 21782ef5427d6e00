/*
 * Each size member's value equals its number, and Undefined is zero, the default.
 */
namespace Prirodor.Base.UI {
    public enum VectorIconSize {
        Undefined = 0,
        S16 = 16,
        S24 = 24,
        S32 = 32
    }
}
