/*
 * Holds the attribute definitions of one HTML tag definition, in the order they were added. Add
 * checks the name, rejects duplicates, builds a definition tied to the owner tag and copies that
 * tag's HTML5 flags onto it. Enumeration then yields the stored definitions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace Prirodor.Libraries.Web.Html {
    /// <summary>
    /// Attributes collection.
    /// </summary>
    public sealed class HtmlAttributesCollection: IEnumerable<HtmlAttributeDefinition> {
        /// <summary>
        /// Attributes.
        /// </summary>
        private readonly List<HtmlAttributeDefinition> attributes;
        /// <summary>
        /// Tag.
        /// </summary>
        private readonly HtmlTagDefinition owner;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Owner tag.</param>
        public HtmlAttributesCollection(HtmlTagDefinition owner) {
            this.attributes = new List<HtmlAttributeDefinition>();
            // Add reads this owner's HTML5 flags, so the owner must be non-null by the first Add.
            this.owner = owner;
        }

        /// <summary>
        /// Adds an attribute definition.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="browserSupport">Browser support.</param>
        /// <param name="helpLink">Help link.</param>
        public HtmlAttributeDefinition Add(string name, WebBrowsers browserSupport, string helpLink = null) {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullOrWhiteSpaceException("name");
            // Duplicates are found ignoring case, so adding "Class" after "class" throws. The
            // check scans the whole list on each Add.
            if (this.attributes.Any(i => i.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException(string.Format(@"Atribute ""{0}"" is already added.", name));
            HtmlAttributeDefinition definition = new HtmlAttributeDefinition(this.owner, name, browserSupport, helpLink);
            // These flags are only raised here, never cleared. For example, every attribute of a
            // tag that is new in HTML5 is also marked new.
            if (this.owner.NewInHtml5)
                definition.NewInHtml5 = true;
            if (this.owner.NotSupportedInHtml5)
                definition.NotSupportedInHtml5 = true;
            this.attributes.Add(definition);
            return definition;
        }

        /// <summary>
        /// Gets enumerator.
        /// </summary>
        /// <returns>Enumerator.</returns>
        public IEnumerator<HtmlAttributeDefinition> GetEnumerator() {
            // Calling Add while this loop runs makes the list enumerator throw
            // InvalidOperationException.
            foreach (HtmlAttributeDefinition item in attributes)
                yield return item;
        }

        /// <summary>
        /// Gets enumerator.
        /// </summary>
        /// <returns>Enumerator.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator() {
            // The non-generic path reuses the generic iterator, so both give the same order.
            return GetEnumerator();
        }
    }
}
