using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// This adorner can be used when you wish to provide
    /// a current view or other element at the location of the
    /// drag operation, rendering the given data at the location
    /// of the mouse cursor when dragging.
    /// </summary>
    [DesignTimeVisible(false)]
    public class TemplatedDragDropAdorner : DragDropAdorner
    {
        private ContentPresenter _ContentPresenter;

        /// <summary>
        /// Shows the data through the given template at the adorner position.
        /// </summary>
        public TemplatedDragDropAdorner(UIElement adornedElement, DataTemplate template, object data)
            : base(adornedElement)
        {
            _ContentPresenter = new ContentPresenter { Content = data, ContentTemplate = template };
            // Making the presenter a logical child lets the template resolve resources and inherit
            // properties from the adorned element's tree.
            AddLogicalChild(_ContentPresenter);
        }

        protected override UIElement VisualChild
        {
            get { return _ContentPresenter; }
        }
    }
}
