/*
 * Resolves folder and file paths under RootPath from directory names.
 */
namespace Prirodor.Base.IO
{
    public interface IStorageProvider
    {
        string RootPath { get; }
        bool ExistsFolderPath(params string[] dirnames);
        string GetFolderPath(params string[] dirnames);
        string GetFilePath(string filename, params string[] dirnames);
    }
}
