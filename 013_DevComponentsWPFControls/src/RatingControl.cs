using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
/// <summary>
/// Represents a control which allows the user to select a rating value. By default 5 <see cref="RatingItem"/> objects will be displayed to the user. Set the <see cref="ItemsControl.ItemsSource"/>
/// to change the items displayed to the user.
/// </summary>
public class RatingControl : ItemsControl
{
        #region Private Variables
        #endregion
        #region Events

        /// <summary>
        /// Identifies RatingChanged routed event.
        /// </summary>
        public static readonly RoutedEvent RatingChangedEvent;
        /// <summary>
        /// Occurs when the <see cref="Rating"/> value changes.
        /// </summary>
        public event RoutedEventHandler RatingChanged
        {
            add { AddHandler(RatingChangedEvent, value); }
            remove { RemoveHandler(RatingChangedEvent, value); }
        }

        #endregion
        #region Public Properties
        #endregion
        #region AverageRating

        /// <summary>
        /// Identifies AverageRating dependency property.
        /// </summary>
        public static readonly DependencyProperty AverageRatingProperty;
        /// <summary>
        /// Gets or sets the average rating. This value is usually populated from server data. A portion of a RatingItem will get filled if the average rating contains a fractional
        /// portion.
        /// </summary>
        public double AverageRating
        {
            get { return (double) GetValue(AverageRatingProperty); }
            set { SetCurrentValue(AverageRatingProperty, value); }
        }
        #endregion
        #region MaxRating

        /// <summary>
        /// Identifies MaxRating dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxRatingProperty;
        /// <summary>
        /// Gets or sets the maximum <see cref="Rating"/> value allowed.
        /// </summary>
        public int MaxRating
        {
            get { return (int) GetValue(MaxRatingProperty); }
            set { SetCurrentValue(MaxRatingProperty, value); }
        }
        #endregion
        #region Orientation

        /// <summary>
        /// Identifies Orientation dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty;
        /// <summary>
        /// Gets or sets the orientation of the items used to select the rating
        /// </summary>
        public Orientation Orientation
        {
            get { return (Orientation) GetValue(OrientationProperty); }
            set { SetCurrentValue(OrientationProperty, value); }
        }
        #endregion
        #region Rating

        /// <summary>
        /// Identifies Rating dependency property.
        /// </summary>
        public static readonly DependencyProperty RatingProperty;
        /// <summary>
        /// Gets or sets the current rating.
        /// </summary>
        public int Rating
        {
            get { return (int) GetValue(RatingProperty); }
            set { SetCurrentValue(RatingProperty, value); }
        }
        #endregion
        #region RatingItemData

        /// <summary>
        /// Identifies RatingItemData dependency property.
        /// </summary>
        public static readonly DependencyProperty RatingItemDataProperty;
        /// <summary>
        /// Gets or sets default data to use in each rating item in the rating control.
        /// </summary>
        public RatingItemData RatingItemData
        {
            get { return (RatingItemData) GetValue(RatingItemDataProperty); }
            set { SetCurrentValue(RatingItemDataProperty, value); }
        }
        #endregion
        #region Stretch

        /// <summary>
        /// Identifies Stretch dependency property.
        /// </summary>
        public static readonly DependencyProperty StretchProperty;
        /// <summary>
        /// Gets or sets a value indicating how the rating items should stretch to fill the CellSize area.
        /// </summary>
        public Stretch Stretch
        {
            get { return (Stretch) GetValue(StretchProperty); }
            set { SetCurrentValue(StretchProperty, value); }
        }
        #endregion

        #region Constructors

