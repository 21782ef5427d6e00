using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.TextFormatting;
using System.Windows.Automation.Peers;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// A single item within a Rating control.
    /// </summary>
    [DesignTimeVisible(false)]
    public class RatingItem : Control
    {
        #region Ctor

        static RatingItem()
        {
            // Points the default style lookup at the theme style keyed by this type. Without this
            // line, the item would use the Control style and show no template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RatingItem), new FrameworkPropertyMetadata(typeof(RatingItem)));
        }
        #endregion

        #region Public / Internal Properties and Events

            /// <summary>
            /// StyleKey resource.
            /// </summary>
        public static readonly ComponentResourceKey PathBasedStyleKey = new ComponentResourceKey(typeof(RatingItem), "PathBasedStyleKey");

        /// <summary>
        /// StyleKey resource.
        /// </summary>
        public static readonly ComponentResourceKey ImageBasedStyleKey = new ComponentResourceKey(typeof(RatingItem), "ImageBasedStyleKey");

        #region AverageRatingFraction Property Key

        /// <summary>
        /// AverageRatingFraction Property Key.
        /// </summary>
        private static readonly DependencyPropertyKey AverageRatingFractionPropertyKey = DependencyProperty.RegisterReadOnly(
            "AverageRatingFraction", typeof(Double), typeof(RatingItem), new UIPropertyMetadata(1.0));

        /// <summary>
        /// AverageRatingFraction Dependency Property.
        /// </summary>
        public static readonly DependencyProperty AverageRatingFractionProperty = AverageRatingFractionPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets AverageRatingFraction.
        /// </summary>
        public Double AverageRatingFraction
        {
            get { return (Double) GetValue(AverageRatingFractionProperty); }
            // Read-only property: only this assembly can change it, through the key. The default
            // of 1.0 is read when nothing else has set it.
            internal set { SetValue(AverageRatingFractionPropertyKey, value); }
        }
        #endregion

        #region Data Property
        /// <summary>
        /// Data Depdency Property.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data", typeof(RatingItemData), typeof(RatingItem), new UIPropertyMetadata((o,p)=>
                      ((RatingItem) o).HandleDataChanged((RatingItemData) p.OldValue,(RatingItemData) p.NewValue)));
        /// <summary>
        /// Gets or sets the data bound to the control.
        /// </summary>
        public RatingItemData Data
        {
            get { return (RatingItemData) GetValue(DataProperty); }
            // SetCurrentValue keeps any binding or style setter on Data in place, unlike SetValue,
            // which would replace it with a local value.
            set { SetCurrentValue(DataProperty, value); }
        }
        #endregion

        #region State Property

        /// <summary>
        /// Kept private so that outside code cannot set State. Readers use StateProperty.
        /// </summary>
        private static readonly DependencyPropertyKey StatePropertyKey = DependencyProperty.RegisterReadOnly(
            "State", typeof (RatingItemState), typeof (RatingItem), new UIPropertyMetadata(RatingItemState.Unrated));

        /// <summary>
        /// Identifies State dependency property key.
        /// </summary>
        public static readonly DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the state of the item.
        /// </summary>
        public RatingItemState State
        {
            get { return (RatingItemState) GetValue(StateProperty); }
            // Read-only property: State can be written only inside this assembly, through
            // StatePropertyKey. It starts as Unrated.
            internal set {SetValue(StatePropertyKey, value);}
        }

        /// <summary>
        /// Defines RatingItem state.
        /// </summary>
        public enum RatingItemState
        {
            /// <summary>
            /// Item shows unrated state.
            /// </summary>
            Unrated = 0,
            /// <summary>
            /// Item is unrated but shows preview rated state.
            /// </summary>
            PreviewUnrated=1,
            /// <summary>
            /// Item is rated.
            /// </summary>
            Rated = 2,
            /// <summary>
            /// Item shows preview rated state.
            /// </summary>
            PreviewRated=3,
            /// <summary>
            /// Shows average rating state.
            /// </summary>
            AverageRated = 4
        }
        #endregion

        #region Value Property

        /// <summary>
        /// Identifies Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof (int), typeof (RatingItem), new UIPropertyMetadata(0));

        /// <summary>
        /// Gets or sets the value of item.
        /// </summary>
        public int Value
        {
            get { return (int) GetValue(ValueProperty); }
            // SetCurrentValue keeps a binding on Value alive when the value is set from code.
            set { SetCurrentValue(ValueProperty, value); }
        }
        #endregion

        #endregion

        #region Internal Implementation

        /// <summary>
        /// Called from the Data property-changed callback, so it runs on every change of Data,
        /// whether set locally, by binding or by SetCurrentValue. The old value is not used.
        /// </summary>
        private void HandleDataChanged(RatingItemData oldData, RatingItemData newData)
        {
            // Clearing Data leaves the current Style as it is; only a non-null new value can
            // change it.
            if (newData == null)
                return;
            // The style from Data is applied only when the rating control has not set it already
            // and a StyleKey is given. If TryFindResource finds nothing, or finds a non-Style,
            // Style becomes null.
            if (!newData.IsSetOnRatingControl && newData.StyleKey != null)
            {
                // Because this assigns a local Style, it overrides any implicit or themed style
                // for this item until Data changes again.
                Style = TryFindResource(newData.StyleKey) as Style;
            }
        }

        #endregion

    }
}
