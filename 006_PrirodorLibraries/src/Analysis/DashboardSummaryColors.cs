/*
 * Builds three palettes of five diagonal two-color gradient brushes, one each for warnings, SEO
 * tips and duplicate content, in a static constructor that runs once. Each color is parsed from a
 * hex string by ColorsHelper.GetColorFromHex and is also kept as a public static Color field. The
 * constructor stores each palette in a readonly Brush array and freezes all fifteen brushes at the
 * end, so they cannot be changed and may be shared freely.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Common.WPF;

namespace Prirodor.Libraries.Analysis
{
	public static class DashboardSummaryColors
	{
		/// <summary>
		/// Each pair of Color fields holds the start and end of one gradient. They are public and
		/// writable, but changing one later does not alter the brush already built from it, because
		/// Color is a struct and its value was copied when the brush was built.
		/// </summary>
		public static Color WarningsBrush1Color1;
		public static Color WarningsBrush1Color2;
		public static Color WarningsBrush2Color1;
		public static Color WarningsBrush2Color2;
		public static Color WarningsBrush3Color1;
		public static Color WarningsBrush3Color2;
		public static Color WarningsBrush4Color1;
		public static Color WarningsBrush4Color2;
		public static Color WarningsBrush5Color1;
		public static Color WarningsBrush5Color2;
		/// <summary>
		/// Index 0 to 4 holds the brush built from the Brush1 to Brush5 color pairs. Only the
		/// static constructor assigns the array reference.
		/// </summary>
		public static readonly Brush[] WarningsBrushes;

		public static Color SeoTipsBrush1Color1;
		public static Color SeoTipsBrush1Color2;
		public static Color SeoTipsBrush2Color1;
		public static Color SeoTipsBrush2Color2;
		public static Color SeoTipsBrush3Color1;
		public static Color SeoTipsBrush3Color2;
		public static Color SeoTipsBrush4Color1;
		public static Color SeoTipsBrush4Color2;
		public static Color SeoTipsBrush5Color1;
		public static Color SeoTipsBrush5Color2;
		public static readonly Brush[] SeoTipsBrushes;

		public static Color DuplicateContentBrush1Color1;
		public static Color DuplicateContentBrush1Color2;
		public static Color DuplicateContentBrush2Color1;
		public static Color DuplicateContentBrush2Color2;
		public static Color DuplicateContentBrush3Color1;
		public static Color DuplicateContentBrush3Color2;
		public static Color DuplicateContentBrush4Color1;
		public static Color DuplicateContentBrush4Color2;
		public static Color DuplicateContentBrush5Color1;
		public static Color DuplicateContentBrush5Color2;
		public static readonly Brush[] DuplicateContentBrushes;

		/// <summary>
		/// Runs once, before any static member of the class is first used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static DashboardSummaryColors()
		{
			// The colors must be assigned before each brush array is built, because the
			// LinearGradientBrush constructor reads them. If the brushes were built first, every
			// brush would get default(Color), with all channels zero, which is fully transparent.
			WarningsBrush1Color1 = ColorsHelper.GetColorFromHex("#273b55");
			WarningsBrush1Color2 = ColorsHelper.GetColorFromHex("#37547a");
			WarningsBrush2Color1 = ColorsHelper.GetColorFromHex("#27e1f4");
			WarningsBrush2Color2 = ColorsHelper.GetColorFromHex("#0b9edf");
			WarningsBrush3Color1 = ColorsHelper.GetColorFromHex("#904577");
			WarningsBrush3Color2 = ColorsHelper.GetColorFromHex("#5c1844");
			WarningsBrush4Color1 = ColorsHelper.GetColorFromHex("#b41649");
			WarningsBrush4Color2 = ColorsHelper.GetColorFromHex("#e95b5e");
			WarningsBrush5Color1 = ColorsHelper.GetColorFromHex("#ef87a3");
			WarningsBrush5Color2 = ColorsHelper.GetColorFromHex("#f38280");

            // Start point (0,0) and end point (1,1) are relative to the bounding box, so each
            // gradient runs from the top-left to the bottom-right corner of whatever the brush
            // fills.
            WarningsBrushes = new Brush[]
                         {
                                new LinearGradientBrush(WarningsBrush1Color1, WarningsBrush1Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(WarningsBrush2Color1, WarningsBrush2Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(WarningsBrush3Color1, WarningsBrush3Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(WarningsBrush4Color1, WarningsBrush4Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(WarningsBrush5Color1, WarningsBrush5Color2, new Point(0, 0), new Point(1, 1)),
                         };



            SeoTipsBrush1Color1 = ColorsHelper.GetColorFromHex("#608c9b");
			SeoTipsBrush1Color2 = ColorsHelper.GetColorFromHex("#abcdd3");
			SeoTipsBrush2Color1 = ColorsHelper.GetColorFromHex("#5cc3b4");
			SeoTipsBrush2Color2 = ColorsHelper.GetColorFromHex("#61e1c6");
			SeoTipsBrush3Color1 = ColorsHelper.GetColorFromHex("#d29a75");
			SeoTipsBrush3Color2 = ColorsHelper.GetColorFromHex("#e9c488");
			SeoTipsBrush4Color1 = ColorsHelper.GetColorFromHex("#dd9140");
			SeoTipsBrush4Color2 = ColorsHelper.GetColorFromHex("#e5ad5b");
			// The fifth pair has the same two hex values in all three palettes, so the fifth brush
			// looks the same in each one, although every palette holds its own brush object.
			SeoTipsBrush5Color1 = ColorsHelper.GetColorFromHex("#ef87a3");
			SeoTipsBrush5Color2 = ColorsHelper.GetColorFromHex("#f38280");

            SeoTipsBrushes = new Brush[]
                         {
                                new LinearGradientBrush(SeoTipsBrush1Color1, SeoTipsBrush1Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(SeoTipsBrush2Color1, SeoTipsBrush2Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(SeoTipsBrush3Color1, SeoTipsBrush3Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(SeoTipsBrush4Color1, SeoTipsBrush4Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(SeoTipsBrush5Color1, SeoTipsBrush5Color2, new Point(0, 0), new Point(1, 1)),
                         };



            DuplicateContentBrush1Color1 = ColorsHelper.GetColorFromHex("#e97451");
			DuplicateContentBrush1Color2 = ColorsHelper.GetColorFromHex("#f9ba7d");
			DuplicateContentBrush2Color1 = ColorsHelper.GetColorFromHex("#567ed7");
			DuplicateContentBrush2Color2 = ColorsHelper.GetColorFromHex("#66aaf4");
			DuplicateContentBrush3Color1 = ColorsHelper.GetColorFromHex("#74bd54");
			DuplicateContentBrush3Color2 = ColorsHelper.GetColorFromHex("#a7ec91");
			DuplicateContentBrush4Color1 = ColorsHelper.GetColorFromHex("#a93c67");
			DuplicateContentBrush4Color2 = ColorsHelper.GetColorFromHex("#ca5b6a");
			DuplicateContentBrush5Color1 = ColorsHelper.GetColorFromHex("#ef87a3");
			DuplicateContentBrush5Color2 = ColorsHelper.GetColorFromHex("#f38280");

            DuplicateContentBrushes = new Brush[]
                         {
                                new LinearGradientBrush(DuplicateContentBrush1Color1, DuplicateContentBrush1Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(DuplicateContentBrush2Color1, DuplicateContentBrush2Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(DuplicateContentBrush3Color1, DuplicateContentBrush3Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(DuplicateContentBrush4Color1, DuplicateContentBrush4Color2, new Point(0, 0), new Point(1, 1)),
                                new LinearGradientBrush(DuplicateContentBrush5Color1, DuplicateContentBrush5Color2, new Point(0, 0), new Point(1, 1)),
                         };

			// Gathers all fifteen brushes into one list so that a single loop can freeze them.
			// Freezing has to come after every brush is fully built, because a frozen brush throws
			// on any later change. Once frozen, a brush can be read from any thread.
			var brushes = new List<Brush>();
			brushes.AddRange(WarningsBrushes);
			brushes.AddRange(SeoTipsBrushes);
			brushes.AddRange(DuplicateContentBrushes);
			foreach (var brush in brushes)
			{
				brush.Freeze();
			}
		}
	}
}
