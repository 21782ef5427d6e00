using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Common;
using Common.Res;
using DevComponents.WpfRibbon;
using Prirodor.API;

namespace Prirodor.Extensions.FindSimilarPages
{
    /// <summary>
    /// Similarity algorithm enumerator
    /// </summary>
    public enum SimilarityAlgorithm
    {
        /// <summary>
        /// Levenshtein algorithm
        /// </summary>
        [Display(Name = "SimilarityAlgorithm_Levenshtein", ResourceType = typeof(CommonResources))]
        [Description("0 = full match, 100 = no match")]
        Levenshtein
    }
}
