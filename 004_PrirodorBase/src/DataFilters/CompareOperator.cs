/*
 * Comparison operators whose Display names are the literal symbols >, < and =, with no resource
 * lookup.
 */
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Base.DataFilters
{
    public enum CompareOperator
    {
        [Display(Name = ">")]
        Higher,

        [Display(Name = "<")]
        Lower,

        [Display(Name = "=")]
        Equal
    }
}
