namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Base class for the data that configures how the items of a RatingControl are drawn.
    /// </summary>
    public abstract class RatingItemData
    {
        /// <summary>
        /// Gets or sets the resource key of the style given to the rating items that use this data.
        /// </summary>
        public object StyleKey { get; set; }

        /// <summary>
        /// Gets or sets whether the data has been set on a RatingControl, which then styles its
        /// items through ItemContainerStyle instead of each item styling itself.
        /// </summary>
        internal bool IsSetOnRatingControl { get; set; }
    }
}
