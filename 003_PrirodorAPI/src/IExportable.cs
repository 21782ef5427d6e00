namespace Prirodor.API
{
	/// <summary>
	/// Marks a data type whose <see cref="Export.ExportPropertyAttribute"/> properties can be exported.
	/// </summary>
	public interface IExportable
	{
	}
}
