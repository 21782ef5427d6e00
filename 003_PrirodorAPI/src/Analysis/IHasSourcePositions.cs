namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Indicates that analysis element can have multiple exact positions in analyzed stream.
	/// </summary>
	public interface IHasSourcePositions
	{
		/// <summary>
		/// Gets the source positions.
		/// </summary>
		ISourcePosition[] SourcePositions
		{
			// Elements that can appear in more than one place implement this without
			// SourcePosition.
			get;
		}
	}
}
