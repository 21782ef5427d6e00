#region Using

using System.Xml.Serialization;
using System.Runtime.CompilerServices;

#endregion

namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// A limit measured in seconds, shown like "60S".
    /// </summary>
    public class SecondsLimitAnalysisWarningSetting : LimitAnalysisWarningSetting
    {
        #region Properties

        [XmlIgnore]
        public override string Format => "{0}S";

        /// <summary>
        /// Each step changes the limit by ten seconds, e.g. 60 to 70.
        /// </summary>
        [XmlIgnore]
        public override int Increment => 10;

        [XmlIgnore]
        public override string ToolTip => Common.Res.CommonResources.Title_Seconds;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SecondsLimitAnalysisWarningSetting"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecondsLimitAnalysisWarningSetting()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecondsLimitAnalysisWarningSetting"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecondsLimitAnalysisWarningSetting(WarningCode code)
        {
            // Does not chain to a constructor taking the code, so the code is assigned directly.
            this.Code = code;
        }

        #endregion
    }
}
