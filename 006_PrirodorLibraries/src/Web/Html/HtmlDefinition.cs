namespace Prirodor.Libraries.Web.Html {
    using System;
    using System.ComponentModel;

    using Common;

    /// <summary>
    /// Base for HTML entity definition.
    /// </summary>
    public abstract class HtmlDefinition : INotifyPropertyChanged {
        #region Properties

        /// <summary>
        /// Name of HTML tag.
        /// </summary>
        public string Name {
            get;
            protected set;
        }

        /// <summary>
        /// HTML tag is introduced in HTML5.
        /// </summary>
        public bool NewInHtml5 {
            // The setter is internal, so code outside the assembly can read this flag but cannot
            // set it.
            get;
            // OPT: internal because tags can not be marked in action
            // via fluent API but only with rule
            internal set;
        }

        /// <summary>
        /// HTML tag is not supported in HTML5. What that means:
        /// Tag won't be checked for misplacement, but attributes will be checked.
        /// </summary>
        public bool NotSupportedInHtml5 {
            // The setter is internal, like NewInHtml5. The derived fluent methods keep the two
            // flags consistent for definitions with a parent.
            get;
            // OPT: internal because tags can not be marked in action
            // via fluent API but only with rule
            internal set;
        }

        /// <summary>
        /// Browser support information about tag.
        /// </summary>
        public WebBrowsers BrowserSupport {
            get;
            protected set;
        }

        /// <summary>
        /// Reference link about this tag.
        /// </summary>
        public string ReferenceLink {
            get;
            protected set;
        }

        /// <summary>
        /// Instance locked to further changes.
        /// </summary>
        public bool Locked {
            get;
            private set;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Notifies for changed property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Locks modifying current instance in all level.
        /// </summary>
        public virtual void Lock() {
            // Locking happens only once. A second Lock throws instead of doing nothing, which
            // exposes double initialisation.
            if (this.Locked) {
                throw new InvalidOperationException("Instance is locked.");
            }

            // No member resets this flag, so a locked definition stays read-only for its whole
            // lifetime.
            this.Locked = true;
        }

        /// <summary>
        /// Throws if instance is locked.
        /// </summary>
        protected void CheckLock() {
            // Every fluent mutator in the derived classes calls this first. Once an instance is
            // locked, its marks and patterns cannot change.
            if (this.Locked) {
                throw new InvalidOperationException("Instance is locked.");
            }
        }
        #endregion

        #region Initializator

        /// <summary>
        /// Constructor.
        /// </summary>
        protected HtmlDefinition() {
        }
        #endregion
    }
}
