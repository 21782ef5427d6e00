namespace Prirodor.UI.Controls
{
    /// <summary>
    /// Unit in which <see cref="SizeControl"/> shows a byte count; Auto picks a readable unit.
    /// </summary>
    public enum SizeDisplay
    {
        Auto,
        Byte,
        KiloByte,
        MegaByte,
        GigaByte
    }
}
