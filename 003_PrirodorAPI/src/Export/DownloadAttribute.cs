using System;

namespace Prirodor.API.Export
{
	/// <summary>
	/// Declares that specified properties contains value in serialized form
	/// which can be shown to user.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class DownloadAttribute : Attribute
	{
		private readonly DownloadType _type;
		private readonly string _fileName;

		#region Public properties

		/// <summary>
		/// Gets the type of property.
		/// </summary>
		public DownloadType Type => _type;

		/// <summary>
		/// Gets the name of the file which should be saved.
		/// </summary>
		public string FileName => _fileName;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadAttribute" /> class
		/// with specified type of downloadable content and default fille name.
		/// </summary>
		/// <param name="type">The type of property.</param>
		/// <param name="fileName">The downloadable file name.</param>
		public DownloadAttribute(DownloadType type, string fileName = null)
		{
			_type = type;
			// A null file name is allowed and is the default.
			_fileName = fileName;
		}
	}
}
