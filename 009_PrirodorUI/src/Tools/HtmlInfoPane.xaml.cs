/*
 * Builds a tree of HTML tags (with their events and attributes), global attributes and global
 * events from HtmlDefinitions, and lets the user jump to an entry by typing its name. Each
 * definition item keeps its HtmlDefinition in Tag and binds its Visibility to Filter through a
 * converter, so filter changes show or hide items. Search text comes from the text box (Return key
 * or auto-complete) or from OnReceiveArguments, and every route goes through Go, which runs
 * GoCommand only when CanGo allows. The context menu handlers read the definition back from the
 * clicked item's Tag.
 */
using System;
using System.Windows.Documents;
using System.Windows;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.ComponentModel;
using Prirodor.Base;
using Prirodor.Base.UI;
using Prirodor.Base.Controls;
using System.Collections.Generic;
using Prirodor.Base.Model;
using Common;
using Common.Res;
using Common.WPF;
using System.Windows.Input;
using Prirodor.Libraries.Web.Html;
using Prirodor.Libraries.Web;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;
using Prirodor.Base.App;
using Prirodor.Base.Options;
using System.Windows.Data;
using Prirodor.UI.Converters;

namespace Prirodor.UI.Tools
{
    /// <summary>
    /// Shows HTML help to support the user when writing HTML code.
    /// </summary>
    public partial class HtmlInfoPane : ContentPane, INotifyPropertyChanged
    {
        // Members

        public static readonly DependencyProperty SearchTextProperty;
        /// <summary>
        /// One filter instance serves the pane for its whole lifetime. Item bindings point at this
        /// object, so its own property changes have to be relayed as a change of Filter.
        /// </summary>
        private readonly HtmlInfoFilter _filter;
        /// <summary>
        /// Created on first access of GoCommand and reused afterwards.
        /// </summary>
        private RelayCommand _goCommand;
        private readonly IDialogHelper _dialogHelper;
        private readonly IAppHub _appHub;

        // Contructors

        static HtmlInfoPane()
        {
            // Registered without metadata, so the default is null; CanGo treats null the same as
            // empty text.
            SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(HtmlInfoPane));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlInfoPane"/> class.
        /// </summary>
        public HtmlInfoPane()
        {
            // Members
            _filter = new HtmlInfoFilter();
            // Both services are resolved once here, so they must already be registered with the
            // locator when the pane is constructed.
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            _appHub = Locator.Instance.GetInstance<IAppHub>();

            // Init
            InitializeComponent();
            Padding = new Thickness(0);
            // The Filter reference never changes, so the OneWay bindings made in CreateItem would
            // never refresh on their own. Raising a Filter change for any inner filter change
            // makes every item's converter run again.
            _filter.PropertyChanged += (a, p) => OnPropertyChanged(() => Filter);
            _supportComboBox.ItemsSource = EnumDescription<HtmlInfoFilter.BrowserFilterType>.Generate(false);
            // Runs after InitializeComponent because it needs _treeView and the XAML resources
            // looked up in CreateItem.
            GenerateTreeView();
        }

        // Properties

        public HtmlInfoFilter Filter
        {
            get { return _filter; }
        }

        public string SearchText
        {
            get { return GetValue(SearchTextProperty) as string; }
            set { SetValue(SearchTextProperty, value); }
        }

        public RelayCommand GoCommand
        {
            get
            {
                // The command is built lazily, and CanGo reads SearchText each time it is
                // evaluated.
                if (_goCommand == null)
                    _goCommand = new RelayCommand(e => DoGo(e), p => CanGo(p));
                return _goCommand;
            }
        }

        // Methods

        protected override void OnReceiveArguments(params object[] args)
        {
            // Expects at least one argument, and the first must be a string or the cast throws.
            // The search then runs at once, so the pane opens on the requested entry.
            SearchText = (string)args[0];
            Go();
        }

        /// <summary>
        /// Wraps plain text in a default-styled TextBlock, so headings and definition items share
        /// one construction path.
        /// </summary>
        private TreeViewItem CreateItem(string title, HtmlDefinition tag = null, bool bold = false)
        {
            return CreateItem(new TextBlock
            {
                Text = title,
                Style = UIHelper.GetStyle(AppStyle.Default)
            }, tag, bold);
        }

