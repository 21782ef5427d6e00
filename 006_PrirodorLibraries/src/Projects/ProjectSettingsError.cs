namespace Prirodor.Libraries.Projects
{
	/// <summary>
	/// Describes an error on a <see cref="ProjectSettings"/> property.
	/// </summary>
	public class ProjectSettingsError
	{
		/// <summary>
		/// Read and written without validation, so the name need not match an existing
		/// ProjectSettings property.
		/// </summary>
		private string _PropertyName;
		/// <summary>
		/// The name of <see cref="ProjectSettings"/> property the error is on. (e.g. "WebServerSettings")
		/// </summary>
		public string PropertyName
		{
			get { return _PropertyName; }
			set { _PropertyName = value; }
		}

		private string _DisplayName;
		/// <summary>
		/// The display name of the <see cref="ProjectSettings"/> property the error is on. (e.g. "Web Server Settings")
		/// </summary>
		public string DisplayName
		{
			get { return _DisplayName; }
			set { _DisplayName = value; }
		}

		private string _Error;
		/// <summary>
		/// The error message.
		/// </summary>
		public string Error
		{
			get { return _Error; }
			set { _Error = value; }
		}

		/// <summary>
		/// Nothing here rejects ProjectSettingsGroup.None or null strings; this is a plain holder,
		/// and whoever creates it decides which fields are filled.
		/// </summary>
		private ProjectSettingsGroup _Group;
		/// <summary>
		/// The group to which the property belongs.
		/// </summary>
		public ProjectSettingsGroup Group
		{
			get { return _Group; }
			set { _Group = value; }
		}
	}
}
