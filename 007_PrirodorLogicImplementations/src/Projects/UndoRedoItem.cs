using System;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prirodor.Base.Model;

namespace Prirodor.Logic.Implementations.Projects
{
    /// <summary>
    /// Contains information about an undo redo item
    /// </summary>
    [LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
    public abstract class UndoRedoItem
    {
        /// <summary>
        /// Undo operation
        /// </summary>
        public abstract void Undo();

        /// <summary>
        /// Redo operation
        /// </summary>
        public abstract void Redo();

        /// <summary>
        /// The source object
        /// </summary>
        public object Source { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The property name
        /// </summary>
        public string PropertyName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The node that relates to this undo redo item
        /// </summary>
        public Node Node { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Gets the source property through reflection
        /// </summary>
        /// <returns>The source property</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PropertyInfo GetProperty()
        {
            // Source must be set before this is called; a null Source throws here before the
            // lookup.
            Type sourceType = this.Source.GetType();
            // Looks up a public instance property by exact name; PropertyName is expected to be
            // the member name captured by the caller, such as through CallerMemberName.
            var property = sourceType.GetProperty(this.PropertyName);

            // A missing or misspelled property name fails loudly rather than letting an undo or
            // redo silently do nothing.
            if (property == null)
            {
                throw new ArgumentException(string.Format("Failed to get source property '{0}' on type '{1}'", this.PropertyName, sourceType));
            }

            return property;
        }
    }
}
