using System.Windows;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Rating item data for triangle shape.
	/// </summary>
	public class TriangleRatingItemData : PathRatingItemData
	{
		/// <summary>
		/// Initializes a new instance of the TriangleRatingItemData.
		/// </summary>
		public TriangleRatingItemData()
		{
			Width = Height = 20;
		}

		/// <summary>
		/// Gets or sets the width of the triangle.
		/// </summary>
		public double Width { get; set; }

		/// <summary>
		/// Gets or sets the height of the triangle.
		/// </summary>
		public double Height { get; set; }

		public override Geometry PathData
		{
			get
			{
				// Built lazily from Width and Height and cached; later size changes need PathData
				// reset to null.
				if (base.PathData == null)
				{
					PathData = CreateTriangleGeometry();
				}
				return base.PathData;
			}
			set
			{
				base.PathData = value;
			}
		}

		private PathGeometry CreateTriangleGeometry()
		{
			// Apex at top centre; the base runs along y = Height and the last point returns to the
			// apex to close the outline.
			var pathFigure = new PathFigure() { StartPoint = new Point(Width / 2, 0) };
			pathFigure.Segments.Add(new PolyLineSegment()
			{
				Points = new PointCollection(new[]{ 
									new Point(Width, Height),
									new Point(0, Height),
									new Point(Width / 2, 0)})
			});
			var pathFigureCollection = new PathFigureCollection();
			pathFigureCollection.Add(pathFigure);
			return new PathGeometry() { Figures = pathFigureCollection };
		}
	}
}
