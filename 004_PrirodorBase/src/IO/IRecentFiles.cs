/*
 * Recent-file lists kept per string id, with a change callback registered per id.
 */
using System;

namespace Prirodor.Base.IO
{
	public interface IRecentFiles
	{
		string[] GetRecentFiles(string id);
		string GetMostRecentFile(string id);
		void SetRecentFile(string id, string filePath);
		void Remove(string id, string filePath);
		void Clear(string id);
	    void ClearAll();

        void RegisterChanged(Action invokeMethod, string id);
	}

	public static class RecentFilesIds
	{
		/// <summary>
		/// A const, so its value is compiled into every caller that uses it.
		/// </summary>
		public const string Project = "Projects2";
	}
}
