namespace Prirodor.Libraries.Web.Html
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;

    /// <summary>
    /// Tag definition built through chained calls; Lock freezes it together with every attribute
    /// and event it holds.
    /// </summary>
    public sealed class HtmlTagDefinition : HtmlDefinition
    {
        /// <summary>
        /// Sets the internal collection of HTML attributes.
        /// </summary>
        private readonly HtmlAttributesCollection attributesBacking;

        /// <summary>
        /// Sets the internal collection of HTML events.
        /// </summary>
        private readonly HtmlEventsCollection eventsBacking;

        /// <summary>
        /// Gets the collection of valid tags that this tag can be placed in.
        /// </summary>
        private readonly List<string> validInTags;

        /// <summary>
        /// Gets a value indicating whether or not this tag can self close.
        /// </summary>
        private bool cantSelfClose;

        /// <summary>
        /// Gets a value indicating whether or not this HTML tag should be skipped
        /// when validating.
        /// </summary>
        private bool dontValidate;

        /// <summary>
        /// Gets the collection of attributes for this tag.
        /// </summary>
        public HtmlAttributesCollection Attributes
        {
            get { return attributesBacking; }
        }

        /// <summary>
        /// Gets the collection of events for this tag.
        /// </summary>
        public HtmlEventsCollection Events
        {
            get { return eventsBacking; }
        }

        /// <summary>
        /// Gets an array of valid tag names that this tag can be placed in.
        /// </summary>
        public string[] ValidInTags
        {
            // Returns a copy, so changing the array leaves the tag's list unchanged.
            get { return validInTags.ToArray(); }
        }

        /// <summary>
        /// Gets a value indicating whether or not this tag can self close.
        /// </summary>
        public bool CantSelfClose
        {
            get { return cantSelfClose; }
            private set { cantSelfClose = value; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this HTML tag should be skipped
        /// when validating.
        /// </summary>
        public bool DontValidate
        {
            get { return dontValidate; }
            private set { dontValidate = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlTagDefinition"/> class.
        /// </summary>
        /// <param name="name">Name of the tag.</param>
        /// <param name="browserSupport">Browsers supporting the tag.</param>
        public HtmlTagDefinition(string name, WebBrowsers browserSupport)
        {
            validInTags = new List<string>();
            // Both collections receive this instance as owner, so they must be created here,
            // before any AddAttributes or AddEvents call.
            attributesBacking = new HtmlAttributesCollection(this);
            eventsBacking = new HtmlEventsCollection(this);
            Name = name;
            BrowserSupport = browserSupport;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlTagDefinition"/> class.
        /// </summary>
        /// <param name="name">Name of the tag.</param>
        /// <param name="browserSupport">Browsers supporting the tag.</param>
        /// <param name="referenceLink">Link for referencing of the tag.</param>
        public HtmlTagDefinition(string name, WebBrowsers browserSupport, string referenceLink)
            : this(name, browserSupport)
        {
            ReferenceLink = referenceLink;
        }

        /// <summary>
        /// Indicates that this tag was added in HTML5.
        /// </summary>
        /// <returns><see cref="HtmlTagDefinition"/> with data.</returns>
        public HtmlTagDefinition Html5()
        {
            // Every chained setter checks the lock before changing state, so calling one after
            // Lock fails.
            CheckLock();
            // Set this before AddEvents so the added events inherit the flag.
            NewInHtml5 = true;
            return this;
        }

        /// <summary>
        /// Indicates that this tag is not supported in HTML 5.
        /// </summary>
        /// <returns><see cref="HtmlTagDefinition"/> with data.</returns>
        public HtmlTagDefinition NotHtml5()
        {
            CheckLock();
            NotSupportedInHtml5 = true;
            return this;
        }

        /// <summary>
        /// Indicates that this tag can not self close by using a trailing slash.
        /// </summary>
        /// <returns><see cref="HtmlTagDefinition"/> with data.</returns>
        public HtmlTagDefinition SetCantSelfClose()
        {
            CheckLock();
            CantSelfClose = true;
            return this;
        }

        /// <summary>
        /// Indicates that this HTML tag will not be matched against.
        /// </summary>
        /// <returns><see cref="HtmlTagDefinition"/> with data.</returns>
        public HtmlTagDefinition SetDontValidate()
        {
            CheckLock();
            DontValidate = true;
            return this;
        }
        
        /// <summary>
        /// Sets the tags that this tag can be included inside of.
        /// </summary>
        /// <param name="tags">Names of tags where this one can be placed.</param>
        /// <returns><see cref="HtmlTagDefinition"/> with data.</returns>
        public HtmlTagDefinition ValidIn(params string[] tags)
        {
            // Unlike the other setters this one does not check the lock, and duplicate names are
            // kept as given.
            validInTags.AddRange(tags);
            return this;
        }

        /// <summary>
        /// Adds an attribute or list of attributes to this tag definition.
        /// </summary>
        /// <param name="collection">Action that accepts an attribute collection.</param>
        /// <returns><see cref="HtmlTagDefinition"/> with data.</returns>
        public HtmlTagDefinition AddAttributes(Action<HtmlAttributesCollection> collection)
        {
            CheckLock();
            // The callback receives the live collection, so whatever it adds goes straight into
            // this tag.
            collection(attributesBacking);
            return this;
        }

        /// <summary>
        /// Adds an event or list of event to this tag definition.
        /// </summary>
        /// <param name="collection">Action that accepts an event collection.</param>
        /// <returns><see cref="HtmlTagDefinition"/> with data.</returns>
        public HtmlTagDefinition AddEvents(Action<HtmlEventsCollection> collection)
        {
            CheckLock();
            collection(eventsBacking);
            return this;
        }

        /// <summary>
        /// Locks the HTML tag and all data behind it.
        /// </summary>
        public override void Lock()
        {
            // Locks the tag itself before cascading, so attributes and events are locked only
            // after the tag is.
            base.Lock();

            foreach (HtmlAttributeDefinition attribute in Attributes)
            {
                attribute.Lock();
            }

            foreach (HtmlEventDefinition @event in Events)
            {
                @event.Lock();
            }
        }

        /// <summary>
        /// Gets a single attribute. (eg. "href")
        /// </summary>
        /// <param name="name">Name of the attribute, case insensitive.</param>
        /// <returns>Single attribute definition.</returns>
        public HtmlAttributeDefinition GetAttribute(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullOrEmptyException(nameof(name));
            }

            // SingleOrDefault returns null when nothing matches and throws if more than one
            // attribute matches the name.
            return Attributes.SingleOrDefault(i => i.IsMatch(name)); 
        }

        /// <summary>
        /// Gets a single event. (eg. "onclick")
        /// </summary>
        /// <param name="name">Name of the event, case insensitive.</param>
        /// <returns>Single event definition.</returns>
        public HtmlEventDefinition GetEvent(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullOrEmptyException(nameof(name));
            }

            // Case-insensitive match against the same rule Add enforces, so at most one event can
            // match.
            return Events.SingleOrDefault(i => i.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
