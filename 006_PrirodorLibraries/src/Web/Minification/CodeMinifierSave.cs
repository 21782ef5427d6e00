namespace Prirodor.Libraries.Web.Minification
{
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Holds only a Saved count; nothing in this class derives or limits it.
	/// </summary>
	public class CodeMinifierSave
	{
		/// <summary>
		/// Gets or sets the saved.
		/// </summary>
		/// <value>
		/// The saved.
		/// </value>
		public int Saved
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}
	}
}
