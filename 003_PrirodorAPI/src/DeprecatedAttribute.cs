/*
 * Defines an internal marker attribute with no data, for types, constructors, methods, properties,
 * fields and events.
 */
using System;

namespace Prirodor.API
{
    /// <summary>
    /// Because Inherited is false, derived classes and overriding members do not carry the mark
    /// from their base.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum
        | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property
        | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate,
        Inherited = false)]
    class DeprecatedAttribute : Attribute
    {
        /// <summary>
        /// Marks class item as deprecated.
        /// </summary>
        public DeprecatedAttribute() { }
    }
}