        private TreeViewItem CreateItem(TextBlock title, HtmlDefinition tag = null, bool bold = false)
        {
            var item = new TreeViewItem();
            item.HorizontalAlignment = HorizontalAlignment.Stretch;
            item.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            // Only definition items get the context menu, the Tag and the filter binding. Headings
            // passed with a null tag carry no Visibility binding and stay visible even when all
            // their children are filtered out.
            if (tag != null)
            {
                item.ContextMenu = (ContextMenu)Resources["_contextMenu"];
                item.Tag = tag;
                // The binding path is taken from the Filter property name, and this pane is the
                // source. The definition is passed as the converter parameter so the converter can
                // decide visibility for each item separately.
                var filterBinding = new Binding(ReflectionHelper.GetPropertyName(() => Filter));
                filterBinding.Source = this;
                filterBinding.Mode = BindingMode.OneWay;
                filterBinding.Converter = HtmlInfoFilterToVisibilityConverter.Instance;
                filterBinding.ConverterParameter = tag;
                item.SetBinding(TreeViewItem.VisibilityProperty, filterBinding);
            }
            item.Style = (Style)Resources["_treeViewItemStyle"];
            // Bold headings show only their text; all other items get the grid with the HTML5
            // marker and browser icons.
            item.Header = bold ? (FrameworkElement)CreateBoldItemContent(title) : CreateTreeViewItemContent(tag, title); ;
            return item;
        }

        /// <summary>
        /// Adds three expanded roots to _treeView: tags, global attributes and global events. Under
        /// each tag, the Events sub-node is created only when the tag has events, and it is added
        /// before the attributes, so it is listed first. Each call appends to the existing tree,
        /// and the constructor is the only caller.
        /// </summary>
        private void GenerateTreeView()
        {
            // Populate tags
            var bTags = CreateItem(CommonResources.HtmlInfoWindow_Text_Tags, null, true);
            bTags.IsExpanded = true;
            _treeView.Items.Add(bTags);
            foreach (var tag in HtmlDefinitions.Tags)
            {
                // Generate tag label
                var tagLabel = new TextBlock();
                tagLabel.Style = UIHelper.GetStyle(AppStyle.Default);
                tagLabel.Inlines.Add(new Run("<") { Foreground = AppColors.SourceCodeSpecialCharsBrush });
                tagLabel.Inlines.Add(new Run(tag.Name) { Foreground = AppColors.SourceCodeTagNamesBrush });
                tagLabel.Inlines.Add(new Run(">") { Foreground = AppColors.SourceCodeSpecialCharsBrush });
                var bTag = CreateItem(tagLabel, tag);
                bTags.Items.Add(bTag);

                // Add events
                if (tag.Events.Any())
                {
                    // This sub-heading has no definition, so it gets no context menu and is never
                    // hidden by the filter.
                    var bEvents = CreateItem(CommonResources.HtmlInfoWindow_Text_Events);
                    bTag.Items.Add(bEvents);
                    foreach (var i in tag.Events)
                    {
                        var eventLabel = new TextBlock();
                        eventLabel.Style = UIHelper.GetStyle(AppStyle.Default);
                        eventLabel.Inlines.Add(new Run(i.Name) { Foreground = AppColors.SourceCodeAttributeNamesBrush });
                        var bEvent = CreateItem(eventLabel, i);
                        bEvents.Items.Add(bEvent);
                    }
                }

                // Add attributes
                foreach (var i in tag.Attributes)
                {
                    var attributeLabel = new TextBlock();
                    attributeLabel.Style = UIHelper.GetStyle(AppStyle.Default);
                    attributeLabel.Inlines.Add(new Run(i.Name) { Foreground = AppColors.SourceCodeAttributeNamesBrush });
                    var bAttrib = CreateItem(attributeLabel, i);
                    bTag.Items.Add(bAttrib);
                }
            }

            // Populate global attributes
            bTags = CreateItem(CommonResources.HtmlInfoWindow_Text_GlobalAttributes, null, true);
            bTags.IsExpanded = true;
            _treeView.Items.Add(bTags);
            foreach (var i in HtmlDefinitions.GlobalAttributes)
            {
                var attributeLabel = new TextBlock();
                attributeLabel.Style = UIHelper.GetStyle(AppStyle.Default);
                attributeLabel.Inlines.Add(new Run(i.Name) { Foreground = AppColors.SourceCodeAttributeNamesBrush });
                var bAttrib = CreateItem(attributeLabel, i);
                bTags.Items.Add(bAttrib);
            }

            // Global Events
            bTags = CreateItem(CommonResources.HtmlInfoWindow_Text_GlobalEvents, null, true);
            bTags.IsExpanded = true;
            _treeView.Items.Add(bTags);
            // GroupBy keeps the types in the order they first appear and the events in their
            // original order within each group. Each group becomes an expanded category node
            // titled with the display name of its type.
            foreach (var type in HtmlDefinitions.GlobalEvents.GroupBy(i => i.Type))
            {
                var bCateg = CreateItem(EnumHelper.GetDisplayName(type.Key));
                bCateg.IsExpanded = true;
                bTags.Items.Add(bCateg);
                foreach (var i in type)
                {
                    var tag = new TextBlock();
                    tag.Style = UIHelper.GetStyle(AppStyle.Default);
                    tag.Inlines.Add(new Run(i.Name) { Foreground = AppColors.SourceCodeAttributeNamesBrush });
                    var bEvent = CreateItem(tag, i);
                    bCateg.Items.Add(bEvent);
                }
            }
        }

