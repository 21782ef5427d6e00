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
    /// Equality operator enumerator
    /// </summary>
    public enum OperatorEquality
    {
        /// <summary>
        /// Higher operator
        /// </summary>
        [Display(Name = ">")]
        [Description(">")]
        Higher,

        /// <summary>
        /// Lower operator
        /// </summary>
        [Display(Name = "<")]
        [Description("<")]
        Lower,

        /// <summary>
        /// Equal operator
        /// </summary>
        [Display(Name = "=")]
        [Description("==")]
        Equal
    }
}
