using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Rating item that contains stroke and fill for Path element.
	/// </summary>
	public class PathRatingItemData : StrokedRatingItemData
	{
		/// <summary>
		/// Initializes a new instance of the PathRatingItemData class.
		/// </summary>
		public PathRatingItemData()
		{
			// Shape subclasses share the path-based style and differ only in the geometry they
			// supply.
			StyleKey = RatingItem.PathBasedStyleKey;
		}

		/// <summary>
		/// Path geometry that produces the rating item icon.
		/// </summary>
		public virtual Geometry PathData { get; set; }
	}
}
