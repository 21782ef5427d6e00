#region Using

using System.Xml.Serialization;
using System.Runtime.CompilerServices;

#endregion

namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// A limit measured in whole days, shown like "7D" and stepped by one day.
    /// </summary>
    public class DaysLimitAnalysisWarningSetting : LimitAnalysisWarningSetting
    {
        #region Properties

        [XmlIgnore]
        public override string Format => "{0}D";

        /// <summary>
        /// Step used when the limit is raised or lowered; one day per step.
        /// </summary>
        [XmlIgnore]
        public override int Increment => 1; 

        [XmlIgnore]
        public override string ToolTip => Common.Res.CommonResources.Title_Days;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DaysLimitAnalysisWarningSetting"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DaysLimitAnalysisWarningSetting()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DaysLimitAnalysisWarningSetting"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DaysLimitAnalysisWarningSetting(WarningCode code)
        {
            // Does not chain to a constructor taking the code, so the code is set here.
            this.Code = code;
        }

        #endregion
    }
}
