namespace Prirodor.UI.Themes
{
    /// <summary>
    /// Keys of the shared result styles; the member itself is the resource key looked up by
    /// <see cref="ResultStyleExtension"/>.
    /// </summary>
    public enum ResultStyle
    {
        Label,
        TextBox
    }
}
