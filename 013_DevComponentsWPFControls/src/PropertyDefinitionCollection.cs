/*
 * Works out the effective PropertyDefinition for one property by merging the definitions stored in
 * the collection in four passes: name-based, type-based, category-based, then global. Merge fills
 * a value only while the effective definition still lacks it, so earlier passes and earlier merges
 * take precedence over later ones. Each pass walks the collection from its end, so later entries
 * are considered first. Each pass also filters by SelectedObjectType: a definition without one
 * applies to any source, and otherwise applies only when the source type derives from it.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    #region PropertyDefinitionCollection

    /// <summary>
    /// Represents a collection of PropertyDefinition objects.
    /// </summary>
    public class PropertyDefinitionCollection : ObservableCollection<PropertyDefinition>
    {
        /// <summary>
        /// A fresh definition is built on every call, and the stored definitions are only read.
        /// FromProperty gives null for a property that is not a dependency property, so definitions
        /// that need an owner type cannot match in that case.
        /// </summary>
        internal PropertyDefinition GetDefinition(PropertyDescriptor property, Type sourceType)
        {
            PropertyDefinition effectiveDefinition = new PropertyDefinition();

            ApplyNameBasedDefinitions(property.Name, sourceType, effectiveDefinition);
            ApplyTypeBasedDefinitions(property.PropertyType, sourceType, effectiveDefinition, DependencyPropertyDescriptor.FromProperty(property));
            ApplyCategoryBasedDefinitions(property.Category, sourceType, effectiveDefinition);
            ApplyGlobalDefinitions(sourceType, effectiveDefinition);

            return effectiveDefinition;
        }

        internal PropertyDefinition MergeApplicableDefinitions(PropertyDefinition propertyDefinition, PropertyGridProperty property)
        {
            // The explicit definition is merged first, so any value it sets wins over every
            // definition in the collection.
            PropertyDefinition effectiveDefinition = new PropertyDefinition();

            if (propertyDefinition != null)
            {
                Merge(effectiveDefinition, propertyDefinition);
            }

            // With no target, targetType is null and the filters pass only definitions that have
            // no SelectedObjectType.
            Type targetType = property.Target != null ? property.Target.GetType() : null;

            ApplyNameBasedDefinitions(property.Name, targetType, effectiveDefinition);

            // The target's runtime type is given as both the owner and the target type of the
            // lookup. The result is null when there is no target or no dependency property of that
            // name.
            var dp = property.Target != null ? DependencyPropertyDescriptor.FromName(property.Name, property.Target.GetType(), property.Target.GetType()) : null;

            // The type pass is skipped when the property type is unknown, but the category and
            // global passes still run.
            if (property.PropertyType != null)
            {
                ApplyTypeBasedDefinitions(property.PropertyType, targetType, effectiveDefinition, dp);
            }

            ApplyCategoryBasedDefinitions(property.Category, targetType, effectiveDefinition);
            ApplyGlobalDefinitions(targetType, effectiveDefinition);

            return effectiveDefinition;
        }

        private void ApplyNameBasedDefinitions(string propertyName, Type sourceType, PropertyDefinition effectiveDefinition)
        {
            // property name overrides should be given first crack.  Work backwards so that if multiple
            // definitions apply the last one in the collection gets the say.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                PropertyDefinition definedDefinition = this[i];
                // && binds tighter than ||, so this reads as "no SelectedObjectType, or a known
                // source type that derives from it".
                if (definedDefinition.SelectedObjectType == null || sourceType != null && definedDefinition.SelectedObjectType.IsAssignableFrom(sourceType))
                {
                    // Plain string equality, so name matching is case-sensitive.
                    if (definedDefinition.TargetPropertyName == propertyName)
                    {
                        Merge(effectiveDefinition, definedDefinition);
                    }
                }
            }
        }

        /// <summary>
        /// Collects every matching type-targeted or owner-targeted definition into an ordered list,
        /// then merges the list in order. Because Merge keeps the first value it sees, entries near
        /// the front of the list take precedence.
        /// </summary>
        private void ApplyTypeBasedDefinitions(Type propertyType, Type sourceType, PropertyDefinition effectiveDefinition, DependencyPropertyDescriptor dp)
        {
            // now see if there are definitions that apply to a given type.  All of these will apply, but are
            // applied from general to specific.
            List<PropertyDefinition> typeBasedDefinitions = new List<PropertyDefinition>();
            for (int i = this.Count - 1; i >= 0; i--)
            {
                PropertyDefinition definedDefinition = this[i];
                if (definedDefinition.SelectedObjectType == null || sourceType != null && definedDefinition.SelectedObjectType.IsAssignableFrom(sourceType))
                {
                    // The definition's TargetPropertyType must be the property's type or one of
                    // its base types.
                    if (definedDefinition.TargetPropertyType != null && definedDefinition.TargetPropertyType.IsAssignableFrom(propertyType))
                    {
                        bool applies = false;
                        // See if the property owner type must also match
                        if (definedDefinition.TargetPropertyOwnerType != null)
                        {
                            // An owner-type restriction can only be met for a dependency property
                            // whose OwnerType derives from TargetPropertyOwnerType.
                            if (dp != null && definedDefinition.TargetPropertyOwnerType.IsAssignableFrom(dp.DependencyProperty.OwnerType))
                            {
                                applies = true;
                            }
                        }
                        else
                        {
                            applies = true;
                        }
                        if (applies)
                        {
                            // find the place to insert the property definition so that they are applied from general to specific
                            for (int j = typeBasedDefinitions.Count - 1; j >= 0; j--)
                            {
                                PropertyDefinition propTypeEx = typeBasedDefinitions[j];
                                if (propTypeEx.TargetPropertyType == null || definedDefinition.TargetPropertyType != propTypeEx.TargetPropertyType && propTypeEx.TargetPropertyType.IsAssignableFrom(definedDefinition.TargetPropertyType))
                                {
                                    typeBasedDefinitions.Insert(j, definedDefinition);
                                    break;
                                }
                            }

                            // Appends the entry only when no insertion point was found, which
                            // keeps it from being listed twice.
                            if (!typeBasedDefinitions.Contains(definedDefinition))
                                typeBasedDefinitions.Add(definedDefinition);
                        }
                    }
                    else if (definedDefinition.TargetPropertyType == null && definedDefinition.TargetPropertyOwnerType != null && dp != null && definedDefinition.TargetPropertyOwnerType.IsAssignableFrom(dp.DependencyProperty.OwnerType))
                    {
                        typeBasedDefinitions.Add(definedDefinition);
                    }
                }
            }

            foreach (PropertyDefinition propTypeEx in typeBasedDefinitions)
            {
                Merge(effectiveDefinition, propTypeEx);
            }
        }

        /// <summary>
        /// Only definitions that target a category alone are used here, so name and type
        /// definitions are never applied twice.
        /// </summary>
        private void ApplyCategoryBasedDefinitions(string category, Type sourceType, PropertyDefinition effectiveDefinition)
        {
            // category overrides come after the type overrides so that more specific type overrides
            // will take precedence over the category override.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                PropertyDefinition definedDefinition = this[i];
                if (definedDefinition.SelectedObjectType == null || sourceType != null && definedDefinition.SelectedObjectType.IsAssignableFrom(sourceType))
                {
                    if (definedDefinition.TargetPropertyName == null && definedDefinition.TargetPropertyType == null && definedDefinition.TargetCategory != null)
                    {
                        bool applies = false;
                        // A category already overridden by an earlier pass takes the place of the
                        // descriptor's category. For example, a name definition that moves a
                        // property into "Layout" makes the "Layout" category definitions apply
                        // instead of those for its original category.
                        if (effectiveDefinition.CategoryOverride != null)
                        {
                            if (definedDefinition.TargetCategory == effectiveDefinition.CategoryOverride)
                            {
                                applies = true;
                            }
                        }
                        else
                        {
                            if (definedDefinition.TargetCategory == category)
                            {
                                applies = true;
                            }
                        }
                        if (applies)
                        {
                            Merge(effectiveDefinition, definedDefinition);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A global definition is one with no category, name, type, owner type or grid property
        /// type. It fills only the values that nothing more specific has set.
        /// </summary>
        private void ApplyGlobalDefinitions(Type sourceType, PropertyDefinition effectiveDefinition)
        {
            //The global definitions are applied last so that the most specific definitions become effective.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                PropertyDefinition definedDefinition = this[i];
                if (definedDefinition.SelectedObjectType == null || sourceType != null && definedDefinition.SelectedObjectType.IsAssignableFrom(sourceType))
                {
                    if (definedDefinition.TargetCategory == null && definedDefinition.TargetPropertyName == null && definedDefinition.TargetPropertyType == null && definedDefinition.TargetPropertyOwnerType == null && (definedDefinition.PropertyGridPropertyType == null))
                    {
                        Merge(effectiveDefinition, definedDefinition);
                    }
                }
            }
        }

        private static void Merge(PropertyDefinition effectiveDefinition, PropertyDefinition definedDefinition)
        {
            // The grid property type is set only while the effective definition lacks one, so the
            // first definition merged that supplies it wins.
            if (effectiveDefinition.PropertyGridPropertyType == null && definedDefinition.PropertyGridPropertyType != null)
            {
                effectiveDefinition.PropertyGridPropertyType = definedDefinition.PropertyGridPropertyType;
            }

            // Each of these steps copies one dependency property, and only when the effective
            // definition has no value for it and the source definition has one.
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.CategorySortStringOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.SortStringOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.DisplayNameOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.CategoryOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.DescriptionOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.ShowPropertyOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.IsReadOnlyOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.EditorStyleProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.PropertyGridItemStyleProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.ValidationErrorTemplateProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.TypeConverterOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.AllowResetOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.ShowSubPropertiesOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.MaxSubPropertyLevelOverrideProperty);
            Merge(effectiveDefinition, definedDefinition, PropertyDefinition.EditorDescriptorOverrideProperty);

            // Validation rules are added from every merged definition, in merge order, and never
            // replaced. The same rule can appear more than once if several definitions hold it.
            if (definedDefinition.HasValidationRules)
            {
                foreach (ValidationRule rule in definedDefinition.ValidationRules)
                {
                    effectiveDefinition.ValidationRules.Add(rule);
                }
            }
        }

        /// <summary>
        /// The value is bound one-way from the source definition, with the same dependency property
        /// on both sides, rather than assigned.
        /// </summary>
        private static void Merge(PropertyDefinition effectiveDefinition, PropertyDefinition definedDefinition, DependencyProperty property)
        {
            if (DependencyExtensions.IsUnsetValue(property, effectiveDefinition, true) && !DependencyExtensions.IsUnsetValue(property, definedDefinition, true))
            {
                BindingExtension.Bind(effectiveDefinition, property, definedDefinition, property, BindingMode.OneWay);
            }
        }
    }

    #endregion
}
