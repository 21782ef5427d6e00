/*
 * Selects whether a vector icon comes back as ImageSource, DrawingBrush or Image.
 */
namespace Prirodor.Base.UI {
    public enum VectorIconReturnType {
        ImageSource,
        DrawingBrush,
        Image
    }
}
