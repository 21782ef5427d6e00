namespace Prirodor.Libraries.Extensions
{
    /// <summary>
    /// The setup an analyzer extension runs with.
    /// </summary>
    public interface IAnalyzerExtensionSetup
    {
        DataOption DataOption { get; }
        IAnalyzerExtensionSetup Clone();
    }
}
