namespace Prirodor.API
{
	/// <summary>
	/// Represents the format of EULA.
	/// </summary>
	public enum EulaFormat
	{
		/// <summary>
		/// Plain text.
		/// </summary>
		Text,

		/// <summary>
		/// Rich text.
		/// </summary>
		Rtf
	}
}
