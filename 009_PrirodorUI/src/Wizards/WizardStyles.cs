namespace Prirodor.UI.Wizards
{
    /// <summary>
    /// Keys of the shared wizard styles; the member itself is the resource key looked up by
    /// <see cref="WizardStyleExtension"/>.
    /// </summary>
    public enum WizardStyles
    {
    }
}
