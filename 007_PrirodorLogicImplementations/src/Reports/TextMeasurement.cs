/*
 * Measures how much space a string takes when drawn in a given MigraDoc font. It converts that
 * font to a PdfSharpCore XFont and measures on an off-screen measure context. The context is
 * created once and kept. The XFont is cached as well and is dropped whenever the Font property
 * changes, so the next measurement rebuilds it. Results are returned in points or converted to the
 * requested unit.
 */
using System;
using System.ComponentModel;
using MigraDocCore.DocumentObjectModel;
using PdfSharpCore.Drawing;

namespace Prirodor.Logic.Implementations.Reports
{
    /// <summary>
    /// Measures text.
    /// </summary>
    internal sealed class TextMeasurement
    {
        private Font font;
        /// <summary>
        /// This caches the converted form of font. Null means GetGraphics must rebuild it from font
        /// on its next call.
        /// </summary>
        private XFont xFont;
        private XGraphics xGraphics;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextMeasurement" /> class.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public TextMeasurement(Font font)
        {
            this.font = font ?? throw new ArgumentNullException(nameof(font));
        }

        /// <summary>
        /// Gets the font.
        /// </summary>
        /// <value>The font.</value>
        public Font Font
        {
            get { return this.font; }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                // Assigning the same font keeps the cached XFont, while a different font clears
                // it.
                if (font == value) return;
                font = value;
                xFont = null;
            }
        }

        /// <summary>
        /// Measures the size of the string.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="unitType">The unit.</param>
        /// <returns>XSize.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.ComponentModel.InvalidEnumArgumentException"></exception>
        /// <exception cref="System.ArgumentOutOfRangeException">unitType</exception>
        public XSize MeasureString(string text, UnitType unitType = UnitType.Point)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            if (!Enum.IsDefined(typeof(UnitType), unitType)) throw new InvalidEnumArgumentException();

            // GetGraphics runs before xFont is read as the argument, so the XFont is already
            // built, even on the first call or after a font change.
            var result = GetGraphics().MeasureString(text, xFont);

            switch (unitType)
            {
                case UnitType.Centimeter:
                    // Measured sizes are in points, at 72 to the inch. For example, 144 pt gives
                    // 144 × 2.54 / 72 = 5.08 cm, 2 in, 50.8 mm, or 12 picas.
                    result.Width = (float)(result.Width * 2.54 / 72);
                    result.Height = (float)(result.Height * 2.54 / 72);
                    break;
                case UnitType.Inch:
                    result.Width = result.Width / 72;
                    result.Height = result.Height / 72;
                    break;
                case UnitType.Millimeter:
                    result.Width = (float)(result.Width * 25.4 / 72);
                    result.Height = (float)(result.Height * 25.4 / 72);
                    break;
                case UnitType.Pica:
                    result.Width = result.Width / 12;
                    result.Height = result.Height / 12;
                    break;
                case UnitType.Point:
                    break;

                // This is reached for values that are defined in UnitType but have no conversion
                // here.
                default:
                    throw new ArgumentOutOfRangeException("unitType");
            }

            return result;
        }

        /// <summary>
        /// Gets the graphics.
        /// </summary>
        /// <returns>XGraphics.</returns>
        private XGraphics GetGraphics()
        {
            if (xGraphics == null)
            {
                // A 2000 × 2000 point measure context with a downward y-axis is created once, on
                // first use, and then reused.
                xGraphics = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
            }
            if (xFont == null)
            {
                var fontStyle = XFontStyle.Regular;
                // The Bold and Italic flags are combined into the XFont style, which stays Regular
                // when neither is set.
                if (font.Bold) fontStyle |= XFontStyle.Bold;
                if (font.Italic) fontStyle |= XFontStyle.Italic;
                xFont = new XFont(font.Name, font.Size, fontStyle);
            }
            return xGraphics;
        }
    }
}
