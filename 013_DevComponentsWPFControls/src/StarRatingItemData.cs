using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Represents rating item data providing configuration to draw star geometry.
	/// </summary>
	[TypeConverter(typeof(StarRatingItemData.StarDataTypeConverter))]
	public class StarRatingItemData : PathRatingItemData
	{
		/// <summary>
		/// Initializes a new instance of the StarRatingItemData class.
		/// </summary>
		public StarRatingItemData()
		{
			Points = 5;
			InnerDiameter = 9.75;
			OuterDiameter = 25;
			BaseColor = Colors.Yellow;
		}

		/// <summary>
		/// Gets or sets the number of points the star is comprised of.
		/// </summary>
		public int Points { get; set; }

		/// <summary>
		/// Gets or sets the inner diameter of the star geometry.
		/// </summary>
		public double InnerDiameter { get; set; }

		/// <summary>
		/// Gets or sets the outer diameter of the star geometry.
		/// </summary>
		public double OuterDiameter { get; set; }

		/// <summary>
		/// Only the getter is overridden, so the base setter still applies; the star is rebuilt
		/// only while the stored value is null.
		/// </summary>
		public override Geometry PathData
		{
			get
			{
				if (base.PathData == null)
				{
					base.PathData = CreateStar(Points, InnerDiameter, OuterDiameter);
				}

				return base.PathData;
			}
		}

		private static PathGeometry CreateStar(int points, double innerDiameter, double outerDiameter)
		{
			// Half the angle between adjacent tips; with 5 points that is 36 degrees, alternating
			// inner and outer vertices.
			var pointRadians = Math.PI / points;
			var radians = pointRadians;
			var innerRadius = innerDiameter / 2;
			var outerRadius = outerDiameter / 2;
			var pathFigure = new PathFigure()
			{
				StartPoint = GetPoint(0, outerRadius, outerRadius),
				IsClosed = true,
				IsFilled = true,
			};

			while (radians < 2 * Math.PI)
			{
				pathFigure.Segments.Add(new LineSegment() { Point = GetPoint(radians, innerRadius, outerRadius), IsStroked = true });
				// The angle advances inside the call, so each loop moves two half-steps: one inner
				// vertex and one outer tip.
				pathFigure.Segments.Add(new LineSegment() { Point = GetPoint(radians += pointRadians, outerRadius, outerRadius), IsStroked = true });

				radians += pointRadians;
			}

			var pathFigureCollection = new PathFigureCollection(new List<PathFigure> { pathFigure });
			return new PathGeometry() { Figures = pathFigureCollection };
		}

		private static Point GetPoint(double radians, double radius, double outerRadius)
		{
			// Angle 0 points straight up; adding outerRadius shifts the centre so the star fits a
			// box of OuterDiameter starting at the origin.
			double x = radius * Math.Sin(radians) + outerRadius;
			double y = -radius * Math.Cos(radians) + outerRadius;
			return new Point(x, y);
		}

		private class StarDataTypeConverter : TypeConverter
		{
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return sourceType == typeof(string);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				// Accepts up to three values "points, inner, outer" separated by commas or spaces;
				// missing values keep the defaults, and a bad number throws.
				var values = ((string)value).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
				StarRatingItemData data = new StarRatingItemData();
				// An empty string still returns a default five-point star.
				if (values.Length > 0)
					data.Points = int.Parse(values[0]);
				if (values.Length > 1)
					data.InnerDiameter = double.Parse(values[1], CultureInfo.InvariantCulture);
				if (values.Length > 2)
					data.OuterDiameter = double.Parse(values[2], CultureInfo.InvariantCulture);

				return data;
			}
		}
	}
}
