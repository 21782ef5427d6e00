namespace Prirodor.Base.Options {
    /// <summary>
    /// Marks a class whose public static OptionKey fields are setting keys; the options base
    /// manager finds such classes and registers their keys.
    /// </summary>
    public interface IOptionsKeys {
    }
}
