/*
 * Abstract base for settings that carry a numeric limit next to their severity. Subclasses supply
 * a display Format pattern, a step Increment and a ToolTip, none of which is serialized; only
 * Limit is written, as the "limit" attribute.
 */
#region Using

using System.Xml.Serialization;
using System.Runtime.CompilerServices;

#endregion

namespace Prirodor.Libraries.Warnings
{
    public abstract class LimitAnalysisWarningSetting : AnalysisWarningSetting
    {
        #region Fields

        private int _limit;

        #endregion

        #region Properties

        [XmlIgnore]
        public abstract string Format { get; }

        [XmlIgnore]
        public abstract int Increment { get; }

        [XmlIgnore]
        public abstract string ToolTip { get; }

        [XmlAttribute("limit")]
        public int Limit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _limit;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with Severity, only a real change is tracked and announced; a new setting
                // starts at 0.
                if (value != _limit)
                {
                    TrackChange(_limit, value, nameof(Limit));
                    _limit = value;
                    OnPropertyChanged(nameof(Limit));
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitAnalysisWarningSetting"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LimitAnalysisWarningSetting()
        {

        }

        #endregion
    }
}
