using System;
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Prirodor.API.Analysis;
using System.Xml.Serialization;
using Common;
using Common.Res;
using Common.WPF.Converters;

namespace Prirodor.Libraries.SEO
{
    /// <summary>
    /// Represents the position of a keyword in a page.
    /// </summary>
    public class KeywordPosition : PageItem, IKeywordPosition, IHasSourcePosition, IHasSourcePositions, IExportable
    {
        #region Private fields

        private KeywordSource _source;

        private string _attribute;

        private string _context;

        private string _tag;

        private SourcePosition _sourcePosition;

        #endregion

        #region Properties

        /// <summary>
        /// Keyword source.
        /// </summary>
        [ExportProperty(typeof(EnumLocalizationConverter))]
        [XmlElement("source")]
        [Display(Name = nameof(CommonResources.KeywordPosition_Source), ResourceType = typeof(CommonResources))]
        public KeywordSource Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
            }
        }

        /// <summary>
        /// Source name.
        /// </summary>
        [XmlIgnore]
        public string SourceName
        {
            get
            {
                return EnumHelper.GetDisplayName(Source);
            }
        }

        /// <summary>
        /// Contextual tag.
        /// </summary>
        [ExportProperty]
        [XmlElement("tag")]
        [Display(Name = nameof(CommonResources.KeywordPosition_Tag), ResourceType = typeof(CommonResources))]
        public string Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        /// <summary>
        /// Attribute of the contect tag.
        /// </summary>
        [ExportProperty]
        [XmlElement("attribute")]
        [Display(Name = nameof(CommonResources.KeywordPosition_Attribute), ResourceType = typeof(CommonResources))]
        public string Attribute
        {
            get
            {
                return _attribute;
            }
            set 
            {
                _attribute = value;
            }
        }

        /// <summary>
        /// Keyword context.
        /// </summary>
        [ExportProperty]
        [Display(Name = nameof(CommonResources.KeywordPosition_Context), ResourceType = typeof(CommonResources))]
        [XmlElement("context")]
        public string Context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        /// <summary>
        /// Position of the source.
        /// </summary>
        [ExportProperty]
        [Display(Name = nameof(CommonResources.KeywordPosition_SourcePosition), ResourceType = typeof(CommonResources))]
        [XmlElement("position")]
        public SourcePosition SourcePosition
        {
            get
            {
                return _sourcePosition;
            }
            set
            {
                _sourcePosition = value;
            }
        }

        [XmlIgnore]
        ISourcePosition IHasSourcePosition.SourcePosition
        {
            get { return SourcePosition; }
        }

        [XmlIgnore]
        ISourcePosition[] IHasSourcePositions.SourcePositions
        {
            // The position array is produced by the helper on each read, not stored.
            get { return AnalysisHelper.GetPositions(this); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public KeywordPosition()
        {
        }

        /// <summary>
        /// Only the URL may be given here; that position has no tag, attribute, context or source
        /// position.
        /// </summary>
        internal KeywordPosition(KeywordSource source)
        {
            // Any other source would need tag details, which the other internal constructor
            // supplies.
            if(source != KeywordSource.Url)
            {
                throw new ArgumentException("Invalid source of keyword.");
            }

            Source = source;
        }

        /// <summary>
        /// Builds a position for a keyword found inside an HTML tag; the source is always Source.
        /// </summary>
        internal KeywordPosition(TagText tag, string keyword)
        {
            Source = KeywordSource.Source;
            Tag = tag.TagName;
            Attribute = tag.Attribute;
            // A fresh SourcePosition receives copied values so this object does not share the
            // tag's position instance.
            SourcePosition = new SourcePosition();
            AnalysisHelper.CopyValues(tag.SourcePosition, SourcePosition);

            // Context is taken from the tag text around the keyword, matched case-insensitively,
            // with the given markup placed around the match; the 3 is passed to the helper as is.
            Context = TextHelper.GetContext(tag.Text, keyword, 3, "<b>", "<b>",
                            StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Source positions print as "<tag attr> context", for example "<a href> see
            // <b>shoes<b>"; the space before the attribute appears only when one is set.
            if(Source == KeywordSource.Source)
            {
                return string.Format("<{0}{1}> {2}",
                    Tag,
                    !string.IsNullOrEmpty(Attribute) ? " " + Attribute : string.Empty,
                    Context);
            }
            else
            {
                // Every other source prints as Url, whatever the actual Source value is.
                return KeywordSource.Url.ToString();
            }
        }

        #endregion

    } //  KeywordPosition

} //  namespace
