namespace Prirodor.UI
{
	/// <summary>
	/// Keys of the shared UI converters; the member itself is the resource key looked up by
	/// <see cref="UIConverterExtension"/>.
	/// </summary>
	public enum UIConverter
	{
	}
}