        /// <summary>
        /// Changes the given TextBlock in place and returns it, replacing the style and margin it
        /// already had.
        /// </summary>
        private static FrameworkElement CreateBoldItemContent(TextBlock title)
        {
            title.Style = UIHelper.GetStyle(AppStyle.Default);
            title.FontWeight = FontWeights.SemiBold;
            title.Margin = new Thickness(3);
            return title;
        }

        /// <summary>
        /// Uses two columns: a star column holds the title and HTML5 marker, and an auto column
        /// holds the browser icons. Because CreateItem stretches items horizontally, the icons line
        /// up at the right edge.
        /// </summary>
        private static FrameworkElement CreateTreeViewItemContent(HtmlDefinition tag, TextBlock title)
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });

            // Title part
            var stackPanel1 = new StackPanel();
            grid.Children.Add(stackPanel1);
            Grid.SetColumn(stackPanel1, 0);
            stackPanel1.Orientation = Orientation.Horizontal;
            title.Margin = new Thickness(1);
            title.VerticalAlignment = VerticalAlignment.Center;
            stackPanel1.Children.Add(title);

            if (tag != null)
            {
                // Html version part
                if (tag.NewInHtml5)
                {
                    // NewInHtml5 is checked first, so if both flags are set only this icon is
                    // shown.
                    var img = CreateImage(VectorIcon.Html5, CommonResources.HtmlInfoWindow_Text_NewHtml5);
                    stackPanel1.Children.Add(img);
                }
                else if (tag.NotSupportedInHtml5)
                {
                    var img = CreateImage(VectorIcon.Search, CommonResources.HtmlInfoWindow_Text_NotHtml5);
                    stackPanel1.Children.Add(img);
                }

                // Browser part
                var icons = new Dictionary<WebBrowsers, Tuple<VectorIcon, VectorIcon>>
                {
                    { WebBrowsers.InternetExplorer, new Tuple<VectorIcon, VectorIcon>(VectorIcon.IE, VectorIcon.NoIE) },
                    { WebBrowsers.Chrome, new Tuple<VectorIcon, VectorIcon>(VectorIcon.Chrome, VectorIcon.NoChrome) },
                    { WebBrowsers.Firefox, new Tuple<VectorIcon, VectorIcon>(VectorIcon.Firefox, VectorIcon.NoFirefox) },
                    { WebBrowsers.Opera, new Tuple<VectorIcon, VectorIcon>(VectorIcon.Opera, VectorIcon.NoOpera) },
                    { WebBrowsers.Safari, new Tuple<VectorIcon, VectorIcon>(VectorIcon.Safari, VectorIcon.NoSafari) }
                };
                var stackPanel2 = new StackPanel();
                grid.Children.Add(stackPanel2);
                Grid.SetColumn(stackPanel2, 1);
                stackPanel2.Orientation = Orientation.Horizontal;
                // Adds exactly one icon per browser in the dictionary: Item1 when
                // BrowserSupport.Has reports the browser, otherwise Item2. The tooltip names the
                // browser either way.
                foreach (var i in icons)
                {
                    var browserName = EnumHelper.GetDisplayName(i.Key);
                    if (tag.BrowserSupport.Has(i.Key))
                    {
                        var img = CreateImage(i.Value.Item1, TextHelper.StringFormat(CommonResources.HtmlInfoWindow_Text_SupportedIn, browserName));
                        stackPanel2.Children.Add(img);
                    }
                    else
                    {
                        var img = CreateImage(i.Value.Item2, TextHelper.StringFormat(CommonResources.HtmlInfoWindow_Text_NotSupportedIn, browserName));
                        stackPanel2.Children.Add(img);
                    }
                }
            }

            return grid;
        }

        /// <summary>
        /// Every icon is vertically centred with a 1-unit margin, matching the title's margin in
        /// the row.
        /// </summary>
        private static VectorImage CreateImage(VectorIcon icon, string toolTip)
        {
            return new VectorImage
            {
                Icon = icon,
                ToolTip = toolTip,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(1)
            };
        }

        private void OpenReferenceLink(object sender, RoutedEventArgs e)
        {
            // The sender is a MenuItem from the shared context menu, and its parent is the
            // TreeViewItem the menu opened on. Only definition items get this menu, so Tag holds
            // the HtmlDefinition that CreateItem stored there.
            var def = (HtmlDefinition)((TreeViewItem)((MenuItem)sender).GetMenuItemParent()).Tag;
            // A null or empty link shows an info dialog instead of opening anything.
            if (!string.IsNullOrEmpty(def.ReferenceLink))
            {
                NetHelper.OpenUrl(def.ReferenceLink);
            }
            else
            {
                _dialogHelper.ShowInfo(Common.Res.CommonResources.DialogText_DefinitionHasNoHelpLink, Common.Res.CommonResources.Title_GoToReferenceLink);
            }
        }

        private void CopyTag(object sender, RoutedEventArgs e)
        {
            var def = (HtmlDefinition)((TreeViewItem)((MenuItem)sender).GetMenuItemParent()).Tag;
            // The clipboard write and the notification both happen inside the
            // SuspendClipboardChange scope, which is disposed only after the notification call
            // returns.
            using (_appHub.SuspendClipboardChange())
            {
                Clipboard.SetText(def.Name);
                _appHub.ShowNotification(Common.Res.CommonResources.Notification_ValueCopiedToClipboard);
            }
        }

        private bool CanGo(object arg)
        {
            // Text that is null, empty or only whitespace disables the command.
            return !string.IsNullOrWhiteSpace(SearchText);
        }

        private void DoGo(object arg)
        {
            // Get search params
            string tagName;
            string attribName = null;
            var pos = SearchText.IndexOf(".", StringComparison.Ordinal);
            // A dot counts only with text on both sides. For "input.value", pos is 5, giving tag
            // "input" and attribute "value". ".value" (pos 0) and "input." (dot last) are treated
            // as a single name. In "a.b.c" only the first dot splits, giving attribute "b.c".
            if (pos > 0 && pos < SearchText.Length - 1)
            {
                tagName = SearchText.Substring(0, pos);
                attribName = SearchText.Substring(pos + 1, SearchText.Length - pos - 1);
            }
            else
            {
                tagName = SearchText;
            }

            // Search attrib
            HtmlDefinition def;
            // For a single name, lookups try a tag first, then an attribute, then an event, and
            // the first match wins.
            if (string.IsNullOrEmpty(attribName))
            {
                def = HtmlDefinitions.GetTag(tagName);
                if (def == null)
                {
                    def = HtmlDefinitions.GetAttribute(tagName);
                    if (def == null)
                        def = HtmlDefinitions.GetEvent(tagName);
                }
            }
            else
            {
                // With a tag and an attribute name, an attribute is tried before an event of the
                // same name on that tag.
                def = HtmlDefinitions.GetAttribute(tagName, attribName);
                if (def == null)
                    def = HtmlDefinitions.GetEvent(tagName, attribName);
            }

            // Went through list if found
            if (def != null)
            {
                // Finds the tree item whose Tag is this definition. When no item matches, control
                // falls through to the not-found dialog even though the definition exists.
                var item = (FrameworkElement)_treeView.FindByTag(def);
                if (item != null)
                {
                    item.BringIntoView();
                    // Pending dispatcher work is processed at Background priority between
                    // scrolling the item into view and focusing it.
                    WpfHelper.DoEvents(DispatcherPriority.Background);
                    item.Focus();
                    var twi = item as TreeViewItem;
                    // Expands the found item so its events and attributes are visible.
                    if (twi != null)
                        twi.IsExpanded = true;
                    // Returning here skips the not-found dialog below.
                    return;
                }
            }

            // Not found
            _dialogHelper.ShowInfo(Common.TextHelper.StringFormat(Common.Res.CommonResources.DialogText_XWasntFound, SearchText), Common.Res.CommonResources.Title_Search);
        }

        private void _searchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a search; other keys are left alone.
            if (e.Key == Key.Return)
                Go();
        }

        private void _searchTextBox_AutoCompleted(object sender, RoutedEventArgs e)
        {
            Go();
        }

        private void Go()
        {
            // Checking CanExecute first keeps null or blank text from reaching DoGo, where
            // SearchText.IndexOf would fail on null.
            if (GoCommand.CanExecute(null))
            {
                GoCommand.Execute(null);
            }
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Turns a property lambda such as () =&gt; Filter into its name, so the event carries
        /// "Filter".
        /// </summary>
        private void OnPropertyChanged<T>(Expression<Func<T>> expr)
        {
            OnPropertyChanged(ReflectionHelper.GetPropertyName(expr));
        }

        /// <summary>
        /// With CallerMemberName, a call without an argument reports the calling member's name.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
