/*
 * Adds a severity level, High by default and serialized as the "severity" attribute, to the basic
 * warning setting. Its setter follows the same pattern as the base class's tracked properties: an
 * assignment of the current value is ignored, and a real change is recorded, stored and then
 * announced through PropertyChanged.
 */
#region Using

using Prirodor.API.Warnings;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Common;
using Prirodor.Libraries.Projects;

#endregion

namespace Prirodor.Libraries.Warnings
{
    public class AnalysisWarningSetting : BasicAnalysisWarningSetting
    {
        #region Fields

        private WarningSeverity _severity = WarningSeverity.High;

        #endregion

        #region Properties

        [XmlAttribute("severity")]
        public WarningSeverity Severity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _severity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Skipping equal values keeps no-op assignments, such as CopyValuesNonGeneric
                // writing an unchanged severity, out of the change tracker and the notifications.
                if (value != _severity)
                {
                    TrackChange(_severity, value, nameof(Severity));
                    _severity = value;
                    OnPropertyChanged(nameof(Severity));
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisWarningSetting"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnalysisWarningSetting()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisWarningSetting"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnalysisWarningSetting(WarningCode code)
        {
            // Code has a plain setter, so this assignment is neither tracked nor announced; the
            // collections already exist from the implicit base() call.
            this.Code = code;
        }

        #endregion
    }
}
