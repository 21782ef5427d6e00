using System;

namespace Prirodor.Base.Controls
{
	/// <summary>
	/// Used when a text is being pasted from clipboard.
	/// </summary>
	public sealed class ClipboardTextEventArgs : EventArgs
	{
		/// <summary>
		/// Paste handlers read Text and set IsValid; it starts false, so a paste is invalid unless
		/// a handler accepts it.
		/// </summary>
		private readonly string _text;
		private bool _isValid;

		/// <summary>
		/// Gets the text on clipboard.
		/// </summary>
		public string Text => _text;

		/// <summary>
		/// Gets or sets a value indicating whether the text is valid.
		/// </summary>
		public bool IsValid
		{
			get => _isValid;
			set => _isValid = value;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ClipboardTextEventArgs"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		public ClipboardTextEventArgs(string text)
		{
			_text = text;
		}
	}
}
