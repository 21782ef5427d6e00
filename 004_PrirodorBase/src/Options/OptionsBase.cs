/*
 * Base WPF UserControl for an options page that edits a set of OptionKey values through an
 * IOptionsManager fetched from the service locator at construction. Subclasses can set Part and
 * SettingKeys and override InitializeControls, SubscribeToChanges and Apply. Init runs
 * InitializeControls once, and the first Loaded event runs SubscribeToChanges once. Edits are
 * reported through Changed, which raises CanApplyChanges only after Init has run. Keywords and
 * SetHighlightedKeyword both walk the descendants returned by WpfHelper.GetChildrenRecursive: the
 * first collects their text for searching, the second recolours matches against FontBrush.
 */
using Common.WPF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Prirodor.Base.Options
{
    public class OptionsBase : UserControl, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Holds the normal text colour; the constructor sets it to black, and
        /// SetHighlightedKeyword restores non-matching controls to it.
        /// </summary>
        public static readonly DependencyProperty FontBrushProperty
            = DependencyProperty.Register("FontBrush", typeof(Brush), typeof(OptionsBase));
        /// <summary>
        /// One static brush shared by every page for controls whose text matches the search
        /// keyword.
        /// </summary>
        private static readonly Brush HighlightBrush =
            new SolidColorBrush(System.Windows.Media.Colors.Blue);
        /// <summary>
        /// Keys edited since the last Reset; Changed(OptionKey) checks Contains before adding, so
        /// each key appears at most once.
        /// </summary>
        private readonly ICollection<OptionKey> changedValuesKeys
            = new List<OptionKey>();
        private readonly IOptionsManager optionsManager;
        private bool initialized;

        /// <summary>
        /// While true, Changed(OptionKey) records nothing and raises no event; the parameterless
        /// Changed does not check this flag.
        /// </summary>
        protected bool SuspendChanged;

        /// <summary>
        /// WPF can raise Loaded more than once, for example when the control is re-added to a tree,
        /// so this flag keeps SubscribeToChanges from attaching handlers twice.
        /// </summary>
        private bool firstTimeLoaded = true;

        #endregion Fields

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Constructors

        public OptionsBase()
        {
            // Resolved once here and reused by the OptionsManager property and by Reset.
            optionsManager = Common.Locator.Instance.GetInstance<IOptionsManager>();

            VerticalAlignment = VerticalAlignment.Stretch;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            FontBrush = Brushes.Black;
            
            // Subscription is deferred to Loaded rather than done here, so subclass controls exist
            // before SubscribeToChanges runs.
            Loaded += OnLoaded;
        }

        #endregion Constructors

        #region Properties

        public AppOptionsPart Part { get; protected set; }

        /// <summary>
        /// Defaults to null; only subclasses can assign it.
        /// </summary>
        public AppOptionsPart? ParentPart { get; protected set; } = null;

        /// <summary>
        /// Must be set before Reset is called: SetSettingsToDefault enumerates it, and a null array
        /// would throw.
        /// </summary>
        public OptionKey[] SettingKeys { get; protected set; }

        public Brush FontBrush
        {
            get { return (Brush)GetValue(FontBrushProperty); }
            set { SetValue(FontBrushProperty, value); }
        }

        /// <summary>
        /// Appends the text of each TextBlock, Label, TextBox, CheckBox and GroupBox descendant,
        /// followed by a semicolon; the first matching type wins and other controls add nothing.
        /// For example, a TextBlock "Proxy" and a CheckBox "Use default" give "PROXY;USE DEFAULT;".
        /// </summary>
        public virtual string Keywords
        {
            get
            {
                StringBuilder keywords = new StringBuilder();
                foreach (var obj in WpfHelper.GetChildrenRecursive(this))
                {
                    var tb = obj as TextBlock;
                    if (tb != null)
                    {
                        keywords.AppendFormat("{0};", tb.Text);
                    }
                    else
                    {
                        var label = obj as Label;
                        if (label != null)
                        {
                            keywords.AppendFormat("{0};", label.Content);
                        }
                        else
                        {
                            var textbox = obj as TextBox;
                            if (textbox != null)
                            {
                                keywords.AppendFormat("{0};", textbox.Text);
                            }
                            else
                            {
                                var checkbox = obj as CheckBox;
                                if (checkbox != null)
                                {
                                    keywords.AppendFormat("{0};", checkbox.Content);
                                }
                                else
                                {
                                    var groupbox = obj as GroupBox;
                                    if (groupbox != null)
                                    {
                                        keywords.AppendFormat("{0};", groupbox.Header);
                                    }
                                }
                            }
                        }
                    }
                }
                // Upper-cased with the invariant culture to match SetHighlightedKeyword, which
                // upper-cases both the keyword and each control's text before comparing.
                return keywords.ToString().ToUpperInvariant();
            }
        }

        protected ICollection<OptionKey> ChangedValuesKeys
        {
            get { return changedValuesKeys; }
        }

        protected IOptionsManager OptionsManager
        {
            get { return optionsManager; }
        }

        #endregion Properties

        #region Methods

        #region Event Handlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (firstTimeLoaded)
            {
                SubscribeToChanges();
            }
            firstTimeLoaded = false;
        }

        #endregion Event Handlers

        /// <summary>
        /// Matching is a case-insensitive substring test. For example, "proxy" becomes "PROXY", and
        /// a TextBlock "Web proxy host" becomes "WEB PROXY HOST", which contains it, so it turns
        /// blue. A null or empty keyword sets every checked control back to FontBrush.
        /// </summary>
        public void SetHighlightedKeyword(string keyword)
        {
            keyword = keyword?.ToUpperInvariant();
            var highlightBrush = HighlightBrush;
            var fontBrush = FontBrush;
            bool keywordIsEmpty = string.IsNullOrEmpty(keyword);
            foreach (var obj in WpfHelper.GetChildrenRecursive(this))
            {
                // if the object and all its parents don't have the disable flag
                if (!SettingsColoring.GetDisable(obj) && !WpfHelper.GetParents(obj).Any(SettingsColoring.GetDisable))
                {
                    var tb = obj as TextBlock;
                    if (tb != null)
                    {
                        if (keywordIsEmpty)
                        {
                            tb.Foreground = fontBrush;
                            continue;
                        }
                        string content = tb.Text;
                        tb.Foreground = (content.ToUpperInvariant().Contains(keyword))
                            ? highlightBrush : fontBrush;
                        continue;
                    }
                    var label = obj as Label;
                    if (label != null)
                    {
                        if (keywordIsEmpty)
                        {
                            label.Foreground = fontBrush;
                            continue;
                        }
                        // Label content may be a string or a TextBlock; any other content skips
                        // the label, leaving its current Foreground untouched.
                        string content = label.Content as string;
                        if (content == null)
                        {
                            var ltb = label.Content as TextBlock;
                            if (ltb == null)
                            {
                                continue;
                            }
                            content = ltb.Text;
                        }
                        label.Foreground = (content.ToUpperInvariant().Contains(keyword))
                            ? highlightBrush : fontBrush;
                        continue;
                    }
                    var textbox = obj as TextBox;
                    if (textbox != null)
                    {
                        if (keywordIsEmpty)
                        {
                            textbox.Foreground = fontBrush;
                            continue;
                        }
                        string content = textbox.Text;
                        textbox.Foreground = (content.ToUpperInvariant().Contains(keyword))
                            ? highlightBrush : fontBrush;
                        continue;
                    }
                    var checkbox = obj as CheckBox;
                    if (checkbox != null)
                    {
                        if (keywordIsEmpty)
                        {
                            checkbox.Foreground = fontBrush;
                            continue;
                        }
                        string content = checkbox.Content as string;
                        if (content == null)
                        {
                            var ctb = checkbox.Content as TextBlock;
                            if (ctb == null)
                            {
                                continue;
                            }
                            content = ctb.Text;
                        }
                        checkbox.Foreground = (content.ToUpperInvariant().Contains(keyword))
                            ? highlightBrush : fontBrush;
                        continue;
                    }
                    var groupbox = obj as GroupBox;
                    if (groupbox != null)
                    {
                        if (keywordIsEmpty)
                        {
                            groupbox.Foreground = fontBrush;
                        }
                        else
                        {
                            // A null header becomes an empty string, which never contains a
                            // non-empty keyword, so such a GroupBox gets FontBrush.
                            string content = groupbox.Header?.ToString() ?? string.Empty;
                            groupbox.Foreground = (content.ToUpperInvariant().Contains(keyword))
                                ? highlightBrush : fontBrush;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No-op by default; subclasses override it to write their edits.
        /// </summary>
        public virtual void Apply()
        {
        }

        /// <summary>
        /// Since initialized is set only after InitializeControls returns, any Changed calls raised
        /// while controls are filled are ignored.
        /// </summary>
        public virtual void Init()
        {
            if (!initialized)
            {
                InitializeControls();
                initialized = true;
            }
        }

        /// <summary>
        /// Writes defaults through the options manager and forgets pending edits, but raises no
        /// CanApplyChanges event and does not itself refresh the controls.
        /// </summary>
        public void Reset()
        {
            SetSettingsToDefault();
            ChangedValuesKeys.Clear();
        }

        /// <summary>
        /// Raises CanApplyChanges without recording a key, so ChangedValuesKeys is unaffected.
        /// </summary>
        protected internal void Changed()
        {
            if (initialized)
            {
                InvokeCanApplyChanges();
            }
        }

        /// <summary>
        /// A second edit of an already recorded key raises no further event, and edits before Init
        /// or while SuspendChanged is set are dropped.
        /// </summary>
        protected void Changed(OptionKey key)
        {
            if (initialized && !ChangedValuesKeys.Contains(key) && !SuspendChanged)
            {
                ChangedValuesKeys.Add(key);
                InvokeCanApplyChanges();
            }
        }

        /// <summary>
        /// Goes through OptionsManager.SetValue for each key, so the reset values replace the
        /// stored ones rather than only the controls.
        /// </summary>
        private void SetSettingsToDefault()
        {
            foreach (var key in SettingKeys)
            {
                OptionsManager.SetValue(key, key.DefaultValue);
            }
        }

        #region Virtual Methods

        protected virtual void InitializeControls()
        { }

        protected virtual void SubscribeToChanges()
        { }

        #endregion Virtual Methods

        /// <summary>
        /// Raised by both Changed overloads and by InvokeCanApplyChanges from subclasses; a handler
        /// receives EventArgs.Empty.
        /// </summary>
        public event EventHandler CanApplyChanges;

        protected void InvokeCanApplyChanges()
        {
            CanApplyChanges?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when a subclass calls this from a
        /// setter without an argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methods
    }
}
