namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Indicates that analysis element can have exact position in analyzed stream.
	/// </summary>
	public interface IHasSourcePosition : IHasSourcePositions
	{
		/// <summary>
		/// Gets the source position.
		/// </summary>
		ISourcePosition SourcePosition
		{
			// The single-position form; it also inherits SourcePositions.
			get;
		}
	}
}
