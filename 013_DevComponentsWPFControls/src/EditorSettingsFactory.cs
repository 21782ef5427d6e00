/*
 * Chooses the EditorSettings for a property. A settings attribute declared on the property wins;
 * otherwise a new instance is picked by the property's type, and the property's type converter is
 * then attached. The PropertyInfo and PropertyDescriptor overloads both fall back to the Type
 * overload, which returns the shared EditorSettings.Default for a null type.
 */
using System;
using System.ComponentModel;

using System.Linq;
using System.Reflection;

namespace DevComponents.WPF.Controls
{
    static class EditorSettingsFactory
    {
        public static EditorSettings GetSettings(PropertyInfo propertyInfo)
        {
            if (propertyInfo == null) return GetSettings((Type)null);
            // Inherited attributes count too. The converter assigned below is written onto
            // whichever settings object was chosen.
            EditorSettings settings = (EditorSettings)propertyInfo.GetCustomAttributes(typeof (EditorSettings), true).FirstOrDefault() ?? GetSettings(propertyInfo.PropertyType);
            object att = propertyInfo.GetCustomAttributes(typeof (TypeConverterAttribute), true).FirstOrDefault();
            // Type.GetType resolves the converter name; a name it cannot resolve leaves
            // TypeConverter unchanged.
            Type converterType = att != null ? Type.GetType(((TypeConverterAttribute) att).ConverterTypeName) : null;
            if (converterType != null) settings.TypeConverter = (TypeConverter) Activator.CreateInstance(converterType);
            return settings;
        }

        public static EditorSettings GetSettings(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            if (propertyDescriptor == null) return GetSettings((Type)null);
            EditorSettings settings = propertyDescriptor.GetAttribute<EditorSettings>() ?? GetSettings(propertyDescriptor.PropertyType);
            // The descriptor's Converter always replaces any TypeConverter already on the
            // settings.
            settings.TypeConverter = propertyDescriptor.Converter;
            return settings;
        }


        public static EditorSettings GetSettings(Type propertyType)
        {
            if (propertyType == null) return EditorSettings.Default;
            EditorSettings settings;
            bool isNullable = propertyType.IsNullable();
            // The checks run in the order bool, enum, DateTime, list, and each also matches the
            // nullable form. Any type that matches none of them gets plain EditorSettings.
            if (propertyType == typeof(bool) || (isNullable && Nullable.GetUnderlyingType(propertyType) == typeof(bool)))
                settings = new BooleanEditorSettings();
            else if (propertyType.IsEnum || (isNullable && Nullable.GetUnderlyingType(propertyType).IsEnum))
                settings = new EnumEditorSettings();
            else if (propertyType == typeof(DateTime) || (isNullable && Nullable.GetUnderlyingType(propertyType) == typeof(DateTime)))
                settings = new DateEditorSettings();
            else if (propertyType.IsList())
            {
                // An element type that is primitive, string or decimal selects
                // PrimitiveCollectionEditorSettings. Any other element type, including null,
                // selects CollectionEditorSettings.
                if (ConsiderAsPrimitive(propertyType.GetCollectionMemberType()))
                    settings = new PrimitiveCollectionEditorSettings();
                else
                    settings = new CollectionEditorSettings();
            }
            else
                settings = new EditorSettings();
            settings.IsDefaultForType = true;
            settings.PropertyType = propertyType;
            return settings;
        }

        private static bool ConsiderAsPrimitive(Type type)
        {
            if (type == null) return false;
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal);
        }
    }
}
