/*
 * Temp files: GetFileName takes an extension, tmp by default, and IsFromTemp tests a path.
 */
namespace Prirodor.Base.IO
{
	public interface IAppTemp
	{
		void Initialize();
		string GetFileName(string extension = "tmp");
	    bool IsFromTemp(string fileName);
		void DeleteFile(string fileName);
	    void DeleteDirectory(string dirName);
        string GetTempPath(bool create = false);
	}
}
