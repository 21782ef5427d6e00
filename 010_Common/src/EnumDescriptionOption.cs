namespace Common
{
    /// <summary>
    /// How the filter collection given to EnumDescription.Generate is applied.
    /// </summary>
    public enum EnumDescriptionOption
    {
        None,
        Include,
        Exclude
    }
}
