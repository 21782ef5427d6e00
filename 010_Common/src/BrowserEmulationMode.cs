namespace Common
{
    /// <summary>
    /// The FEATURE_BROWSER_EMULATION registry value of the WebBrowser control; Unidentified when
    /// no value is set, otherwise the number stored there.
    /// </summary>
    public enum BrowserEmulationMode
    {
        Unidentified = 0
    }
}
