/*
 * Draws tree connector lines as an adorner over an expanded AdvTreeNode: one vertical line under
 * the node's expander, and one horizontal branch to each child with a size. The constructor queues
 * Attach at Render priority. Attach adds the adorner to the node's adorner layer if one exists,
 * hooks the parent table's ScrollViewer and loads the pens. Detatch undoes the layer and scroll
 * hookup. OnRender works out each point in the node's own coordinates through TranslatePoint, and
 * trims branches at the first cell column when the node has cells.
 */
#region Using directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Threading;

#endregion

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides adorner for root line indents.
    /// </summary>
    [DesignTimeVisible(false)]
    public class RootLineAdorner : Adorner, IRootLineAdorner
    {
        #region Private variables

        private readonly AdvTreeNode _Node;
        private AdornerLayer _AdornerLayer;

        #endregion

        /// <summary>
        /// Initializes new instance of the class.
        /// </summary>
        /// <param name="adornedNode">Sets the node to which this content is associated.</param>
        public RootLineAdorner(AdvTreeNode adornedNode)
            : base(adornedNode)
        {
            // Keeps the adorner from catching mouse input meant for the tree.
            IsHitTestVisible = false;
            _Node = adornedNode;
            // Deferred because the adorner layer may not be available while the node is still
            // being constructed.
            Dispatcher.BeginInvoke(new System.Action(Attach), DispatcherPriority.Render);
        }

        /// <summary>
        /// Gets or sets the pen to draw the vertical line.
        /// </summary>
        public Pen VerticalPen { get; set; }

        /// <summary>
        /// Gets or sets the pen to draw the horizontal line.
        /// </summary>
        public Pen HorizontalPen { get; set; }

        /// <summary>
        /// Creates the pens used to render lines.
        /// </summary>
        protected virtual void CreatePens()
        {
            VerticalPen = _Node.TryFindResource(AdvTreeNode.HorizontalRootLinePenKey) as Pen ?? new Pen(Brushes.Black, 1);
            HorizontalPen = _Node.TryFindResource(AdvTreeNode.VerticalRootLinePenKey) as Pen ?? new Pen(Brushes.Black, 1);

            // Frozen pens can no longer be changed, and are cheaper to draw with on every render.
            VerticalPen.Freeze();
            HorizontalPen.Freeze();
        }

        /// <summary>
        /// Attaches this adorner to the current owner adorner layer.
        /// </summary>
        public virtual void Attach()
        {
            if (_AdornerLayer == null)
            {
                // When no adorner layer is found, the adorner stays unattached and no scroll
                // handler is added. Pens are still created, and a later Attach call can still
                // attach it.
                _AdornerLayer = AdornerLayer.GetAdornerLayer(_Node);
                if (_AdornerLayer != null)
                {
                    _AdornerLayer.Add(this);
                    _Node.ParentTable.ScrollViewer.ScrollChanged += HandleParentScrollViewerScrollChanged;
                }
            }
            
            CreatePens();
            InvalidateVisual();
        }
        
        /// <summary>
        /// Detaches this adorner from its owning layer.
        /// </summary>
        public virtual void Detatch()
        {
            // Clearing the layer reference at the end lets a later Attach add the adorner again.
            if (_AdornerLayer == null)
                return;

            _AdornerLayer.Remove(this);
            _Node.ParentTable.ScrollViewer.ScrollChanged -= HandleParentScrollViewerScrollChanged;
            _AdornerLayer = null;
        }

        /// <summary>
        /// Forces refresh of the adorner.
        /// </summary>
        public virtual void Refresh()
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Nothing is drawn for a hidden, collapsed or childless node, or before the node has
            // any height.
            if (!_Node.IsVisible || _Node.RenderSize.Height == 0 || !_Node.IsExpanded || !_Node.HasItems) return;
            // The vertical line starts centered under the expander, 2 pixels below its bottom.
            // Without an expander it starts at the node's bottom-left corner.
            var vertStart = _Node.Expander != null ? _Node.Expander.TranslatePoint(new Point(_Node.Expander.ActualWidth / 2, _Node.Expander.ActualHeight + 2), _Node) : new Point(0, _Node.ActualHeight);
            var horizStart = new Point(0, _Node.ActualHeight);
            var horizLineLimit = double.PositiveInfinity;

            if (_Node.HasCells)
            {
                FrameworkElement element = (FrameworkElement)_Node.CellsColumnsPresenter ?? _Node.ParentTable;
                // Example: a first column 200 wide, a node offset 40 pixels into the presenter and
                // a grid line width of 1 give a limit of 159. If the vertical line already lies
                // right of that limit, nothing is drawn.
                horizLineLimit = _Node.CellDefinitions[0].PixelWidth - _Node.TranslatePoint(new Point(0, 0), element).X - _Node.CellDefinitions.GridLineWidth;
                if (horizLineLimit < vertStart.X)
                    return;
            }

            AdvTreeNode lastChild = null;
            GuidelineSet gs = new GuidelineSet();
            foreach (var node in _Node.GetChildNodes(false, false))
            {
                lastChild = node;
                if (node.RenderSize.Height == 0 || !node.IsConnected)
                    continue;
                if (node.HasItems && node.Expander != null)
                    horizStart = node.Expander.TranslatePoint(new Point(0, node.Expander.ActualHeight / 2), _Node);
                else
                    horizStart = node.TranslatePoint(new Point(0, node.StackingHeight / 2), _Node);

                // A child with its own items ends its branch where it starts, at its expander's
                // left edge. A leaf extends its branch by its Indent.
                var horizEnd = new Point(node.HasItems ? horizStart.X : horizStart.X + node.Indent, horizStart.Y);
                var tempHorStart = new Point(vertStart.X, horizStart.Y);
                if (horizEnd.X > horizLineLimit)
                    horizEnd.X = horizLineLimit;

                // The guideline, offset by half the pen thickness, snaps the line to device
                // pixels. The same set keeps collecting guidelines across all children.
                gs.GuidelinesY.Add(tempHorStart.Y + HorizontalPen.Thickness / 2);
                drawingContext.PushGuidelineSet(gs);
                drawingContext.DrawLine(HorizontalPen, tempHorStart, horizEnd);
                drawingContext.Pop();
            }
            // After the loop, horizStart holds the last child's branch height, or the node's
            // bottom when there are no children. If that child lies above the node's bottom and is
            // not the last item counted by ItemContainerManager, the line is extended to the
            // node's bottom.
            if(lastChild != null && horizStart.Y < _Node.ActualHeight && _Node.ItemContainerManager.IndexFromContainer(lastChild) < _Node.ItemContainerManager.ItemCount - 1)
                horizStart = new Point(vertStart.X, _Node.ActualHeight);

            var vertEnd = new Point(vertStart.X, horizStart.Y);
            gs.GuidelinesX.Add(vertStart.X + VerticalPen.Thickness / 2);
            drawingContext.PushGuidelineSet(gs);
            drawingContext.DrawLine(VerticalPen, vertStart, vertEnd);
            drawingContext.Pop();
        }

        //Redraws the lines when the parent scroll viewer scrolls.
        private void HandleParentScrollViewerScrollChanged(object sender, RoutedEventArgs e)
        {
            // Queued at Render priority rather than invalidating inside the scroll event itself.
            Dispatcher.BeginInvoke(new System.Action(InvalidateVisual), DispatcherPriority.Render);
        }
    }
}
