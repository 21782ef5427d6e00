/*
 * Picks the editor descriptor for each grid property and caches shared descriptors by type.
 * GetDescriptor gives priority to a custom type converter with standard values, then maps the
 * property type through GetDescriptorForType. The typed indexer returns the most recently added
 * descriptor of exactly that type, creating and adding one on first request. Bool, enum, Color,
 * Brush, list and generic descriptors are therefore shared per set, while selectors and the
 * non-editable collection fallback are built anew on each call.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    public class EditorDescriptorSet : ObservableCollection<EditorDescriptor>
    {
        #region Properties

        /// <summary>
        /// Gets the last (most recently added) editor descriptor of the specified type from this set of editors.
        /// </summary>
        /// <param name="editorDescriptorType">the type of editor descriptor.</param>
        public EditorDescriptor this[Type editorDescriptorType]
        {
            get
            {
                // Matches the exact runtime type, so a subclass instance never answers a request
                // for its base type, and a newer descriptor of a type takes over from an older
                // one.
                var ed = this.LastOrDefault(e => e.GetType() == editorDescriptorType);
                // A type that is not an EditorDescriptor gives null, and creating one needs a
                // public parameterless constructor.
                if (ed == null && typeof(EditorDescriptor).IsAssignableFrom(editorDescriptorType))
                {
                    ed = (EditorDescriptor)Activator.CreateInstance(editorDescriptorType);
                    this.Add(ed);
                }
                return ed;
            }
        }
        #endregion

        public virtual EditorDescriptor GetDescriptor(PropertyGridProperty property)
        {
            EditorDescriptor ed;

            // Has a custom converter
            if (property.HasCustomTypeConverter && property.TypeConverter.GetStandardValuesSupported())
            {
                ed = new SelectorEditorDescriptor();
            }
            else
            {
                // The check below compares by reference against the shared generic descriptor, so
                // only that plain fallback is swapped for a selector. The collection fallback is a
                // new instance and is never swapped.
                ed = this.GetDescriptorForType(property.PropertyType);

                // If we got the generic descriptor (no special handling) and the type converter supports standard values, 
                // treat it like a picker.
                if (property.TypeConverter != null
                    && property.TypeConverter.GetStandardValuesSupported()
                    && ed == this[typeof(EditorDescriptor)])
                {
                    ed = new SelectorEditorDescriptor();
                }
            }

            return ed;
        }

        protected virtual EditorDescriptor GetDescriptorForType(Type propertyType)
        {
            if (propertyType == null)
            {
                return this[typeof(EditorDescriptor)];
            }

            // Nullable<T> is unwrapped for bool, enum and Color, so bool? also maps to the boolean
            // descriptor, while Brush is matched directly.
            var isNullable = propertyType.IsNullable();

            if (propertyType == typeof(bool) ||
                (isNullable && Nullable.GetUnderlyingType(propertyType) == typeof(bool)))
            {
                return this[typeof(BooleanEditorDescriptor)];
            }
            else if (propertyType.IsEnum ||
                     (isNullable && Nullable.GetUnderlyingType(propertyType).IsEnum))
            {
                return this[typeof(EnumEditorDescriptor)];
            }
            else if (propertyType == typeof(Color) ||
                     (isNullable && Nullable.GetUnderlyingType(propertyType) == typeof(Color)))
            {
                return this[typeof(ColorEditorDescriptor)];
            }
            else if (propertyType == typeof(Brush))
            {
                return this[typeof(BrushEditorDescriptor)];
            }

            // Special handling for known property types that don't have type converters available
            if (StaticMemberPicker.KnownClassTypes.ContainsKey(propertyType))
            {
                // A new selector is built on each call and is not stored in the set.
                return new SelectorEditorDescriptor() { PossibleValuesSource = StaticMemberPicker.KnownClassTypes[propertyType] };
            }

            else if (propertyType.IsCollection())
            {
                var memberType = propertyType.GetCollectionMemberType();
                if (memberType != null)
                {
                    if (propertyType.IsList())
                    {
                        // Example: List<int> or List<string> gives the primitive collection
                        // descriptor. An ArrayList, whose member type falls back to object, gives
                        // CollectionEditorDescriptor.
                        if (ConsiderAsPrimitive(memberType))
                        {
                            return this[typeof(PrimitiveCollectionEditorDescriptor)];
                        }
                        else
                        {
                            return this[typeof(CollectionEditorDescriptor)];
                        }

                    }
                    else if (propertyType.IsArray && ConsiderAsPrimitive(memberType))
                    {
                        return this[typeof(PrimitiveCollectionEditorDescriptor)];
                    }
                }

                // Collections matching no branch above get a separate generic descriptor with
                // in-cell editing switched off.
                return new EditorDescriptor() { EnableInCellEditing = false };
            }

            return this[typeof(EditorDescriptor)];
        }

        private static bool ConsiderAsPrimitive(Type type)
        {
            if (type == null)
            {
                return false;
            }

            // Counts CLR primitives such as int, bool, char and double, plus string and decimal.
            // DateTime and enums are not counted.
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal);
        }
    }
}
