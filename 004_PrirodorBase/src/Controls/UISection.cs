/*
 * Shows a headed WPF section whose content row can be expanded, collapsed or, when
 * CanContentScroll is on, given a pixel height that the user resizes by dragging a thumb.
 * OnApplyTemplate fetches the template parts. After that, every change to IsExpanded,
 * CanContentScroll or ScrollContentHeight goes through UpdateContentRowHeight into the content
 * row. When Content implements IDesiredHeight, its reported height is clamped into
 * ScrollContentHeight, and a flag tracks that subscription across Loaded, Unloaded and content
 * changes. Drag offsets are measured in screen coordinates against the window of the app hub
 * resolved in the constructor.
 */
using Prirodor.Base.App;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Prirodor.Base.UI;
using System.Windows.Media.Animation;
using Common;

namespace Prirodor.Base.Controls
{
    /// <summary>
    /// OnApplyTemplate casts these parts and uses them without null checks, so a template that
    /// lacks PART_HelpImage or PART_Thumb makes it throw.
    /// </summary>
    [TemplatePart(Name = "PART_ContentRowDefinition", Type = typeof(RowDefinition))]
    [TemplatePart(Name = "PART_Thumb", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_HelpImage", Type = typeof(VectorImage))]
    public class UISection : ContentControl
    {
        public static readonly DependencyProperty HeaderProperty;
        public static readonly DependencyProperty IsCheckableProperty;
        public static readonly DependencyProperty IsCheckedProperty;
        public static readonly DependencyProperty IsExpandedProperty;
        public static readonly DependencyProperty IsCheckBoxEnabledProperty;
        public static readonly DependencyProperty IndentContentProperty;
        public static readonly DependencyProperty HelpToolTipProperty;
        public static readonly DependencyProperty CanCollapseProperty;
        public static readonly DependencyProperty HasHelpToolTipProperty;
        public static readonly DependencyProperty CanContentScrollProperty;
        public static readonly DependencyProperty ScrollContentHeightProperty;
        public static readonly DependencyProperty MinScrollContentHeightProperty;
        public static readonly DependencyProperty ContentBorderThicknessProperty;
        public static readonly DependencyProperty ShowLoadingProperty;

        /// <summary>
        /// Created once in the constructor and exposed through a getter only, so callers add and
        /// remove header elements rather than replace the collection.
        /// </summary>
        private readonly ObservableCollection<UIElement> _headerItems;

        private RowDefinition _contentRowDefinition;
        private Thumb _thumb;

        /// <summary>
        /// Captured once per drag; each DragDelta works out the height from these two values
        /// instead of adding up e.VerticalChange.
        /// </summary>
        private Point _dragStartPoint;
        private double _dragStartHeight;
        private DoubleAnimation _collapseAnimation;
        /// <summary>
        /// True only while OnDesiredHeightChanged is subscribed to the current Content; it stops a
        /// second subscription when Loaded fires again or the content changes.
        /// </summary>
        private bool _isDesiredHeightAttached = false;
        private readonly IAppHub _appHub;

        public string Header { get { return GetValue(HeaderProperty) as string; } set { SetValue(HeaderProperty, value); } }
        public bool IsCheckable { get { return (bool)GetValue(IsCheckableProperty); } set { SetValue(IsCheckableProperty, value); } }
        public bool IsChecked { get { return (bool)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }
        public bool IsExpanded { get { return (bool)GetValue(IsExpandedProperty); } set { SetValue(IsExpandedProperty, value); } }
        public bool IsCheckBoxEnabled { get { return (bool)GetValue(IsCheckBoxEnabledProperty); } set { SetValue(IsCheckBoxEnabledProperty, value); } }
        public bool IndentContent { get { return (bool)GetValue(IndentContentProperty); } set { SetValue(IndentContentProperty, value); } }
        public object HelpToolTip { get { return GetValue(HelpToolTipProperty); } set { SetValue(HelpToolTipProperty, value); } }
        /// <summary>
        /// The setter is private because the value is always derived from HelpToolTip in
        /// UpdateHasHelpToolTip.
        /// </summary>
        public bool HasHelpToolTip { get { return (bool)GetValue(HasHelpToolTipProperty); } private set { SetValue(HasHelpToolTipProperty, value); } }
        public bool CanCollapse { get { return (bool)GetValue(CanCollapseProperty); } set { SetValue(CanCollapseProperty, value); } }
        public bool CanContentScroll { get { return (bool)GetValue(CanContentScrollProperty); } set { SetValue(CanContentScrollProperty, value); } }
        public double ScrollContentHeight { get { return (double)GetValue(ScrollContentHeightProperty); } set { SetValue(ScrollContentHeightProperty, value); } }
        public double MinScrollContentHeight { get { return (double)GetValue(MinScrollContentHeightProperty); } set { SetValue(MinScrollContentHeightProperty, value); } }
        public Thickness ContentBorderThickness { get { return (Thickness)GetValue(ContentBorderThicknessProperty); } set { SetValue(ContentBorderThicknessProperty, value); } }
        public ObservableCollection<UIElement> HeaderItems { get { return _headerItems; } }
        public bool ShowLoading { get { return (bool)GetValue(ShowLoadingProperty); } set { SetValue(ShowLoadingProperty, value); } }

        static UISection()
        {
            HeaderProperty = DependencyProperty.Register("Header"                       , typeof(string)    , typeof(UISection));
            IsCheckableProperty = DependencyProperty.Register("IsCheckable"                 , typeof(bool)      , typeof(UISection), new PropertyMetadata(false));
            IsCheckedProperty = DependencyProperty.Register("IsChecked"                   , typeof(bool)      , typeof(UISection), new PropertyMetadata(false));
            // Defaults to expanded; CoerceIsExpanded turns a false value back into true whenever
            // CanCollapse is false.
            IsExpandedProperty = DependencyProperty.Register("IsExpanded"                 , typeof(bool)      , typeof(UISection), new PropertyMetadata(true, OnIsExpandedChanged, CoerceIsExpanded));
            IsCheckBoxEnabledProperty = DependencyProperty.Register("IsCheckBoxEnabled"         , typeof(bool)      , typeof(UISection), new PropertyMetadata(true));
            IndentContentProperty = DependencyProperty.Register("IndentContent"              , typeof(bool)      , typeof(UISection), new PropertyMetadata(false));
            HelpToolTipProperty = DependencyProperty.Register("HelpToolTip"                 , typeof(object)    , typeof(UISection), new PropertyMetadata(OnHelpToolTipChanged));
            CanCollapseProperty = DependencyProperty.Register("CanCollapse"                 , typeof(bool)      , typeof(UISection), new PropertyMetadata(true));
            HasHelpToolTipProperty = DependencyProperty.Register("HasHelpToolTip"              , typeof(bool)      , typeof(UISection));
            CanContentScrollProperty = DependencyProperty.Register("CanContentScroll"            , typeof(bool)      , typeof(UISection), new PropertyMetadata(false, OnCanContentScrollChanged));
            // The 60-pixel default equals the MinScrollContentHeight default, so a section starts
            // at its minimum scroll height.
            ScrollContentHeightProperty = DependencyProperty.Register("ScrollContentHeight"        , typeof(double)    , typeof(UISection), new PropertyMetadata(60d, OnScrollContentHeightChanged));
            MinScrollContentHeightProperty = DependencyProperty.Register("MinScrollContentHeight"     , typeof(double)    , typeof(UISection), new PropertyMetadata(60d));
            // Left, right and bottom borders of 1 with no top border.
            ContentBorderThicknessProperty = DependencyProperty.Register("ContentBorderThickness"     , typeof(Thickness)  , typeof(UISection), new PropertyMetadata(new Thickness(1d, 0d, 1d, 1d)));
            // Only a change callback is given, so the bool default is false.
            ShowLoadingProperty = DependencyProperty.Register("ShowLoading"                , typeof(bool)      , typeof(UISection), new PropertyMetadata(OnShowLoadingChanged));

            // Makes the control take its template from the theme style keyed by UISection.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UISection), new FrameworkPropertyMetadata(typeof(UISection)));
        }
        public UISection()
        {
            _headerItems = new ObservableCollection<UIElement>();
            // Resolved once per instance; only its Window is used, to measure thumb drags.
            _appHub = Common.Locator.Instance.GetInstance<IAppHub>();

            // Set as a local value, so it takes precedence over a Margin setter in a style.
            this.Margin = new Thickness(0, 0, 0, 10);
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Controls.VectorImage helpImage = (Controls.VectorImage)GetTemplateChild("PART_HelpImage");
            // Marking the preview events handled keeps ordinary mouse handlers further along the
            // route from running for clicks on the help icon.
            helpImage.PreviewMouseDown += (sender, args) => { args.Handled = true; };
            helpImage.PreviewMouseUp += (sender, args) => { args.Handled = true; };

            _contentRowDefinition = (RowDefinition)GetTemplateChild("PART_ContentRowDefinition");
            // Property callbacks that fired before the template was applied returned early because
            // the row was null, so the current state is applied here.
            UpdateContentRowHeight();

            _thumb = (Thumb)GetTemplateChild("PART_Thumb");
            _thumb.DragStarted += OnThumbDragStarted;
            _thumb.DragDelta += OnThumbDragDelta;
            _thumb.MouseDoubleClick += OnThumbDoubleClick;
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Re-subscribes after an Unloaded detached the handler.
            AttachDesiredHeight();
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            DetachDesiredHeight();
        }
        /// <summary>
        /// Content already holds the new value here, so the handler is removed from oldContent
        /// directly rather than looked up through Content.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            // Content already holds the new value here, so the handler is removed from
            // oldContent directly rather than looked up through Content.
            IDesiredHeight oldDesiredHeightContent = oldContent as IDesiredHeight;
            if (_isDesiredHeightAttached && oldDesiredHeightContent != null)
            {
                oldDesiredHeightContent.DesiredHeightChanged -= OnDesiredHeightChanged;
            }
            _isDesiredHeightAttached = false;
            base.OnContentChanged(oldContent, newContent);
            AttachDesiredHeight();
        }

        private void OnDesiredHeightChanged(object sender, DesiredHeightEventArgs e)
        {
            ApplyDesiredHeight(e.DesiredHeight);
        }
        /// <summary>
        /// Adds 10 pixels and clamps the result to 60 through 250: a desired height of 30 gives 40,
        /// raised to 60; 100 gives 110; 300 gives 310, cut to 250. Setting ScrollContentHeight then
        /// resizes the row through its change callback.
        /// </summary>
        private void ApplyDesiredHeight(double desiredHeight)
        {
            var height = desiredHeight + 10d;
            height = height > 250 ? 250 : height;
            height = height < 60 ? 60 : height;
            ScrollContentHeight = height;
           
        }
        private void AttachDesiredHeight()
        {
            if (_isDesiredHeightAttached) { return; }

            // Only content that implements IDesiredHeight is tracked; with any other content, the
            // flag stays false and ScrollContentHeight is left alone.
            IDesiredHeight desiredHeightContent = this.Content as IDesiredHeight;
            if (desiredHeightContent != null)
            {
                desiredHeightContent.DesiredHeightChanged += OnDesiredHeightChanged;
                // Applies the current height at once, because the event only reports later
                // changes.
                ApplyDesiredHeight(desiredHeightContent.DesiredHeight);
                _isDesiredHeightAttached = true;
            }
        }
        private void DetachDesiredHeight()
        {
            if (!_isDesiredHeightAttached) { return; }

            IDesiredHeight desiredHeightContent = this.Content as IDesiredHeight;
            if (desiredHeightContent != null)
            {
                desiredHeightContent.DesiredHeightChanged -= OnDesiredHeightChanged;
                _isDesiredHeightAttached = false;
            }
        }

        private static void OnHelpToolTipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UISection)d).UpdateHasHelpToolTip();
        }
        private void UpdateHasHelpToolTip()
        {
            HasHelpToolTip = HelpToolTip != null;
        }
        /// <summary>
        /// Only a false value can be coerced: it becomes true when CanCollapse is false, and a true
        /// value always passes through.
        /// </summary>
        private static object CoerceIsExpanded(DependencyObject d, object value)
        {
            if (!(bool)value)
            {
                if (!((UISection)d).CanCollapse)
                {
                    return true;
                }
            }
            return value;
        }
        private static void OnIsExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UISection)d).UpdateContentRowHeight();
        }
        private static void OnCanContentScrollChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UISection)d).UpdateContentRowHeight();
        }
        private static void OnScrollContentHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UISection)d).UpdateContentRowHeight();
        }
        private void UpdateContentRowHeight()
        {
            if (_contentRowDefinition == null) { return; }
            // Expanded with scrolling gives a fixed pixel row of ScrollContentHeight; expanded
            // without scrolling, or collapsed, gives a one-star row.
            if (IsExpanded)
            {
                _contentRowDefinition.Height = CanContentScroll ? new GridLength(ScrollContentHeight, GridUnitType.Pixel) : new GridLength(1, GridUnitType.Star);
            }
            else
            {
                _contentRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
        }

        private void OnThumbDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            // Measured against the window in screen coordinates, not against the thumb, which
            // moves as the row grows.
            _dragStartPoint = _appHub.Window.PointToScreen(Mouse.GetPosition(_appHub.Window));
            // ActualHeight is used so the drag starts from the rendered height, even if the row
            // was star-sized before.
            _dragStartHeight = _contentRowDefinition.ActualHeight;
        }
        private void OnThumbDragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            Point currentPoint = _appHub.Window.PointToScreen(Mouse.GetPosition(_appHub.Window));
            double offset_y = currentPoint.Y - _dragStartPoint.Y;
            // Example: start height 100, mouse moved 50 up, gives newHeight 50, which is below the
            // default minimum of 60 and is ignored, so the height stays at the last accepted
            // value. There is no upper limit.
            double newHeight = _dragStartHeight + offset_y;
            if (newHeight >= MinScrollContentHeight)
            {
                ScrollContentHeight = newHeight;
            }
        }
        private void OnThumbDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Example with a minimum of 60: a row 75 high has 15 excess and snaps straight to 60;
            // a row 260 high has 200 excess and animates down over 0.2 seconds (1 ms per excess
            // pixel).
            double excessHeight = _contentRowDefinition.ActualHeight - MinScrollContentHeight;
            if (excessHeight < 20)
            {
                ScrollContentHeight = MinScrollContentHeight;
            }
            else
            {
                _collapseAnimation = new DoubleAnimation();
                _collapseAnimation.From = _contentRowDefinition.ActualHeight;
                _collapseAnimation.To = MinScrollContentHeight;
                _collapseAnimation.Duration = TimeSpan.FromSeconds(excessHeight * 0.001);
                // With FillBehavior.Stop the animated value is dropped when the animation ends,
                // and the property falls back to its base value. OnCollapseAnimationCompleted
                // therefore sets the minimum as the local value so the row stays collapsed.
                _collapseAnimation.FillBehavior = FillBehavior.Stop;
                _collapseAnimation.Completed += OnCollapseAnimationCompleted;
                // The animation only overrides ScrollContentHeight, and each animated value runs
                // through OnScrollContentHeightChanged to resize the row.
                this.BeginAnimation(UISection.ScrollContentHeightProperty, _collapseAnimation);
            }
        }
        private void OnCollapseAnimationCompleted(object sender, EventArgs e)
        {
            ScrollContentHeight = MinScrollContentHeight;
            // A new animation is built on each double-click, so its Completed handler is removed
            // once it has run.
            _collapseAnimation.Completed -= OnCollapseAnimationCompleted;
        }
        private static void OnShowLoadingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UISection)d).UpdateShowLoading();
        }
        private void UpdateShowLoading()
        {
            // Turning loading on gives the row a fixed 120 pixels; turning it off leaves the
            // current height as it is.
            if(ShowLoading) { ScrollContentHeight = 120; }
        }
    }
}
