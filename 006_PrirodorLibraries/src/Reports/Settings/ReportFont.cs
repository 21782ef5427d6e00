/*
 * Holds the font settings of a report: size, family, color, and bold, italic and underline flags.
 * Each setter raises PropertyChanged only when the value actually changes. XML serialization skips
 * the WPF-typed FontFamily and FontColor. It writes them through the string properties
 * FontFamilyName and FontColorName instead, whose setters convert the text and assign it through
 * the typed properties. Validation through IDataErrorInfo reports only a missing font family, and
 * Clone makes a shallow member-by-member copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Prirodor.API.Reports;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using JetBrains.Annotations;

namespace Prirodor.Libraries.Reports.Settings
{
    /// <summary>
    /// Настройки шрифта в документе
    /// </summary>
    public sealed class ReportFont : IReportFont, ICloneable, INotifyPropertyChanged, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// The default constructor sets only _fontColor, so a new instance starts with size 0, a
        /// null family and all flags false.
        /// </summary>
        private double _fontSize;
        private FontFamily _fontFamily;
        private Color _fontColor;
        private bool _underline;
        private bool _bold;
        private bool _italic;

        #endregion

        #region Properties

        /// <summary>
        /// Размер шрифта
        /// </summary>
        [System.Xml.Serialization.XmlElement("font-size")]
        [Display(Name = nameof(CommonResources.ReportFont_FontSize), ResourceType = typeof(CommonResources))]
        public double FontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _fontSize;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                // Plain != on double means setting the same number again raises nothing, but NaN
                // never equals itself, so assigning NaN notifies every time.
                if (value != this._fontSize)
                {
                    _fontSize = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Название шрифта
        /// </summary>
        [Display(Name = nameof(CommonResources.ReportFont_FontFamily), ResourceType = typeof(CommonResources))]
        [System.Xml.Serialization.XmlIgnore]
        public FontFamily FontFamily
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _fontFamily;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                // The static object.Equals treats two nulls as equal, so clearing an already null
                // family stays silent, while a null on only one side counts as a change.
                if (!Equals(value, this._fontFamily))
                {
                    _fontFamily = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// XML twin of FontFamily. Reading needs FontFamily to be non-null, since its ToString is
        /// called directly. Writing resolves the name through AppFonts and sets FontFamily, so the
        /// change event carries the name FontFamily, not FontFamilyName.
        /// </summary>
        [System.Xml.Serialization.XmlElement("font-family")]
        public string FontFamilyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FontFamily.ToString();
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => FontFamily = AppFonts.GetFontFamily(value);
        }

        /// <summary>
        /// Цвет шрифта
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Display(Name = nameof(CommonResources.ReportFont_FontColor), ResourceType = typeof(CommonResources))]
        public Color FontColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _fontColor;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                if (value != _fontColor)
                {
                    _fontColor = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// XML twin of FontColor. The setter parses with WPF's ColorConverter, which accepts named
        /// colors such as Red or hex forms such as #FF000000, and the cast unboxes the result into
        /// a Color before FontColor is set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("font-color")]
        public string FontColorName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Common.WPF.WpfHelper.ColorConverter.ConvertToString(FontColor);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => FontColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString(value);
        }

        /// <summary>
        /// Шрифт жирный
        /// </summary>
        [System.Xml.Serialization.XmlElement("bold")]
        public bool Bold
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _bold;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                if (value != _bold)
                {
                    _bold = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Шрифт курсив
        /// </summary>
        [System.Xml.Serialization.XmlElement("italic")]
        public bool Italic
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _italic;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                if (value != _italic)
                {
                    _italic = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Подчеркнутый шрифт
        /// </summary>
        [Display(Name = nameof(CommonResources.ReportFont_Underline), ResourceType = typeof(CommonResources))]
        [System.Xml.Serialization.XmlElement("underline")]
        public bool Underline
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _underline;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                if (value != _underline)
                {
                    _underline = value;
                    OnPropertyChanged();
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string this[string columnName]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only the FontFamily column is validated, and only for null; every other column
                // name yields null, meaning no error.
                if (columnName == ReflectionHelper.GetPropertyName(() => FontFamily) && FontFamily == null)
                    return CommonResources.ReportFont_Error_FontFamily;
                return null;
            }
        }

        /// <summary>
        /// The object-level error is always null, so errors appear only per property through the
        /// indexer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => null;
        }

        #endregion

        #region Events

        [method: MethodImpl(MethodImplOptions.NoInlining)]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportFont()
        {
            _fontColor = Colors.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportFont(FontFamily fontFamily, double fontSize)
            : this()
        {
            // Runs after this(), so the black default color is already set. The values go through
            // the setters, but no PropertyChanged handler can be attached yet, so nothing is
            // notified.
            FontFamily = fontFamily;
            FontSize = fontSize;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Метод преобразует данные в строку
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Empty;
        }

        #endregion

        #region Implementation of IClonable

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // The copy is shallow: the clone refers to the same FontFamily object. Because the
            // event's delegate field is copied too, the clone also starts with the source's
            // PropertyChanged handlers.
            return MemberwiseClone();
        }

        #endregion

        #region Other methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the name of the property whose setter made the call, for
            // example FontSize. With no handlers attached, the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
