namespace Prirodor.API
{
	/// <summary>
	/// Represents <see cref="IPlugin"/> information.
	/// </summary>
	public interface IPluginMetadata
	{
		/// <summary>
		/// Gets the identifier of <see cref="IPlugin"/>.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the name of <see cref="IPlugin"/>.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the description of <see cref="IPlugin"/>.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Gets the minimum required version of host application for plugin to operate.
		/// </summary>
		string MinVersion { get; }
	}
}
