/*
 * Describes a URL source whose input is a block of text held as the content of a text element. The
 * Text setter records the change, raises PropertyChanged and OnChanged, then recomputes
 * CanLoadUrls from whether the text is non-blank. Validation flags only blank text. Nothing in
 * this class reads the URLs out of the text.
 */
using System;
using System.Xml.Serialization;
using Prirodor.Base;
using AnalysisBase = Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Common.Res;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Libraries.Urls
{
    [XmlType("Text")]
    [XmlRoot("text")]
    public class TextUrlSource : UrlSourceBase
    {
        #region Props

        /// <summary>
        /// Null by default. Any text with at least one non-whitespace character makes the source
        /// loadable.
        /// </summary>
        private System.String _text = null;
        [Display(Name = "TextUrlSource_Text", ResourceType = typeof(CommonResources))]
        [XmlText]
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this._text)
                {
                    this.TrackChange(this._text, value, "Text");
                    this._text = value;
                    this.OnPropertyChanged("Text");
                    this.OnChanged();
                    // Kept after the assignment so readiness reflects the new text, not the old. A
                    // text of only line breaks counts as blank.
                    this.UpdateCanLoadUrls();
                }
            }
        }

        [XmlIgnore]
        public override AnalysisBase.UrlSourceType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AnalysisBase.UrlSourceType.Text;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the Text property is validated. A blank value returns the localized required
        /// message, and everything else returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override System.String GetError(System.String propertyName)
        {
            if (propertyName == Common.ReflectionHelper.GetPropertyName(() => this.Text)
                && System.String.IsNullOrWhiteSpace(this.Text))
                return LocalizationHelper.IsRequired(CommonResources.TextUrlSource_Text);

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCanLoadUrls()
        {
            this.CanLoadUrls = !System.String.IsNullOrWhiteSpace(this.Text);
        }
        #endregion
    }
}
