/*
 * Defines a fixed set of report page sizes, A-series in centimeters and US formats in inches, plus
 * a Custom entry, and offers them as an ordered list. Sizes is built once from these static
 * instances, while Create builds a fresh list with a caller-supplied custom size in the last slot.
 */
using System.Runtime.CompilerServices;
using Prirodor.API.Reports;
using Common.Res;

namespace Prirodor.Libraries.Reports.Settings
{
    public static class ReportPageSizes
    {
        /// <summary>
        /// Пользовательский размер
        /// </summary>
        public static readonly ReportPageSize Custom =
            new ReportPageSize(CommonResources.ReportPageSizes_Text_CustomSize, 21.0, 29.7, ReportSizeUnit.Centimeters, false);

        /// <summary>
        /// Формат A4
        /// </summary>
        public static readonly ReportPageSize A4 =
            new ReportPageSize(CommonResources.ReportPageSizes_Text_A4, 21.0, 29.7, ReportSizeUnit.Centimeters, true);

        /// <summary>
        /// Формат A3
        /// </summary>
        public static readonly ReportPageSize A3 =
            new ReportPageSize(CommonResources.ReportPageSizes_Text_A3, 29.7, 42.0, ReportSizeUnit.Centimeters, true);

        /// <summary>
        /// Формат Letter
        /// </summary>
        public static readonly ReportPageSize Letter =
            new ReportPageSize(CommonResources.ReportPageSizes_Text_Letter, 8.5, 11.0, ReportSizeUnit.Inches, true);

        /// <summary>
        /// Формат Legal
        /// </summary>
        public static readonly ReportPageSize Legal =
            new ReportPageSize(CommonResources.ReportPageSizes_Text_Legal, 8.5, 14.0, ReportSizeUnit.Inches, true);

        /// <summary>
        /// Формат Statement
        /// </summary>
        public static readonly ReportPageSize Statement =
            new ReportPageSize(CommonResources.ReportPageSizes_Text_Statement, 5.5, 8.5, ReportSizeUnit.Inches, true);

        /// <summary>
        /// Формат Tabloid
        /// </summary>
        public static readonly ReportPageSize Tabloid =
            new ReportPageSize(CommonResources.ReportPageSizes_Text_Tabloid, 11.0, 17.0, ReportSizeUnit.Inches, true);

        /// <summary>
        /// Named formats come first and Custom last. Static initializers run in textual order, so
        /// this field must stay below every field it lists, or it would capture nulls.
        /// </summary>
        public static readonly ReportPageSize[] Sizes = { A4, A3, Letter, Legal, Statement, Tabloid, Custom };

        /// <summary>
        /// Uses the same order as Sizes, but with the given object in place of Custom. A new array
        /// is built on each call, so changes to it do not touch Sizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReportPageSize[] Create(ReportPageSize custom)
        {
            return new[] { A4, A3, Letter, Legal, Statement, Tabloid, custom };
        }
    }
}
