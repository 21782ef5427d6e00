/*
 * Names the subsets of analysed pages an extension can run on. DataOptionItem turns an
 * AnalysisData into one labelled count per option, and DataOptionHelper.Filter returns the pages
 * for the option chosen in an extension setup.
 */
using Prirodor.Libraries.Analysis;
using Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Prirodor.Libraries.Extensions
{
    /// <summary>
    /// Which pages of the analysis an extension works on.
    /// </summary>
    public enum DataOption
    {
        [Display(Name = nameof(Common.Res.CommonResources.DataOption_All), ResourceType = typeof(Common.Res.CommonResources))]
        All,
        [Display(Name = nameof(Common.Res.CommonResources.DataOption_Filtered), ResourceType = typeof(Common.Res.CommonResources))]
        Filtered,
        [Display(Name = nameof(Common.Res.CommonResources.DataOption_Success), ResourceType = typeof(Common.Res.CommonResources))]
        Success,
        [Display(Name = nameof(Common.Res.CommonResources.DataOption_Errors), ResourceType = typeof(Common.Res.CommonResources))]
        Errors
    }

    public class DataOptionItem
    {
        public string DisplayName { get; }
        public int Count { get; }
        public DataOption Value { get; }

        private DataOptionItem(DataOption value, int count)
        {
            Value = value;
            Count = count;
            // The label is the option's resource display name followed by the count in brackets,
            // so 12 pages give "<name> (12)".
            DisplayName = $"{value.GetDisplayName()} ({count})";
        }

        /// <summary>
        /// Items come back in enum order. Success and Errors are counted by ErrorsCount here, while
        /// Filter selects them by status code category, so a shown count need not equal what Filter
        /// returns.
        /// </summary>
        public static DataOptionItem[] Create(AnalysisData data)
        {
            return new[]
            {
                new DataOptionItem(DataOption.All, data.Items.Count),
                new DataOptionItem(DataOption.Filtered, data.FilteredItems.Count),
                new DataOptionItem(DataOption.Success, data.Items.Count(i => i.ErrorsCount == 0)),
                new DataOptionItem(DataOption.Errors, data.Items.Count(i => i.ErrorsCount > 0))
            }.ToArray();
        }

    }
    public static class DataOptionHelper
    {
        public static SitePage[] Filter(IAnalyzerExtensionSetup extensionSetup, AnalysisData data)
        {
            if (extensionSetup == null) throw new ArgumentNullException(nameof(extensionSetup));
            if (data == null) throw new ArgumentNullException(nameof(data));

            switch (extensionSetup.DataOption)
            {
                case DataOption.All:
                    return data.Items.ToArray();
                case DataOption.Filtered:
                    return data.FilteredItems.ToArray();
                case DataOption.Success:
                    // Pages whose category is neither Success nor one of the three error
                    // categories appear only under All and Filtered.
                    return data.Items.Where(i => i.StatusCodeCategory.In(new[] { API.Http.StatusCodeCategory.Success })).ToArray();
                case DataOption.Errors:
                    return data.Items.Where(i => i.StatusCodeCategory.In(new[] { API.Http.StatusCodeCategory.NoResponse, API.Http.StatusCodeCategory.ClientError, API.Http.StatusCodeCategory.ServerError })).ToArray();
                default:
                    // Reached only when DataOption holds a value cast from an integer outside the
                    // four members.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
