using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Draws an L-shaped line from the bottom centre of a row's details expander down and across to
    /// the middle of the left edge of the details section.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class RowDetailsRootLineAdorner : Adorner,
        IRootLineAdorner
    {
        private readonly AdvGridRow _Row;
        private AdornerLayer _AdornerLayer;
        private FrameworkElement _RowDetailsExpander;

        public RowDetailsRootLineAdorner(AdvGridRow adornedRow)
            : base(adornedRow)
        {
            IsHitTestVisible = false;
            _Row = adornedRow;

            // Changes to the properties that will affect the grid layout won't be available yet,
            // so wait until the things we will invalidate are finalized before doing the
            // layout chain reaction
            Dispatcher.BeginInvoke((Action) Attach, DispatcherPriority.Input);
        }

        public Pen Pen { get; set; }

        /// <summary>
        /// Returns null when the row has no expander cell, in which case nothing is drawn.
        /// </summary>
        protected virtual FrameworkElement GetDetailsExpander()
        {
            foreach (AdvCellControl cell in _Row.Cells)
            {
                if (cell.CellDefinition.Id == "RowDetailsExpanderButtonColumn")
                {
                    return cell;
                }
            }
            return null;
        }

        protected virtual void CreatePen()
        {
            // Falls back to a 1-pixel black pen when no resource is found; the pen is frozen so it
            // cannot be changed afterwards.
            Pen = _Row.TryFindResource(AdvGridRow.DetailsRootLinePenKey) as Pen;
            if (Pen == null)
            {
                Pen = new Pen(Brushes.Black, 1);
            }

            if (Pen.CanFreeze)
            {
                Pen.Freeze();
            }
        }

        /// <summary>
        /// Safe to call repeatedly: the layer add and the scroll subscription happen only once
        /// until Detatch clears the layer.
        /// </summary>
        public virtual void Attach()
        {
            if (_AdornerLayer == null)
            {
                _AdornerLayer = AdornerLayer.GetAdornerLayer(_Row);
                // If the row is not yet under an adorner layer, nothing is added, and a later
                // Attach retries.
                if (_AdornerLayer != null)
                {
                    _AdornerLayer.Add(this);
                    _Row.ParentTable.ScrollViewer.ScrollChanged += HandleParentScrollViewerScrollChanged;
                }
            }

            // Ensure re-creation of the pen, because with the Style system, a DynamicResource
            // cannot be set directly so the Style system will do this on our behalf, and
            // then if we go detatch-attach-detatch-attach it will re-apply the Style once
            // per instance, and so will only get updated on every other Attach()
            CreatePen();

            _RowDetailsExpander = GetDetailsExpander();

            InvalidateVisual();
        }

        /// <summary>
        /// Unsubscribes from the same scroll viewer used in Attach; it assumes the row still has
        /// its ParentTable.
        /// </summary>
        public virtual void Detatch()
        {
            if (_AdornerLayer != null)
            {
                _AdornerLayer.Remove(this);
                _Row.ParentTable.ScrollViewer.ScrollChanged -= HandleParentScrollViewerScrollChanged;
                _AdornerLayer = null;
            }
        }

        public virtual void Refresh()
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Skips drawing while the row is hidden or before Attach has found the expander.
            if (!_Row.IsVisible || _RowDetailsExpander == null || _Row.DetailsPresenter == null)
            {
                return;
            }

            FrameworkElement detailsSection = _Row.DetailsPresenter.GetFirstDescendent<FrameworkElement>();
            if (detailsSection == null)
            {
                return;
            }

            Point plusOrMinusBottom = _RowDetailsExpander.TranslatePoint(new Point(_RowDetailsExpander.ActualWidth / 2,
                _RowDetailsExpander.ActualHeight), _Row);
            Point detailsSectionInitialY = detailsSection.TranslatePoint(new Point(0,
                detailsSection.ActualHeight / 2), _Row);

            // The line needs at least 3 pixels of horizontal room between the expander centre and
            // the details section.
            if (detailsSectionInitialY.X - plusOrMinusBottom.X < 3)
            {
                // We are too close to the details section for the line to be useful
                return;
            }

            Point corner = new Point(plusOrMinusBottom.X, detailsSectionInitialY.Y);
            GuidelineSet helper = new GuidelineSet();

            // Guidelines offset by half the pen thickness snap the line to device pixels; e.g. a
            // 1-pixel pen at X=10 gets a guideline at 10.5 so it stays sharp.
            helper.GuidelinesX.Add((plusOrMinusBottom.X) + (Pen.Thickness / 2));
            drawingContext.PushGuidelineSet(helper);
            drawingContext.DrawLine(Pen, plusOrMinusBottom, corner);
            drawingContext.Pop();

            // The X guideline remains in the set, so the horizontal segment is snapped on both
            // axes.
            helper.GuidelinesY.Add((corner.Y) + (Pen.Thickness / 2));
            drawingContext.PushGuidelineSet(helper);
            drawingContext.DrawLine(Pen, corner, detailsSectionInitialY);
            drawingContext.Pop();
        }

        private void HandleParentScrollViewerScrollChanged(object sender, RoutedEventArgs e)
        {
            // Needed because otherwise the line can get stuck if it is a bit off. e.g., I modified
            // the _Row.VerticalOffset but didn't scroll anything, then scroll, it will be off then
            Dispatcher.BeginInvoke((Action) InvalidateVisual, DispatcherPriority.Render);
        }
    }
}
