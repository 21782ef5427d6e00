/*
 * Models one entry of a navigation tree as a WPF DependencyObject whose derived values are
 * recomputed in property-changed callbacks instead of being stored on their own. Visibility,
 * IsVisible, IsTop, CanClose, HasChildren and IsActive are all written from other properties, and
 * a parent subscribes to each child's VisibilityChanged, IsSelectedChanged and IsActiveChanged
 * events, so a change climbs the tree one level at a time until some value stops changing. Search
 * filtering follows the same pattern: changes to SearchText, NodeFilter or Count set SearchHide,
 * which feeds Visibility, while a group stays visible only as long as one of its children is.
 * CreateFromTemplate turns template nodes into live copies by copying values, re-targeting the
 * Count and Visibility bindings and recursing through the children. The content pane is built
 * lazily from PaneType and dropped when the node closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using Prirodor.Base.App;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Common;
using Common.WPF;
using MoreLinq;

namespace Prirodor.Base.Model
{
    public class Node : DependencyObject, IClosed
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header),typeof(string),typeof(Node),new PropertyMetadata());
        /// <summary>
        /// Setting Parent only recomputes IsTop. Membership in the parent's Children collection is
        /// handled separately, so callers keep the two in step, as AddChildren and
        /// CreateFromTemplate do.
        /// </summary>
        public static readonly DependencyProperty ParentProperty =
            DependencyProperty.Register(nameof(Parent), typeof(Node), typeof(Node), new PropertyMetadata(OnParentChanged));
        public static readonly DependencyProperty PaneTypeProperty =
            DependencyProperty.Register(nameof(PaneType), typeof(Type), typeof(Node),new PropertyMetadata());


        /// <summary>
        /// IsGroup feeds Visibility, because a group is collapsed unless a child is visible. It
        /// also makes OnSelectionCoerce refuse selection and makes CanUndock false.
        /// </summary>
        public static readonly DependencyProperty IsGroupProperty =
            DependencyProperty.Register(nameof(IsGroup),typeof(bool),typeof(Node),new PropertyMetadata(false,OnIsGroupChanged));
        /// <summary>
        /// Defaults to true, so a new node starts with CanClose false. The callback keeps CanClose
        /// equal to the negation of this value. AddTemplateChildren switches template children to
        /// false, so their copies can be closed.
        /// </summary>
        public static readonly DependencyProperty IsPermanentProperty =
            DependencyProperty.Register(nameof(IsPermanent), typeof(bool), typeof(Node), new PropertyMetadata(true, OnIsPermanentChanged));
        /// <summary>
        /// Defaults to true. Only when it is false does CreateFromTemplate ask the navigation for
        /// an instance number and append it to the header.
        /// </summary>
        public static readonly DependencyProperty IsSingletonProperty =
            DependencyProperty.Register(nameof(IsSingleton), typeof(bool), typeof(Node), new PropertyMetadata(true));
        /// <summary>
        /// The coerce callback runs before the change callback, so a group or an undocked node
        /// never holds true here. A request to select one yields false, and no change is reported
        /// when the value was already false.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(nameof(IsSelected),typeof(bool),typeof(Node),
                new PropertyMetadata(false,OnIsSelectedChanged,OnSelectionCoerce));
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register(nameof(IsExpanded),typeof(bool),typeof(Node),new PropertyMetadata(false));
        public static readonly DependencyProperty ExpandOnClickProperty =
            DependencyProperty.Register(nameof(ExpandOnClick),typeof(bool),typeof(Node),new PropertyMetadata(false));
        public static readonly DependencyProperty PriorityProperty =
            DependencyProperty.Register(nameof(Priority),typeof(int),typeof(Node),new PropertyMetadata(0));
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register(nameof(Icon), typeof(VectorIcon?),typeof(Node));
        /// <summary>
        /// A change to Count reruns the search update, because the NotEmpty filter in FilterPass
        /// reads Count. The default is null.
        /// </summary>
        public static readonly DependencyProperty CountProperty =
            DependencyProperty.Register(nameof(Count),typeof(int?),typeof(Node),new PropertyMetadata(OnCountChanged));
        public static readonly DependencyProperty HasChildrenProperty =
            DependencyProperty.Register(nameof(HasChildren), typeof(bool), typeof(Node), new PropertyMetadata(false));
        /// <summary>
        /// Derived: OnDockedChanged writes it from SearchHide, IsDocked, IsGroup and the visibility
        /// of the children. Its change callback mirrors it into IsVisible and raises
        /// VisibilityChanged for the parent. The CLR wrapper has no setter, but Register (not
        /// RegisterReadOnly) still allows SetValue and bindings on this field.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register(nameof(Visibility),typeof(Visibility),typeof(Node),
                new PropertyMetadata(Visibility.Visible,OnVisibilityChanged));
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register(nameof(IsVisible),typeof(bool),typeof(Node),new PropertyMetadata(true));
        /// <summary>
        /// Defaults to true to match the null default of Parent. OnParentChanged keeps it equal to
        /// Parent == null.
        /// </summary>
        public static readonly DependencyProperty IsTopProperty =
            DependencyProperty.Register(nameof(IsTop), typeof(bool), typeof(Node), new PropertyMetadata(true));
        public static readonly DependencyProperty CanOpenInWindowProperty =
            DependencyProperty.Register(nameof(CanOpenInWindow), typeof(bool), typeof(Node), new PropertyMetadata(true));
        public static readonly DependencyProperty TagProperty =
            DependencyProperty.Register(nameof(Tag), typeof(object), typeof(Node));
        /// <summary>
        /// Written only by OnSearchChanged. Each change recomputes Visibility through
        /// OnDockedChanged.
        /// </summary>
        public static readonly DependencyProperty SearchHideProperty =
            DependencyProperty.Register(nameof(SearchHide),typeof(bool),typeof(Node),new PropertyMetadata(false,OnSearchHideChanged));
        /// <summary>
        /// Defaults to false, which is consistent with IsPermanent defaulting to true, because
        /// ChangeCanClose only ever writes !IsPermanent.
        /// </summary>
        public static readonly DependencyProperty CanCloseProperty=
            DependencyProperty.Register(nameof(CanClose), typeof(bool), typeof(Node), new PropertyMetadata(false));
        /// <summary>
        /// Defaults to true. An undocked node is collapsed in the tree, and OnSelectionCoerce turns
        /// any attempt to select it into activating its opened window.
        /// </summary>
        public static readonly DependencyProperty IsDockedProperty =
            DependencyProperty.Register(nameof(IsDocked),typeof(bool),typeof(Node),new PropertyMetadata(true,OnIsDockedChanged));
        public static readonly DependencyProperty IsClosedProperty =
            DependencyProperty.Register(nameof(IsClosed), typeof(bool), typeof(Node), new PropertyMetadata(false));
        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register(nameof(DataContext),typeof(object),typeof(Node));
        public static readonly DependencyProperty OnCreateActionProperty =
            DependencyProperty.Register(nameof(OnCreateAction), typeof(Action<Node>), typeof(Node));
        /// <summary>
        /// The coerce callback turns null into an empty string, so SearchText is never null and
        /// OnSearchChanged can read its Length. With no CLR setter, the value arrives only through
        /// SetValue on this field or through a binding.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register(nameof(SearchText),typeof(string),typeof(Node),new PropertyMetadata(string.Empty,OnSearchChanged,(dependencyObject,value) => value??string.Empty));
        /// <summary>
        /// Also has no CLR setter. A change runs the same search update as SearchText. With no
        /// default given, it starts at the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty NodeFilterProperty =
            DependencyProperty.Register(nameof(NodeFilter), typeof(NodeFilters), typeof(Node), new PropertyMetadata(OnSearchChanged));
        /// <summary>
        /// Written only by SetIsActive. It is true when this node or any descendant is selected,
        /// and each change raises IsActiveChanged so the parent recomputes its own value.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register(nameof(IsActive),typeof(bool),typeof(Node),new PropertyMetadata(false,OnIsActiveChanged));
        public static readonly DependencyProperty PinDisabledProperty =
            DependencyProperty.Register(nameof(PinDisabled),typeof(bool),typeof(Node),new PropertyMetadata(false));
        /// <summary>
        /// A change to Color regenerates Brush, HighlightColor and HighlightBrush in
        /// OnColorChanged, so values set directly on those three are replaced on the next Color
        /// change.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register(nameof(Color),typeof(Color),typeof(Node),new PropertyMetadata(Colors.Black,OnColorChanged));
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register(nameof(Brush),typeof(Brush),typeof(Node),new PropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty HighlightColorProperty =
            DependencyProperty.Register(nameof(HighlightColor),typeof(Color),typeof(Node),new PropertyMetadata(Colors.Gray));
        public static readonly DependencyProperty HighlightBrushProperty =
            DependencyProperty.Register(nameof(HighlightBrush),typeof(Brush),typeof(Node),new PropertyMetadata(Brushes.Gray));
        public static readonly DependencyProperty InstanceNumberProperty =
            DependencyProperty.Register(nameof(InstanceNumber),typeof(int?),typeof(Node));
        public static readonly DependencyProperty HelpUrlProperty =
            DependencyProperty.Register(nameof(HelpUrl), typeof(PermalinkUrl?), typeof(Node));
        public static readonly DependencyProperty IsInPathProperty =
            DependencyProperty.Register(nameof(IsInPath), typeof(bool), typeof(Node));
        /// <summary>
        /// The value itself carries no meaning. RaisePathUpdater flips it on every child when the
        /// children collection changes, so anything observing this property sees a change.
        /// </summary>
        public static readonly DependencyProperty PathUpdaterProperty =
            DependencyProperty.Register(nameof(PathUpdater), typeof(bool), typeof(Node));

        /// <summary>Minimum search text length to expand ancestors of matches</summary>
        private const int MinSearchLength = 3;

        /// <summary>
        /// Cache behind the Pane property. It is null until the first read, and OnClosed resets it
        /// to null so the next read builds a new pane.
        /// </summary>
        private ContentPane contentPane;
        /// <summary>
        /// The live children. Its CollectionChanged handler wires child events and refreshes
        /// HasChildren, Visibility and IsActive.
        /// </summary>
        private readonly NodeCollection children;
        /// <summary>
        /// Prototype nodes for CreateFromTemplate. Changes here are not observed, so they never
        /// affect this node's visibility or active state.
        /// </summary>
        private readonly NodeCollection templateChildren;
        /// <summary>
        /// Extra search terms that SearchTextPass checks after the header. It is filled only
        /// through SetKeywords.
        /// </summary>
        private readonly List<string> keywords;
        
        /// <summary>Gets and sets the header</summary>
        public string Header
        {
            get { return GetValue(HeaderProperty) as string; }
            set { SetValue(HeaderProperty, value); }
        }
        /// <summary>Gets the pane type</summary>
        public Type PaneType
        {
            // Returns null for a node built with the header-only constructor. Pane and CreatePane
            // need it to be set.
            get { return GetValue(PaneTypeProperty) as Type; }
            private set { SetValue(PaneTypeProperty, value); }
        }
        /// <summary>Gets and sets the Parent</summary>
        public Node Parent
        {
            get { return GetValue(ParentProperty) as Node; }
            internal set { SetValue(ParentProperty, value); }
        }
        /// <summary>Gets and sets the Icon</summary>
        public VectorIcon? Icon
        {
            get { return GetValue(IconProperty) as VectorIcon?; }
            set { SetValue(IconProperty, value); }
        }
        /// <summary>Gets and sets the number</summary>
        public int? Count
        {
            get { return GetValue(CountProperty) as int?; }
            set { SetValue(CountProperty,value); }
        }
        /// <summary>Gets and sets if is group</summary>
        public bool IsGroup
        {
            get { return (bool)GetValue(IsGroupProperty); }
            set { SetValue(IsGroupProperty,value); }
        }
        /// <summary>Gets and sets if the node is permanent</summary>
        public bool IsPermanent
        {
            get { return (bool)GetValue(IsPermanentProperty); }
            set { SetValue(IsPermanentProperty,value); }
        }
        public bool IsSingleton
        {
            get { return (bool) GetValue(IsSingletonProperty); }
            set { SetValue(IsSingletonProperty,value); }
        }
        /// <summary>Gets and sets if is selected</summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty,value); }
        }
        /// <summary>Gets and sets if is expanded</summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty,value); }
        }
        /// <summary>Gets if is closed</summary>
        public bool IsClosed
        {
            get { return (bool)GetValue(IsClosedProperty); }
            private set { SetValue(IsClosedProperty, value); }
        }
        /// <summary>Gets and sets if opens on click</summary>
        public bool ExpandOnClick
        {
            get { return (bool)GetValue(ExpandOnClickProperty); }
            set { SetValue(ExpandOnClickProperty,value); }
        }
        /// <summary>Gets and sets if can open in window</summary>
        public bool CanOpenInWindow
        {
            get { return (bool) GetValue(CanOpenInWindowProperty); }
            set { SetValue(CanOpenInWindowProperty,value); }
        }
        /// <summary>Gets and sets if is hidden from search</summary>
        private bool SearchHide
        {
            get { return (bool)GetValue(SearchHideProperty); }
            set { SetValue(SearchHideProperty,value); }
        }
        /// <summary>Gets and sets if node is docked</summary>
        public bool IsDocked
        {
            get { return (bool)GetValue(IsDockedProperty); }
            set { SetValue(IsDockedProperty,value); }
        }

        /// <summary>Gets and sets if pin is disabled</summary>
        public bool PinDisabled
        {
            get { return (bool) GetValue(PinDisabledProperty); }
            set { SetValue(PinDisabledProperty,value); }
        }
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }
        public Color HighlightColor
        {
            get { return (Color)GetValue(HighlightColorProperty); }
            set { SetValue(HighlightColorProperty, value); }
        }
        public Brush HighlightBrush
        {
            get { return (Brush)GetValue(HighlightBrushProperty); }
            set { SetValue(HighlightBrushProperty,value); }
        }
        public Action<Node> OnCreateAction
        {
            get { return GetValue(OnCreateActionProperty) as Action<Node>; }
            set { SetValue(OnCreateActionProperty,value); }
        }
        /// <summary>Gets the instance number</summary>
        public int? InstanceNumber
        {
            get { return GetValue(InstanceNumberProperty) as int?; }
            private set { SetValue(InstanceNumberProperty,value); }
        }
   
        /// <summary>Gets if node has no Parent node</summary>
        public bool IsTop
        {
            get { return (bool)GetValue(IsTopProperty); }
        }
        /// <summary>Gets if node is active</summary>
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
        }
        /// <summary>Gets if Node is in path of selected node</summary>
        public bool IsInPath
        {
            get { return (bool)GetValue(IsInPathProperty); }
        }
        public bool PathUpdater
        {
            get { return (bool) GetValue(PathUpdaterProperty); }
            set { SetValue(PathUpdaterProperty,value); }
        }
        /// <summary>Gets if has any children</summary>
        public bool HasChildren
        {
            get { return (bool) GetValue(HasChildrenProperty); }
        }
        /// <summary>Gets if is visible</summary>
        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
        }
        /// <summary>Gets and sets the priority</summary>
        public int Priority
        {
            get { return (int)GetValue(PriorityProperty); }
            set { SetValue(PriorityProperty,value); }
        }
        /// <summary>Gets and sets the tag</summary>
        public object Tag
        {
            get { return GetValue(TagProperty); }
            set { SetValue(TagProperty,value); }
        }
        /// <summary>Gets data context of the pane</summary>
        public object DataContext
        {
            get { return GetValue(DataContextProperty); }
            private set { SetValue(DataContextProperty,value); }
        }
        /// <summary>Gets and sets the help url</summary>
        public PermalinkUrl? HelpUrl
        {
            get { return GetValue(HelpUrlProperty) as PermalinkUrl?; }
            set { SetValue(HelpUrlProperty,value); }
        }

        /// <summary>Gets if can undock</summary>
        public bool CanUndock
        {
            get
            {
                // A node can be undocked only if it is closable (not permanent), is not a group
                // and currently has no children.
                return !IsPermanent && !IsGroup&&!HasChildren;
            }
        }
        /// <summary>Gets the search text</summary>
        private string SearchText
        {
            get { return GetValue(SearchTextProperty) as string; }
        }
        /// <summary>Gets if is filter any</summary>
        private bool IsFilterAny()
        {
            // Example: SearchText "   " with NodeFilter None counts as no filter at all, while an
            // empty text with any other NodeFilter value still counts as filtering.
            return !string.IsNullOrWhiteSpace(SearchText) || NodeFilter != NodeFilters.None;
        }
        /// <summary>Gets the filter</summary>
        private NodeFilters NodeFilter
        {
            get { return (NodeFilters)GetValue(NodeFilterProperty); }
        }
        /// <summary>Gets visibility</summary>
        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
        }
        /// <summary>Gets and sets can close (only used to activate close button)</summary>
        public bool CanClose
        {
            get
            {
                bool result = false;
                // GetValue on a DependencyObject must run on the thread that owns it. The value is
                // therefore read inside WpfHelper.InvokeIfRequired at Normal priority and captured
                // by the lambda.
                WpfHelper.InvokeIfRequired(this, () => result = (bool) GetValue(CanCloseProperty), DispatcherPriority.Normal);
                return result;
            }
        }

        /// <summary>Gets children</summary>
        public NodeCollection Children
        {
            get { return children; }
        }
        /// <summary>Gets template children</summary>
        public NodeCollection TemplateChildren
        {
            get { return templateChildren; }
        }
        /// <summary>Gets the pane</summary>
        public ContentPane Pane
        {
            // Creates and caches the pane on first access. If PaneType is null,
            // Activator.CreateInstance rejects the null type and throws.
            get { return contentPane ?? (contentPane = CreatePane()); }
        }

        /// <summary>Gets if has any not permanent ancestor</summary>
        public bool HasNotPermanentAncestor
        {
            get
            {
                // Walks from the parent up to the root. The node's own IsPermanent is not
                // considered.
                for (var ancestor = Parent; ancestor != null; ancestor = ancestor.Parent)
                {
                    if (!ancestor.IsPermanent)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>Gets all keywords</summary>
        public string[] Keywords
        {
            // Returns a new array on every read, so callers cannot change the stored list.
            // SearchTextPass pays for this copy on each call.
            get { return keywords.ToArray(); }
        }
        
        /// <summary>Is invoked if is selected changes</summary>
        public event EventHandler IsSelectedChanged;
        /// <summary>Invoked if is active changed</summary>
        public event EventHandler IsActiveChanged;
        /// <summary>Is invoked when closed</summary>
        public event EventHandler Closed;
        /// <summary>Is invoked when closing</summary>
        public event EventHandler<NodeClosingEventArgs> Closing;
        /// <summary>Store the visibility changed event</summary>
        public event EventHandler VisibilityChanged;

        /// <summary>Creates a Node</summary>
        private Node()
        {
            children = new NodeCollection();
            templateChildren = new NodeCollection();
            keywords = new List<string>();
            // Subscribing here, before any child can be added, means every child added later gets
            // its event handlers wired.
            children.CollectionChanged += OnChildrenCollectionChanged;
        }
        /// <summary>Creates a Node</summary>
        public Node(string header, Type paneType) : this(header)
        {
            if (paneType == null)
            {
                throw new ArgumentNullException(nameof(paneType));
            }
            // Rejects types that ReflectionHelper.Implements does not accept for ContentPane.
            // CreatePane later casts the created instance to ContentPane.
            if (!ReflectionHelper.Implements(paneType,typeof(ContentPane)))
            {
                throw new ArgumentException($"{paneType.Name} does not implement {typeof(ContentPane).Name}",nameof(paneType));
            }
            PaneType = paneType;
        }
        /// <summary>Create a node</summary>
        public Node(string header):this()
        {
            // The private constructor used by CreateFromTemplate skips this check and copies
            // Header straight from the template.
            if (string.IsNullOrWhiteSpace(header))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(header));
            }
            Header = header;
        }
        /// <summary>Create a node with copied values from source</summary>
        public Node CreateFromTemplate(object dataContext,INavigation navigation)
        {
            // Uses the private constructor, so the header and pane type checks are skipped and the
            // values come from this template.
            var node = new Node();
            //Copy properties
            node.CanOpenInWindow = CanOpenInWindow;
            // Only the listed values are copied. Icon, keywords, template children and docking
            // state stay at their defaults on the copy. The copy takes the template's Parent but
            // is not added to that parent's Children here.
            node.ExpandOnClick = ExpandOnClick;
            node.Parent = Parent;
            node.Tag = Tag;
            node.Header = Header;
            node.PaneType = PaneType;
            node.IsPermanent = IsPermanent;
            node.IsSingleton = IsSingleton;
            node.IsGroup = IsGroup;
            node.Priority = Priority;
            node.DataContext = dataContext;
            node.OnCreateAction = OnCreateAction;
            node.HelpUrl = HelpUrl;
            node.Color = Color;
            // OnCreateAction runs after the copied values are in place but before the instance
            // number, the bindings and the children are added. It therefore sees the plain header
            // and an empty Children collection.
            node.OnCreateAction?.Invoke(node);
            if (!node.IsSingleton)
            {
                // Example: a non-singleton template "Report" for which the navigation returns 2
                // becomes "Report 2". A null number leaves the header unchanged.
                node.InstanceNumber = navigation.GetInstanceNumber(node.Tag,dataContext);
                if (node.InstanceNumber != null)
                {
                    node.Header = $"{node.Header} {node.InstanceNumber}";
                }
            }
            // Only the Count and Visibility bindings are carried over. Bindings whose source is a
            // Node are pointed at the copy instead.
            CloneBindings(node,CountProperty,VisibilityProperty);
            if (Children.Count > 0)
            {
                foreach (var child in Children)
                {
                    // Each child is copied recursively with the same data context. Parent is set
                    // before Add, so the child already points at the new node when the
                    // collection's change handling runs.
                    var copyChild = child.CreateFromTemplate(dataContext,navigation);
                    copyChild.Parent = node;
                    node.Children.Add(copyChild);
                }
            }
            return node;
        }
        /// <summary>Creates a pane with the node template</summary>
        public ContentPane CreatePane()
        {
            // PaneType needs a constructor that Activator.CreateInstance can call with no
            // arguments. The pane gets a back-reference to this node, and its DataContext is
            // replaced only when the node has one.
            var pane = (ContentPane) Activator.CreateInstance(PaneType);
            pane.Node = this;
            if (DataContext != null)
            {
                pane.DataContext = DataContext;
            }
            return pane;
        }
        /// <summary>Add children and set parent property</summary>
        public void AddChildren(Action<NodeCollection> collection)
        {
            // The delegate fills the live collection directly, so CollectionChanged fires for each
            // addition before Parent is set. Parent is then assigned on every child, including
            // children added earlier.
            collection.Invoke(children);
            children.ForEach(x => x.Parent = this);
        }
        /// <summary>Add template children, set parent property and make them not permanent</summary>
        public void AddTemplateChildren(Action<NodeCollection> collection)
        {
            // Template children get Parent set but are not in Children, so GetIndex on them
            // returns -1. Setting IsPermanent to false makes the copies closable.
            collection.Invoke(templateChildren);
            templateChildren.ForEach(x => x.Parent = this);
            templateChildren.ForEach(x => x.IsPermanent = false);
        }
        /// <summary>Set keywords, remove empty, beginning/ending whitespace and duplicates, ignore case</summary>
        public void SetKeywords(params string[] keywords)
        {
            // Appends to the existing keywords. Duplicates are removed only within this call and
            // after trimming, so " Map " and "map" keep just "Map", while a keyword stored by an
            // earlier call can be added again. A null array throws inside Where.
            this.keywords.AddRange(keywords.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()).Distinct(StringComparer.OrdinalIgnoreCase));
        }
        /// <summary>Gets index, returns -1 if top level node</summary>
        public int GetIndex()
        {
            if (Parent == null)
            {
                return -1;
            }
            // IndexOf also returns -1 when the node names a Parent but is not in that parent's
            // Children, as with template children.
            return Parent.Children.IndexOf(this);
        }
        /// <summary>Gets if text pass or left is null</summary>
        public bool SearchTextPass(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                // A blank query matches every node.
                return true;
            }
            var result = false;
            // The header is tried first with a case-insensitive substring test, then with
            // ContainsFuzzy. Keywords are checked only if the header fails. Example: query "map"
            // passes header "Site Map" through the substring test.
            result |= ContainsIgnoreCase(text, Header) || ContainsFuzzy(text, Header);
            if (!result)
            {

                result |= Keywords.Any(x => ContainsIgnoreCase(text, x) || ContainsFuzzy(text, x));
            }
            return result;
        }
        /// <summary>When closing node</summary>
        public bool OnClosing()
        {
            // All handlers share one args object, so any handler may set or clear Cancel and the
            // last value written decides. With no handlers, closing is allowed.
            var eventHandler = Closing;
            if (eventHandler != null)
            {
                var args = new NodeClosingEventArgs();
                eventHandler.Invoke(this, args);
                return !args.Cancel;
            }
            return true;
        }
        /// <summary>Gets if any children is visible</summary>
        public bool IsChildrenVisible()
        {
            // Reads IsVisible of direct children only. Deeper descendants count only through their
            // parents' visibility.
            return children.Any(c => c.IsVisible);
        }
        /// <summary>Gets if has any ancestor which tags are equal</summary>
        public bool HasAncestors(params object[] tags)
        {
            if (tags.Length == 0)
            {
                throw new ArgumentEmptyException(nameof(tags));
            }
            // The node's own Tag counts as a match before any ancestor is checked. Contains uses
            // default equality, so the comparison matches Equals in HasAncestorWithTag.
            if (tags.Contains(Tag))
            {
                return true;
            }
            var has = false;
            // Every tag is checked against the full ancestor chain with no early exit. The result
            // is true if any tag appears on any ancestor.
            foreach (var ancestorTag in tags)
            {
                has |= HasAncestorWithTag(ancestorTag);
            }
            return has;
        }

        #region Override
        /// <summary>Gets node hierarchy</summary>
        public Node[] GetHierarchy()
        {
            var list = new List<Node>();
            list.Add(this);
            // The list is built leaf-first while walking up, then reversed, so index 0 is the root
            // and the last element is this node.
            for (var ancestor = Parent; ancestor != null; ancestor = ancestor.Parent)
            {
                list.Add(ancestor);
            }
            list.Reverse();
            return list.ToArray();
        }
        /// <summary>Convert Node to string</summary>
        public override string ToString()
        {
            var hierarchy = GetHierarchy();
            // Example: a leaf "Roads" under "Maps" under "Data" prints "Data | Maps | Roads". A
            // null header appears as an empty segment.
            return string.Join(@" | ", hierarchy.Select(x => x.Header));
        }
        #endregion

        #region Event Handlers

        /// <summary>Clone Bindings to copied node</summary>
        private void CloneBindings(Node copy,params DependencyProperty[] dependencyProperties)
        {
            foreach (var dependencyProperty in dependencyProperties)
            {
                // Single bindings without a path are not copied.
                var bindingExpression = BindingOperations.GetBindingExpression(this, dependencyProperty);
                if (bindingExpression?.ParentBinding?.Path != null)
                {
                    object source = null;
                    if (bindingExpression.ParentBinding.Source != null)
                    {
                        // The source is swapped for the copy only when its runtime type is exactly
                        // Node. A subclass instance or any other object is reused as is, and a
                        // null source stays null.
                        source = bindingExpression.ParentBinding.Source.GetType() == typeof(Node)
                            ? copy : bindingExpression.ParentBinding.Source;
                    }
                    var newBinding = WpfHelper.CloneBinding(bindingExpression.ParentBinding, source);
                    BindingOperations.SetBinding(copy, dependencyProperty, newBinding);
                }
                var multiBindingExpression = BindingOperations.GetMultiBindingExpression(this, dependencyProperty);
                var multiBinding = multiBindingExpression?.ParentMultiBinding;
                if (multiBinding != null)
                {
                    // The settings are copied one by one. The validation rule objects are shared
                    // between the template's multibinding and the copy rather than duplicated.
                    var newMultiBinding = new MultiBinding()
                    {
                        BindingGroupName = multiBinding.BindingGroupName,
                        Converter = multiBinding.Converter,
                        ConverterCulture = multiBinding.ConverterCulture,
                        ConverterParameter = multiBinding.ConverterParameter,
                        FallbackValue = multiBinding.FallbackValue,
                        Mode = multiBinding.Mode,
                        NotifyOnSourceUpdated = multiBinding.NotifyOnSourceUpdated,
                        NotifyOnTargetUpdated = multiBinding.NotifyOnTargetUpdated,
                        NotifyOnValidationError = multiBinding.NotifyOnValidationError,
                        StringFormat = multiBinding.StringFormat,
                        TargetNullValue = multiBinding.TargetNullValue,
                        UpdateSourceExceptionFilter = multiBinding.UpdateSourceExceptionFilter,
                        UpdateSourceTrigger = multiBinding.UpdateSourceTrigger,
                        ValidatesOnDataErrors = multiBinding.ValidatesOnDataErrors,
                        ValidatesOnExceptions = multiBinding.ValidatesOnExceptions
                    };
                    foreach (var validationRule in multiBinding.ValidationRules)
                    {
                        newMultiBinding.ValidationRules.Add(validationRule);
                    }
                    // The cast in this foreach requires every inner binding to be a Binding. Any
                    // other BindingBase in the collection throws InvalidCastException.
                    foreach (Binding binding in multiBinding.Bindings)
                    {
                        object source = null;
                        if (binding.Source!=null)
                        {
                            source = binding.Source.GetType() == typeof(Node) ? copy : binding.Source;
                        }
                        newMultiBinding.Bindings.Add(WpfHelper.CloneBinding(binding,source));
                    }
                    BindingOperations.SetBinding(copy, dependencyProperty, newMultiBinding);
                }
            }
        }
        /// <summary>Gets if any ancestor has the tag</summary>
        private bool HasAncestorWithTag(object tag)
        {
            // Checks ancestors only, from the parent upward, and stops at the first match. The
            // static Equals also handles null tags.
            for (var ancestor = Parent; ancestor != null; ancestor = ancestor.Parent)
            {
                if (Equals(ancestor.Tag, tag))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>Change the can close value</summary>
        private void ChangeCanClose()
        {
            SetValue(CanCloseProperty, !IsPermanent);
        }
        /// <summary>When closed node</summary>
        internal void OnClosed()
        {
            // Dropping the cached pane makes a reopened node build a fresh one through Pane.
            // Children are closed depth-first before this node, so when Closed fires here every
            // descendant already has IsClosed set and has raised its own Closed.
            contentPane = null;
            foreach (var child in Children)
            {
                child.OnClosed();
            }
            IsClosed = true;
            Closed?.Invoke(this,EventArgs.Empty);
        }
        /// <summary>When selected value has changed</summary>
        private void OnIsSelectedChanged()
        {
            // With ExpandOnClick, selecting a collapsed node opens it, while deselecting never
            // collapses it. Selecting also expands every ancestor. IsActive is recomputed before
            // IsSelectedChanged is raised, so the parent reads the current state.
            if (ExpandOnClick&IsSelected&&!IsExpanded)
            {
                IsExpanded = true;
            }
            if (IsSelected)
            {
                ExpandAncestors();
            }
            SetIsActive();
            IsSelectedChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>Invokes OnIsSelectedChanged.</summary>
        private static void OnIsSelectedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).OnIsSelectedChanged();
        }
        /// <summary>Coerces the is selected</summary>
        private static object OnSelectionCoerce(DependencyObject dependencyObject, object value)
        {
            var node = (Node)dependencyObject;
            var isSelected = (bool) value;
            // A group can never be selected; returning false coerces any request to unselected.
            if (node.IsGroup&isSelected)
            {
                return false;
            }
            // Selecting an undocked node activates its opened ChildWindow instead. The node
            // itself stays unselected.
            if (!node.IsDocked)
            {
                Locator.Instance.GetInstance<IAppHub>().ActivateOpened(typeof(Dialogs.ChildWindow), node);
                return false;
            }
            return value;
        }
        /// <summary>Gets if any descendant is selected</summary>
        private bool HasSelectedDescendant()
        {
            foreach (var child in Children)
            {
                // Recurses depth-first through the whole subtree and stops at the first selected
                // node found.
                if (child.IsSelected || child.HasSelectedDescendant())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>When a child is selected has changed</summary>
        private void OnChildIsSelectedChanged(object sender, EventArgs e)
        {
            SetIsActive();
        }
        /// <summary>Set if the node is active</summary>
        private void SetIsActive()
        {
            // A dependency property reports only real changes, so upward propagation through
            // IsActiveChanged stops at the first ancestor whose value stays the same. Example:
            // selecting leaf C under A > B makes C active, then B through
            // OnChildIsSelectedChanged, then A through OnChildIsActiveChanged.
            SetValue(IsActiveProperty, IsSelected || HasSelectedDescendant() || IsChildActive());
        }
        /// <summary> Sets the update path property</summary>
        internal void UpdateIsInPath()
        {
            // Parent must be set, since the siblings are read from it. The sibling check includes
            // this node, so the result is true when this node or any node beside it is active.
            SetValue(IsInPathProperty,IsActive||Parent.Children.ToArray().Any(child => child.IsActive));
        }
        /// <summary>Invoke on active property has changed</summary>
        private void OnIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this,EventArgs.Empty);
        }
        /// <summary>Is invoked when property changes</summary>
        private static void OnIsActiveChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).OnIsActiveChanged();
        }
        /// <summary>Gets if child is active</summary>
        private bool IsChildActive()
        {
            foreach (var child in Children)
            {
                // Like HasSelectedDescendant, this walks the whole subtree. Both checks are
                // combined in SetIsActive.
                if (child.IsActive || child.IsChildActive())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>Is invoked when a child is active has changed</summary>
        private void OnChildIsActiveChanged(object sender, EventArgs e)
        {
            SetIsActive();
        }
        /// <summary>Is invoked when property changes</summary>
        private static void OnColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).OnColorChanged();
        }
        /// <summary>Handles changes in color</summary>
        private void OnColorChanged()
        {
            // Each change allocates new brushes. HighlightColor comes from
            // ColorsHelper.ChangeAlpha applied with 10. Setting HighlightColor directly later does
            // not update HighlightBrush, because HighlightColor has no callback.
            Brush = new SolidColorBrush(Color);
            HighlightColor = ColorsHelper.ChangeAlpha(Color, 10);
            HighlightBrush = new SolidColorBrush(HighlightColor);
        }
        /// <summary>Expands ancestors</summary>
        private void ExpandAncestors()
        {
            for (var parent=Parent;parent!=null;parent = parent.Parent)
            {
                // Expands every ancestor up to the root, so a selected or matching node is
                // reachable in the tree.
                parent.IsExpanded = true;
            }
        }
        /// <summary>Invoke on is parent property has changed</summary>
        private static void OnParentChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).OnParentChanged();
        }
        /// <summary>When is parent has changed</summary>
        private void OnParentChanged()
        {
            SetValue(IsTopProperty, (Parent==null));
        }
        /// <summary>When is group has changed</summary>
        private static void OnIsGroupChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var node = (Node) dependencyObject;
            // A group's visibility depends on its children, so Visibility is recomputed. CanClose
            // is also refreshed, although it depends only on IsPermanent.
            node.OnDockedChanged();
            node.ChangeCanClose();
        }
        /// <summary>When is permanent has changed</summary>
        private static void OnIsPermanentChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).ChangeCanClose();
        }
        /// <summary>When search hide has changed</summary>
        private static void OnSearchHideChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).OnDockedChanged();
        }
        /// <summary>When count has changed</summary>
        private static void OnCountChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).OnCountChanged();
        }
        /// <summary>When count has changed</summary>
        private void OnCountChanged()
        {
            OnSearchChanged();
        }
        /// <summary>When is docked has changed</summary>
        private static void OnIsDockedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).OnDockedChanged();
        }
        /// <summary>When docked has changed</summary>
        private void OnDockedChanged()
        {
            // Example: a docked group not hidden by search, whose children are all collapsed, is
            // collapsed. As soon as one child becomes visible, its VisibilityChanged makes the
            // parent rerun this and show itself.
            SetValue(VisibilityProperty,(!SearchHide&&IsDocked &&(!IsGroup||IsChildrenVisible())) ? Visibility.Visible : Visibility.Collapsed);
        }
        /// <summary>When visibility changed</summary>
        private void OnVisibilityChanged()
        {
            // IsVisible is updated before the event, so a parent handling VisibilityChanged reads
            // the new value in IsChildrenVisible.
            SetValue(IsVisibleProperty,Visibility==Visibility.Visible);
            VisibilityChanged?.Invoke(this,EventArgs.Empty);
        }
        /// <summary>When visibility changed</summary>
        private static void OnVisibilityChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((Node)dependencyObject).OnVisibilityChanged();
        }
        /// <summary>When child visibility changed</summary>
        private void OnVisibilityChanged(object sender, EventArgs e)
        {
            // The search update runs first, because while filtering a parent with a visible child
            // clears SearchHide. The visibility recompute follows for the group rule, which the
            // SearchHide callback alone would not trigger when SearchHide is unchanged.
            OnSearchChanged();
            OnDockedChanged();
        }
        /// <summary>Refreshes the collection when children/closed changed</summary>
        private void OnChildrenCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems!=null)
            {
                // Added children drive this node through these three handlers. Removed children
                // have them detached below, so they no longer affect it.
                foreach (Node child in e.NewItems)
                {
                    child.VisibilityChanged += OnVisibilityChanged;
                    child.IsSelectedChanged += OnChildIsSelectedChanged;
                    child.IsActiveChanged += OnChildIsActiveChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Node child in e.OldItems)
                {
                    child.VisibilityChanged -= OnVisibilityChanged;
                    child.IsSelectedChanged -= OnChildIsSelectedChanged;
                    child.IsActiveChanged -= OnChildIsActiveChanged;
                }
            }
            // After wiring, the derived state is refreshed in order: HasChildren, then Visibility
            // (which reads the children), then IsActive, then the path toggle on the children.
            SetValue(HasChildrenProperty, children != null && children.Count > 0);
            OnDockedChanged();
            SetIsActive();
            RaisePathUpdater();
        }
        /// <summary>Updates the path update property</summary>
        private void RaisePathUpdater()
        {
            // Iterates a snapshot, so the collection is not enumerated while properties are being
            // changed.
            foreach (var node in Children.ToArray())
            {
                node.PathUpdater = !node.PathUpdater;
            }
        }
        /// <summary>Is invoked when search property has changed</summary>
        private static void OnSearchChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var node = (Node)dependencyObject;
            node.OnSearchChanged();
        }
        /// <summary>Updates search</summary>
        private void OnSearchChanged()
        {
            // Without any filter, nothing is hidden by search.
            if (!IsFilterAny())
            {
                SearchHide = false;
                return;
            }
            // A parent stays shown while any child is visible, whatever its own match. Childless
            // nodes and nodes whose children are all hidden fall through to their own test.
            if (HasChildren && IsChildrenVisible())
            {
                SearchHide = false;
                return;
            }
            // Example: with NodeFilter NotEmpty and empty text, SearchTextPass returns true, so
            // only FilterPass decides.
            SearchHide = !FilterPass() || !SearchTextPass(SearchText);
            // Only a matching node expands its ancestors, and only once the query reaches
            // MinSearchLength. "ro" shows matches without expanding, while "roa" expands down to
            // them.
            if (!SearchHide&&SearchText.Length>=MinSearchLength)
            {
                ExpandAncestors();
            }
        }
        /// <summary>Gets if node pass filter</summary>
        private bool FilterPass()
        {
            var filterPass = true;
            var expression = BindingOperations.GetBindingExpression(this, CountProperty);
            // The filter applies only when Count is bound to a path; an unbound Count passes any
            // filter. With NotEmpty, a bound Count of 0 or null fails and 5 passes.
            if (expression?.ParentBinding?.Path != null)
            {
                if (NodeFilter.HasFlag(NodeFilters.NotEmpty))
                {
                    var countValue = Count;
                    filterPass = countValue > 0 && countValue != null;
                }
            }
            return filterPass;
        }
        /// <summary>Ignore check case and look for common substring</summary>
        private static bool ContainsFuzzy(string query,string text)
        {
            if (query==null|| text == null)
            {
                return false;
            }
            // The whole query is compared, in lower case, against each word and against the full
            // text. It is not a substring test.
            var substrings = GetSubstrings(text);
            foreach (var substring in substrings)
            {
                // The allowed edit distance is below the word length and shrinks as the word grows
                // past ten letters: a 4-letter word accepts a distance under 4, a 10-letter word
                // under 10, and a 50-letter word under 2.
                // Above 100 letters the limit is below 1, so only an exact match passes.
                var compareTo = Math.Min(100d / substring.Length, substring.Length);
                // Example: query "raod" against the word "Road" gives a limit of min(25, 4) = 4
                // and a distance of 2, so it passes. Short words are lenient: query "x" against
                // "xyz" gives a distance of 2, which is below 3.
                if (Levenshtein.UnsafeVectorLevenshtein(query.ToLowerInvariant(), substring.ToLowerInvariant()) < compareTo)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>Gets if text contains query ignoring case, false if either is null</summary>
        private static bool ContainsIgnoreCase(string query, string text)
        {
            if (query == null || text == null)
            {
                return false;
            }
            return text.ContainsIgnoreCase(query);
        }

        /// <summary> Get substrings</summary>
        private static string[] GetSubstrings(string header)
        {
            // Splits on spaces only. "Node Tree" gives "Node", "Tree" and "Node Tree". A single
            // word gives just itself, so the full text is not compared twice.
            var substrings = header.Split(new[] {" "},StringSplitOptions.RemoveEmptyEntries);
            if (substrings.Length > 1)
            {
                substrings = substrings.Concat(new[] {header}).ToArray();
            }
            return substrings;
        }

        #endregion
    }
}
