namespace Prirodor.UI.Browsers
{
	/// <summary>
	/// Fixed names the browser control writes into, or reads back from, the pages it shows.
	/// </summary>
	internal static class Constants
	{
		public const string Class = "class";
		public const string Width = "width";
		public const string Height = "height";
		public const string Key = "key";
		public const string Value = "value";
		public const string BackgroundColor = "background-color";
		public const string ExposedKey = "exposed";
		public const string PrirodorOverriden = "prirodor-overriden";

		/// <summary>
		/// Added to an address the control loads itself; its length is that of
		/// <see cref="PrirodorOverriden"/> plus one.
		/// </summary>
		public const string ControlParameters = "#" + PrirodorOverriden;

		/// <summary>
		/// Closes what <c>InsertPositionStyle</c> opens before a highlighted position.
		/// </summary>
		public const string EndPositionoValueStyle = "";

		/// <summary>
		/// Page shown when a page cannot be loaded; {0} is the error text.
		/// </summary>
		public const string ErrorHtml = "<html><body>{0}</body></html>";
	}
}
