using System;
using Commons = Common;

namespace Prirodor.Libraries.Warnings
{

/// <summary>
/// Represents an attribute to specify subcategories for the warnings.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class WarningCategoryAttribute : Attribute
{
    public WarningCategory Category { get; }

    public string Subcategory { get; }

    public int SubcategoryNumber { get; }

    public WarningCategoryAttribute(WarningCategory category, object subcategory)
    {
        Category = category;
        // The subcategory is typed as object because attribute arguments cannot be of type Enum;
        // anything other than an enum value throws InvalidCastException here.
        var enm = (Enum)subcategory;
        Subcategory = Commons.EnumHelper.GetDisplayName(enm);
        SubcategoryNumber = Commons.EnumHelper.ToInt(enm);
    }

    public string CreateWarningCode(int number)
    {
        var category = (Int32)Category;
        // The parts are joined with no separator or padding. For example, category 2, subcategory
        // 1 and number 5 give "215", so multi-digit parts can produce ambiguous codes.
        return $"{category}{SubcategoryNumber.ToString(string.Empty)}{number.ToString(string.Empty)}";
    }

    /// <summary>
    /// Gets a string representation of this instance.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString()
    {
        // Produces "Category:Subcategory" from the two display names.
        return string.Join(":", Commons.EnumHelper.GetDisplayName(Category), Subcategory);
    }
}

}
