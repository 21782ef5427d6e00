namespace Prirodor.Libraries
{
    /// <summary>
    /// Names of the folders and files the reports' setups are kept in.
    /// </summary>
    public static class Consts
    {
        public const string CommonFolderReports = "Reports";
        public const string XmlFileExtension = ".xml";
    }
}
