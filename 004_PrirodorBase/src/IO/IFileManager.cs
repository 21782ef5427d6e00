/*
 * File and folder dialogs keyed by LocationGroup. Each returns a bool and passes the chosen path
 * or paths out; one SaveFile overload also takes a starting file name and outputs the chosen
 * filter index.
 */
namespace Prirodor.Base.IO
{
	public interface IFileManager
	{
		void Initialize();
		bool OpenFile(LocationGroup group, string title, string dialogFilter, out string filePath);
		bool OpenFile(LocationGroup group, string title, string dialogFilter,  string initFileName, out string filePath);
		bool OpenFiles(LocationGroup group, string title, string dialogFilter, out string[] filePaths);
		bool SaveFile(LocationGroup group, string title, string dialogFilter, out string filePath);
		bool SaveFile(LocationGroup group, string title, string dialogFilter, string initFileName, out string filePath, out int filterIndex);
		bool PickFolder(LocationGroup group, string title, out string directory);

	    void ClearAll();
    }
}
