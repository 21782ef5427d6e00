namespace Prirodor.Libraries.Web.Html {
    using System;
    using System.Text.RegularExpressions;

    using Common;

    using Prirodor.Libraries.Properties;

    /// <summary>
    /// Definition of attribute.
    /// </summary>
    public sealed class HtmlAttributeDefinition : HtmlDefinition {
        #region Fields

        private string valueRegexString;

        private Regex variableNameRegex;

        #endregion

        #region Properties

        /// <summary>
        /// Regex string that values of attribute must match or null.
        /// Setting a new string also replaces <see cref="ValueRegex"/>.
        /// </summary>
        private string ValueRegexString {
            get { return this.valueRegexString; }
            set {
                if (value != this.valueRegexString) {
                    this.valueRegexString = value;
                    // Runs only when the string differs, so setting the same pattern again keeps
                    // the existing Regex. Matching ignores case and culture, so a pattern for
                    // "true" also accepts "TRUE".
                    this.ValueRegex = value == null ? null : new Regex(value, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                }
            }
        }

        /// <summary>
        /// Regex that values of attribute must match or null.
        /// </summary>
        private Regex ValueRegex {
            get;
            set;
        }

        /// <summary>
        /// Parent tag of this attribute or null if attribute is global.
        /// </summary>
        public HtmlTagDefinition ParentTag {
            get;
            private set;
        }

        /// <summary>
        /// Returns true if name of attribute is variable, that is the name
        /// is used as a prefix for a family of attribute names.
        /// </summary>
        public bool HasVariableName {
            get;
            private set;
        }

        /// <summary>
        /// Returns true if this attribute can be minimized in HTML5, that is written
        /// for example in form visible instead of visible="visible". For attribute to
        /// be marked as minimized method Minimized must be called once.
        /// </summary>
        public bool MinimizationAllowed {
            get;
            private set;
        }

        /// <summary>
        /// Returns true if attribute is global.
        /// </summary>
        public bool IsGlobal { get { return this.ParentTag == null; } }

        #endregion

        #region Initializator

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of attribute.</param>
        /// <param name="browserSupport">Information about attribute support in browsers.</param>
        /// <param name="referenceLink">Link to reference or null.</param>
        public HtmlAttributeDefinition(string name, WebBrowsers browserSupport, string referenceLink = null) {
            // Name must be set here because IsVariable and IsMatch read it later.
            this.Name = name;
            this.BrowserSupport = browserSupport;
            this.ReferenceLink = referenceLink;
        }

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="parentTag">Parent tag or null.</param>
        /// <param name="name">Name of attribute.</param>
        /// <param name="browserSupport">Information about attribute support in browsers.</param>
        /// <param name="helpLink">Link to reference or null.</param>
        public HtmlAttributeDefinition(HtmlTagDefinition parentTag, string name, WebBrowsers browserSupport, string helpLink = null)
            : this(name, browserSupport, helpLink) {
            // The chained constructor runs first, so the name and support fields are set before
            // the parent. A null parent makes the attribute global.
            this.ParentTag = parentTag;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Allow this attribute to be minimized in html 5. Use of this method
        /// means that attribute will be written without value, for example
        /// ismap instead of ismap="ismap" or/and also without equal sing.
        /// If attribute is in all forms without equal signe than think about
        /// using method <see cref="IsVariable"/> before this method.
        /// </summary>
        /// <returns>This instance.</returns>
        public HtmlAttributeDefinition Minimized() {
            // Called first so that a locked definition throws before any flag changes.
            CheckLock();

            this.MinimizationAllowed = true;

            return this;
        }

        /// <summary>
        /// Marks attribute as attribute with variable name (see <see cref="HasVariableName"/>).
        /// Variable name won't be checked, but convenient method <see cref="IsMatch"/> can be used.
        /// </summary>
        /// <returns>This instance.</returns>
        public HtmlAttributeDefinition IsVariable() {
            this.CheckLock();

            this.HasVariableName = true;
            // The attribute name is placed into a format pattern, with each hyphen escaped as
            // "\-". For example, "data-" becomes "data\-". Name must be set by the constructor
            // before this call.
            this.variableNameRegex = new Regex(TextHelper.StringFormat(Resources.Technical_HtmlAttributeVariableNameRegex,
                                                                       this.Name.Replace("-", @"\-")));

            return this;
        }

        /// <summary>
        /// Allow this attribute to have values only formatted with given regex string.
        /// </summary>
        /// <param name="valueRegexString">Regex string or null.</param>
        /// <returns>This instance.</returns>
        public HtmlAttributeDefinition Regex(string valueRegexString) {
            this.CheckLock();
            // Goes through the property setter, which also rebuilds ValueRegex.
            this.ValueRegexString = valueRegexString;

            return this;
        }

        /// <summary>
        /// Allow this attribute to have values only formatted with given regex string.
        /// </summary>
        /// <param name="valueRegex">Regex or null.</param>
        /// <returns>This instance.</returns>
        public HtmlAttributeDefinition Regex(Regex valueRegex) {
            this.CheckLock();
            // Sets ValueRegex directly, so ValueRegexString keeps whatever it held before. Passing
            // null removes the value check.
            this.ValueRegex = valueRegex;
            return this;
        }

        /// <summary>
        /// Mark this attribute as the one that is introduced in HTML5.
        /// </summary>
        /// <returns>This instance.</returns>
        /// <exception cref="InvalidOperationException">
        /// If parent tag is marked as not supported in HTML5.
        /// </exception>
        public HtmlAttributeDefinition Html5() {
            this.CheckLock();

            // An attribute cannot be marked new in HTML5 when its parent tag is already marked not
            // supported in HTML5. Global attributes have no parent and skip this check.
            if (this.ParentTag != null && this.ParentTag.NotSupportedInHtml5) {
                throw new InvalidOperationException(string.Format("Parent tag '{0}' is not supported in HTML5. " +
                                                           "Not supported in HTML5 is applicable on tags from super to sub level, " +
                                                           "not and backwards (Description of attribute '{1}').",
                                                           this.ParentTag.Name,
                                                           this.Name));
            }

            this.NewInHtml5 = true;

            return this;
        }

        /// <summary>
        /// Mark this attribute as not supported in HTML5.
        /// </summary>
        /// <returns>This instance.</returns>
        /// <exception cref="InvalidOperationException">
        /// If parent tag marked as not supported in HTML5 or marked as not introduced in HTML5 yet.
        /// </exception>
        public HtmlAttributeDefinition NotHtml5() {
            this.CheckLock();

            // The parent check runs before the flags are touched, so a failed call changes
            // nothing.
            if (this.ParentTag != null && this.ParentTag.NotSupportedInHtml5) {
                throw new InvalidOperationException(string.Format("Parent tag '{0}' is not supported in HTML5. " +
                                                           "Not supported in HTML5 is applicable on tags from super to sub level, " +
                                                           "not and backwards (Description of attribute '{1}').",
                                                           this.ParentTag.Name,
                                                           this.Name));
            }

            if (this.ParentTag != null) {
                // For an attribute with a parent, NewInHtml5 and NotSupportedInHtml5 exclude each
                // other. Global attributes can hold both flags.
                if (this.ParentTag.NewInHtml5 || this.NewInHtml5) {
                    throw new InvalidOperationException(string.Format("Parent tag '{0}' or this tag '{1}' is introduced in HTML5. " +
                                                              "Not supported in HTML5 is applicable on tags from super to sub level, " +
                                                              "not and backwards.",
                                                              this.ParentTag.Name,
                                                              this.Name));
                }
            }

            this.NotSupportedInHtml5 = true;

            return this;
        }

        /// <summary>
        /// Name of this attribute is supported in HTML.
        /// </summary>
        /// <param name="name">Name of attribute to test.</param>
        /// <returns>True if this attribute name is supported for this instance.</returns>
        public bool IsMatch(string name) {
            // A variable name matches a whole family of names through the pattern built in
            // IsVariable. A fixed name compares ordinally and ignores case, so "ALT" matches
            // "alt".
            return this.HasVariableName ? this.variableNameRegex.IsMatch(name) : this.Name.Equals(name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Value of attribute is valid HTML value.
        /// </summary>
        /// <param name="value">Value of attribute.</param>
        /// <returns>True id value co compliant with current attribute definition.</returns>
        public bool IsValidValue(string value) {
            // Without a regex, every value is valid, including null. With a regex, the value is
            // matched directly.
            return this.ValueRegex == null ? true : this.ValueRegex.IsMatch(value);
        }

        #endregion
    }
}