        static RatingControl()
        {
            // RatingChanged bubbles, so a container can handle it for every rating control inside
            // it.
            RatingChangedEvent = EventManager.RegisterRoutedEvent("RatingChanged", RoutingStrategy.Bubble,
                typeof (RoutedEventHandler), typeof (RatingControl));

            AverageRatingProperty = DependencyProperty.Register("AverageRating", typeof(double), typeof(RatingControl),
                new UIPropertyMetadata((double) 0,
                (s, e) =>
                {
                    ((RatingControl) s).HandleAverageRatingChanged((double) e.OldValue, (double) e.NewValue);
                }
                    ));

            MaxRatingProperty = DependencyProperty.Register("MaxRating", typeof (int), typeof (RatingControl),
                new UIPropertyMetadata(5));

            OrientationProperty = DependencyProperty.Register("Orientation", typeof (Orientation), typeof (RatingControl),
                new UIPropertyMetadata(Orientation.Horizontal));

            // The coerce callback clamps Rating to the range 0 to MaxRating. For example, with
            // MaxRating 5, a value of 7 becomes 5 and -1 becomes 0. MaxRating changes do not
            // coerce Rating again.
            RatingProperty = DependencyProperty.Register("Rating", typeof (int), typeof (RatingControl),
                new UIPropertyMetadata(0,
                (s, e) =>
                {
                    ((RatingControl) s).HandleRatingChanged((int) e.OldValue, (int) e.NewValue);
                },
                (s, v) =>
                {
                    int value = (int) v;
                    if(value < 0)
                        return 0;

                    int max = ((RatingControl) s).MaxRating;
                    if(value > max)
                        return max;

                    return value;
                }
                    ));

            RatingItemDataProperty = DependencyProperty.Register("RatingItemData", typeof (RatingItemData), typeof (RatingControl),
                new UIPropertyMetadata(null,
                (s, e) =>
                {
                    ((RatingControl) s).HandleRatingItemDataChanged((RatingItemData) e.OldValue, (RatingItemData) e.NewValue);
                }
                    ));

            StretchProperty = DependencyProperty.Register("Stretch", typeof (Stretch), typeof (RatingControl),
                new UIPropertyMetadata(Stretch.Uniform));

            DefaultStyleKeyProperty.OverrideMetadata(typeof (RatingControl), new FrameworkPropertyMetadata(typeof (RatingControl)));
        }

        #endregion

        #region Overrides

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The default items are added only when no items or ItemsSource are set. Their count
            // comes from MaxRating at template time.
            if(!HasItems)
                LoadDefaultRatingItems();

            // A user's rating takes priority over the average. The average is shown only when
            // Rating is 0.
            if(Rating > 0)
                GoToRatedStates();
            else if(AverageRating > 0)
                GoToAveragedRatedStates();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is RatingItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RatingItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            RatingItem ri = (RatingItem) element;
            // Items whose Value is still 0 get a Value from their 1-based position. This relies on
            // Items.IndexOf finding the item, so duplicate items get the first index.
            if(ri.Value == 0)
                ri.Value = Items.IndexOf(item) + 1;

            // RatingItemData is bound only when the item's Data has no value of its own, so values
            // set per item win.
            if (DependencyExtensions.IsUnsetValue(RatingItem.DataProperty, ri, true))
            {
                ri.Bind(RatingItem.DataProperty, this, RatingItemDataProperty, BindingMode.OneWay);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RatingItem ri = GetItemUnderMouse();
            if (ri != null)
                GoToPreviewState(ri.Value);
            else
                GoToNormalState();
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            GoToNormalState();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            RatingItem ri = GetItemUnderMouse();
            // Clicking sets Rating. The coerce callback keeps it within MaxRating even when an
            // item has a larger Value.
            if (ri != null)
                Rating = ri.Value;
        }

        #endregion
        #region Private Methods

        protected virtual void OnRatingChanged()
        {
            RoutedEventArgs e = new RoutedEventArgs(RatingChangedEvent, this);
            RaiseEvent(e);
        }

        private void HandleRatingItemDataChanged(RatingItemData oldData, RatingItemData newData)
        {
            if (newData == null)
                return;

            // This marks the data as set on a control. The style is applied only when
            // ItemContainerStyle has no value of its own, and resource lookup failure gives null.
            newData.IsSetOnRatingControl = true;

            // NOTE - When using BasedOn on the style make sure that you move the ItemContainerStyle to resources as well
            if (newData.StyleKey != null && DependencyExtensions.IsUnsetValue(ItemContainerStyleProperty, this, true))
            {
                ItemContainerStyle = TryFindResource(newData.StyleKey) as Style;
            }
        }

