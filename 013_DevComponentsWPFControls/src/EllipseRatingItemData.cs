using System.Windows;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Data for circle/ellipse shaped rating item.
	/// </summary>
	public class EllipseRatingItemData : PathRatingItemData
	{
		/// <summary>
		/// Initializes a new instance of the EllipseRatingItemData.
		/// </summary>
		public EllipseRatingItemData()
		{
			Diameter = 20;
		}

		/// <summary>
		/// Gets or sets the diameter of the item.
		/// </summary>
		public double Diameter { get; set; }

		public override Geometry PathData
		{
			get
			{
				// Geometry is built from Diameter on first read only; later Diameter changes need
				// PathData reset to null.
				if (base.PathData == null)
				{
					PathData = CreateEllipsePathData();
				}
				return base.PathData;
			}
			set
			{
				base.PathData = value;
			}
		}

		private PathGeometry CreateEllipsePathData()
		{
			// The figure starts at top centre (radius, 0), so the circle fills a
			// Diameter-by-Diameter box from the origin.
			var radius = Diameter / 2;
			var figure = new PathFigure { StartPoint = new Point(radius, 0) };
			// The end point is 0.001 short of the start because an arc whose end equals its start
			// draws nothing; the large clockwise arc closes the full circle.
			figure.Segments.Add(new ArcSegment { Point = new Point(radius - 0.001, 0), Size = new Size(radius, radius), SweepDirection = SweepDirection.Clockwise, IsLargeArc = true });
			return new PathGeometry { Figures = new PathFigureCollection { figure } };
		}
	}
}
