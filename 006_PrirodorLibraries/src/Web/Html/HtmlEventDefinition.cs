namespace Prirodor.Libraries.Web.Html {
    using System;

    /// <summary>
    /// Definition of event.
    /// </summary>
    public sealed class HtmlEventDefinition : HtmlDefinition {
        #region Properties

        /// <summary>
        /// Parent tag of this event or null (Event handler attribute).
        /// </summary>
        public HtmlTagDefinition ParentTag {
            get;
            private set;
        }

        /// <summary>
        /// Type of event.
        /// </summary>
        public HtmlEventType Type {
            get;
            private set;
        }


        /// <summary>
        /// Returns true if event is global.
        /// </summary>
        public bool IsGlobal { get { return this.ParentTag == null; } }

        #endregion

        #region Initializer

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of event.</param>
        /// <param name="type">Type of event.</param>
        /// <param name="browserSupport">Information about event support in browsers.</param>
        /// <param name="referenceLink">Reference link or null.</param>
        public HtmlEventDefinition(string name, HtmlEventType type, WebBrowsers browserSupport, string referenceLink = null) {
            // Type, name and support are fixed here. There is no setter outside the constructor,
            // so these never change, even before Lock.
            this.Name = name;
            this.Type = type;
            this.BrowserSupport = browserSupport;
            this.ReferenceLink = referenceLink;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentTag">Parent tag or null.</param>
        /// <param name="name">Name of event.</param>
        /// <param name="type">Type of event.</param>
        /// <param name="browserSupport">Information about event support in browsers.</param>
        /// <param name="helpLink">Help link or null.</param>
        public HtmlEventDefinition(HtmlTagDefinition parentTag,
                                   string name,
                                   HtmlEventType type,
                                   WebBrowsers browserSupport,
                                   string helpLink = null)
            : this(name,
                   type,
                   browserSupport,
                   helpLink) {
            // The parent is assigned after the chained constructor runs. A null parent means the
            // event is global, and then the HTML5 checks against a parent are skipped.
            this.ParentTag = parentTag;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Mark this event as the one that is introduced in HTML5.
        /// </summary>
        /// <returns>This instance.</returns>
        /// <exception cref="InvalidOperationException">
        /// If parent tag is marked as not supported in HTML5.
        /// </exception>
        public HtmlEventDefinition Html5() {
            this.CheckLock();

            // An event cannot be marked new in HTML5 when its parent tag is already marked not
            // supported in HTML5. The check runs before the flag is set, so a rejected call leaves the instance
            // unchanged.
            if (this.ParentTag != null && this.ParentTag.NotSupportedInHtml5) {
                throw new InvalidOperationException(string.Format("Parent tag '{0}' is not supported in HTML5. " +
                                                           "Not supported in HTML5 is applicable on tags from super to sub level, " +
                                                           "not and backwards (Description of event '{1}').",
                                                           this.ParentTag.Name,
                                                           this.Name));
            }

            this.NewInHtml5 = true;

            return this;
        }

        /// <summary>
        /// Mark this event as not supported in HTML5.
        /// </summary>
        /// <returns>This instance.</returns>
        /// <exception cref="InvalidOperationException">
        /// If parent tag marked as not supported in HTML5 or marked as not introduced in HTML5 yet.
        /// </exception>
        public HtmlEventDefinition NotHtml5() {
            this.CheckLock();

            // An event cannot be marked unsupported when its parent tag is already marked
            // unsupported in HTML5.
            if (this.ParentTag != null && this.ParentTag.NotSupportedInHtml5) {
                throw new InvalidOperationException(string.Format("Parent tag '{0}' is not supported in HTML5. " +
                                                           "Not supported in HTML5 is applicable on tags from super to sub level, " +
                                                           "not and backwards (Description of event '{1}').",
                                                           this.ParentTag.Name,
                                                           this.Name));
            }

            if (this.ParentTag != null) {
                // For an event with a parent, being new in HTML5 and being unsupported in HTML5
                // exclude each other. Call NotHtml5 before Html5 would not help, because Html5
                // does not check this event's NotSupportedInHtml5. Global events skip this check entirely.
                if (this.ParentTag.NewInHtml5 || this.NewInHtml5) {
                    throw new InvalidOperationException(string.Format("Parent tag '{0}' or this tag '{1}' is introduced in HTML5. " +
                                                              "Not supported in HTML5 is applicable on tags from super to sub level, " +
                                                              "not and backwards.",
                                                              this.ParentTag.Name,
                                                              this.Name));
                }
            }

            // This is set only after all checks pass, so a thrown call leaves the flag as it was.
            this.NotSupportedInHtml5 = true;

            return this;
        }
        #endregion
    }
}
