/*
 * A limit warning setting whose value is shown in seconds with one decimal place. Its display
 * properties are computed, so XML serialization skips them.
 */
using System.Xml.Serialization;
using Common.Res;

namespace Prirodor.Libraries.Warnings
{
	public class SecondsLimitAnalysisWarningSetting : LimitAnalysisWarningSetting
	{
		[XmlIgnore]
		public override string Format
		{
			get
			{
				return "0.0";
			}
		}

		[XmlIgnore]
		public override int Increment
		{
			get
			{
				return 100;
			}
		}

		[XmlIgnore]
		public override string ToolTip
		{
			get
			{
				return CommonResources.Title_TimeInSec;
			}
		}

		public SecondsLimitAnalysisWarningSetting()
		{
		}

		/// <summary>
		/// CreateSettings builds instances through this overload, passing the warning code.
		/// </summary>
		public SecondsLimitAnalysisWarningSetting(WarningCode code)
		{
			Code = code;
		}
	}
}
