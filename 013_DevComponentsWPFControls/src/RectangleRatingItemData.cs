using System.Windows;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Data for simple rectangle rating item.
	/// </summary>
	public class RectangleRatingItemData : PathRatingItemData
	{
		/// <summary>
		/// Initializes a new instance of the RectangleRatingItemData.
		/// </summary>
		public RectangleRatingItemData()
		{
			Width = Height = 20;
		}

		/// <summary>
		/// Gets or sets the width of rating item rectangle.
		/// </summary>
		public double Width { get; set; }

		/// <summary>
		/// Gets or sets the height of rating item rectangle.
		/// </summary>
		public double Height { get; set; }

		/// <summary>
		/// Gets or sets the Path using PathGeometry.
		/// </summary>
		public override Geometry PathData
		{
			get
			{
				// Built lazily from Width and Height and cached; changes made after the first read
				// need PathData set to null.
				if (base.PathData == null)
				{
					PathData = CreateRectangleGeometry();
				}
				return base.PathData;
			}
			set
			{
				base.PathData = value;
			}
		}

		private PathGeometry CreateRectangleGeometry()
		{
			var pathFigure = new PathFigure() { StartPoint = new Point(0, 0) };
			// Returns to (0, 0) explicitly so the outline closes, because the figure itself is not
			// marked closed.
			pathFigure.Segments.Add(new PolyLineSegment()
			{
				Points = new PointCollection(new[]{ 
					new Point(Width, 0),
					new Point(Width, Height),
					new Point(0, Height),
					new Point(0, 0)})
			});
			var pathFigureCollection = new PathFigureCollection();
			pathFigureCollection.Add(pathFigure);
			return new PathGeometry() { Figures = pathFigureCollection };
		}
	}
}
