/*
 * Extension methods that translate the report API's size units, page-number positions and font
 * settings into MigraDoc's UnitType, ParagraphAlignment and Font values. Both enum conversions
 * throw ArgumentOutOfRangeException for any value other than the three they list, with no
 * fallback.
 */
using System;
using Prirodor.API.Reports;
using MigraDocCore.DocumentObjectModel;

namespace Prirodor.Logic.Implementations.Reports
{
	static class MigraDocHelper
	{
		public static UnitType ToUnitType(this ReportSizeUnit unit)
		{
			switch (unit)
			{
				case ReportSizeUnit.Centimeters:
					return UnitType.Centimeter;
				case ReportSizeUnit.Inches:
					return UnitType.Inch;
				case ReportSizeUnit.Points:
					return UnitType.Point;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public static ParagraphAlignment ToParagraphAlignment(this PageNumberHorizontalPosition position)
		{
			switch (position)
			{
				case PageNumberHorizontalPosition.Left:
					return ParagraphAlignment.Left;
				case PageNumberHorizontalPosition.Center:
					return ParagraphAlignment.Center;
				case PageNumberHorizontalPosition.Right:
					return ParagraphAlignment.Right;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// FontSize goes into a Unit without the report's size unit, FontColor is copied channel by
		/// channel as ARGB, and the Underline flag becomes Single when true and None when false.
		/// </summary>
		public static Font ToFont(this IReportFont font)
		{
			return new Font()
			{
				Name = font.FontFamilyName,
				Size = new Unit(font.FontSize),
				Color = new Color(font.FontColor.A, font.FontColor.R, font.FontColor.G, font.FontColor.B),
				Bold = font.Bold,
				Underline = font.Underline ? Underline.Single : Underline.None,
				Italic = font.Italic
			};
		}
	}
}
