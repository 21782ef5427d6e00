namespace Prirodor.Libraries.Web.Html
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using Common;
    using Common.Res;

    /// <summary>
    /// Ordered list of the events of one tag; each event takes its HTML5 flags from the owning tag
    /// at the moment it is added.
    /// </summary>
    public sealed class HtmlEventsCollection : IEnumerable<HtmlEventDefinition>
    {
        /// <summary>
        /// Sets the internal collection of HTML events.
        /// </summary>
        private readonly List<HtmlEventDefinition> eventsBacking;

        /// <summary>
        /// Gets the tag that owns this events collection.
        /// </summary>
        private readonly HtmlTagDefinition owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlEventsCollection"/> class.
        /// </summary>
        public HtmlEventsCollection(HtmlTagDefinition owner)
        {
            eventsBacking = new List<HtmlEventDefinition>();
            this.owner = owner;
        }

        /// <summary>
        /// Adds a new inner HTML event to the collection.
        /// </summary>
        /// <param name="name">Name of the event.</param>
        /// <param name="type">Type of the event.</param>
        /// <param name="browserSupport">Supported web browsers.</param>
        /// <param name="helpLink">Link to more information about the event.</param>
        /// <returns>The newly created event definition.</returns>
        public HtmlEventDefinition Add(string name, HtmlEventType type, WebBrowsers browserSupport, string helpLink = null)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(name));
            }

            // Names are unique ignoring case, so adding "onClick" after "onclick" throws rather
            // than creating a second entry.
            if (eventsBacking.Any(i => i.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException(string.Format(CommonResources.HTMLException_EventAlreadyExists, name));
            }

            HtmlEventDefinition @event = new HtmlEventDefinition(owner, name, type, browserSupport, helpLink);
            // The tag's HTML5 flags are copied only here, so an event added before Html5() or
            // NotHtml5() is called on the owner keeps the flags it had.
            if (owner.NewInHtml5)
            {
                @event.NewInHtml5 = true;
            }

            // Both flags can end up true if the owner has both set; neither is ever cleared by
            // this method.
            if (owner.NotSupportedInHtml5)
            {
                @event.NotSupportedInHtml5 = true;
            }

            eventsBacking.Add(@event);
            return @event;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        public IEnumerator<HtmlEventDefinition> GetEnumerator()
        {
            // Iterating through a yield wrapper keeps callers from casting the enumerator back to
            // the backing list and changing it.
            foreach (HtmlEventDefinition @event in eventsBacking)
            {
                yield return @event;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