        private void LoadDefaultRatingItems()
        {
            for (int i = 1; i <= MaxRating; i++)
            {
                Items.Add(new RatingItem(){Value = i});
            }
        }

        private void HandleRatingChanged(int oldRating, int newRating)
        {
            // While the mouse is over the control, the preview states stay in place. The rated
            // states come back on mouse leave.
            if(!IsMouseOver)
                GoToNormalState();
            OnRatingChanged();
        }

        private void HandleAverageRatingChanged(double oldAverage, double newAverage)
        {
            // The average is shown only when there is no user rating and no preview is in
            // progress.
            if(Rating <= 0 && !IsMouseOver)
                GoToAveragedRatedStates();
        }

        private static RatingItem GetItemUnderMouse()
        {
            // Mouse.DirectlyOver can be an element outside this control, or a content element such
            // as a Run, whose logical parent leads to the item.
            return VisualTreeExtensions.GetVisualParent<RatingItem>((DependencyObject) Mouse.DirectlyOver, null, true, false);
        }

        private void HandleRatingItemSelected(object sender, System.EventArgs e)
        {
            RatingItem ri = (RatingItem)sender;
            Rating = ri.Value;
        }

        private void HandleRatingItemPreviewed(object sender, System.EventArgs e)
        {
            RatingItem ri = (RatingItem)sender;
            GoToPreviewState(ri.Value);
        }

        private void GoToNormalState()
        {
            // An AverageRating of 0 also falls back to rated states, so all items show as unrated
            // when both values are 0.
            if(Rating > 0 || AverageRating == 0)
                GoToRatedStates();
            else
                GoToAveragedRatedStates();
        }

        private void GoToAveragedRatedStates()
        {
            double average = AverageRating;
            // Items up to the rounded-up average are marked AverageRated, so the partly filled
            // item is included. For example, an average of 3.4 gives 3.4 rounded up to 4.
            int cAverage = (int) System.Math.Ceiling(average);
   
            // The loop updates the RatingItem container of each entry, skipping entries that have
            // no container yet.
            foreach (object item in Items)
            {
                RatingItem ri = item as RatingItem ?? ItemContainerGenerator.ContainerFromItem(item) as RatingItem;
                if (ri == null)
                    continue;
                if (ri.Value <= cAverage)
                {
                    ri.State = RatingItem.RatingItemState.AverageRated;
                }
                else
                {
                    ri.State = RatingItem.RatingItemState.Unrated;
                }

                // Only the item that holds the fraction gets a partial fill. For average 3.4, item
                // 4 gets 1 - (4 - 3.4) = 0.4, items 1 to 3 get 1, and item 5 gets max(0, -0.6) =
                // 0.
                if(ri.Value > average)
                    ri.AverageRatingFraction = System.Math.Max(0, 1 - (ri.Value - average));
                else
                    ri.AverageRatingFraction = 1;
            }
        }

        private void GoToRatedStates()
        {
            int rating = Rating;
            foreach (object item in Items)
            {
                RatingItem ri = item as RatingItem ?? ItemContainerGenerator.ContainerFromItem(item) as RatingItem;
                if (ri == null)
                    continue;
                if (ri.Value <= rating)
                {
                    ri.State = RatingItem.RatingItemState.Rated;
                }
                else
                {
                    ri.State = RatingItem.RatingItemState.Unrated;
                }
            }
        }

        private void GoToPreviewState(int rating)
        {
            foreach (object item in Items)
            {
                RatingItem ri = item as RatingItem ?? ItemContainerGenerator.ContainerFromItem(item) as RatingItem;
                if (ri == null)
                    continue;
                if (ri.Value <= rating)
                {
                    ri.State = RatingItem.RatingItemState.PreviewRated;
                }
                else
                {
                    ri.State = RatingItem.RatingItemState.PreviewUnrated;
                }
            }
        }

        #endregion
}
}
