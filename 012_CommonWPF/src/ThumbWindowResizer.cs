/*
 * Lets four Thumb controls resize a window by dragging its edges. Starting a drag records the
 * mouse's screen position and the window's location and size. Each drag delta measures the mouse
 * offset from that record and passes a new width or height to ResizeWindowWidth or
 * ResizeWindowHeight. The left and top thumbs also move the window's Left or Top, so the opposite
 * edge stays put. The thumbs are disabled when the window's ResizeMode does not allow resizing,
 * and their visibility follows WindowState through a converter.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using JetBrains.Annotations;
using Common.WPF.Converters;

namespace Common.WPF
{
    public sealed class ThumbWindowResizer
    {
        public const double ThumbThickness = 2;

        /// <summary>
        /// Snapshot set by HandleOnDragStarted; every later delta is measured against it rather
        /// than added up step by step.
        /// </summary>
        private Point _sizeStartPoint, _locationStartPoint;
        private Size _sizeStart;

        private readonly Window _window;
        private readonly Thumb _top, _bottom, _left, _right; // Thumb controls for resizing the window.

        /// <summary>
        ///   Initializes a new instance of the <see cref="Common.WPF.ThumbWindowResizer" /> class.
        /// </summary>
        /// <param name="window">Window to be resized via Thumbs.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThumbWindowResizer([NotNull] Window window, [NotNull] Thumb topThumb, [NotNull] Thumb bottomThumb, [NotNull] Thumb leftThumb, [NotNull] Thumb rightThumb) {
            _window = window;
            _top = topThumb;
            _bottom = bottomThumb;
            _left = leftThumb;
            _right = rightThumb;

            InitializeThumbDragging(_top);
            InitializeThumbDragging(_bottom);
            InitializeThumbDragging(_left);
            InitializeThumbDragging(_right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeThumbDragging([NotNull] Thumb e) {
            e.DragStarted += HandleOnDragStarted;
            e.DragDelta += HandleOnDragDelta;

            // Thumbs are enabled for every ResizeMode except NoResize and CanMinimize.
            e.IsEnabled = _window.ResizeMode is not (ResizeMode.NoResize or ResizeMode.CanMinimize);

            // Binds Visibility to the window's WindowState, with Maximized given as the converter
            // parameter.
            Binding visibilityBinding = new(ReflectionHelper<Window>.GetPropertyName(w => w.WindowState))
            {
                Source = _window,
                Converter = new WindowStateToVisibilityConverter(),
                ConverterParameter = WindowState.Maximized
            };

            e.SetBinding(UIElement.VisibilityProperty, visibilityBinding);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleOnDragStarted([NotNull] object _, [NotNull] DragStartedEventArgs __) {
            // The position is taken in screen coordinates because the window itself moves while
            // dragging the left or top edge, which would shift any window-relative point.
            _sizeStartPoint = _window.PointToScreen(Mouse.GetPosition(_window));
            _locationStartPoint = new Point(_window.Left, _window.Top);
            _sizeStart = new Size(_window.Width, _window.Height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleOnDragDelta([NotNull] object sender, [NotNull] DragDeltaEventArgs _) {
            Thumb tBar = (Thumb)sender;

            Point pnt = _window.PointToScreen(Mouse.GetPosition(_window));
            double dX = pnt.X - _sizeStartPoint.X, dY = pnt.Y - _sizeStartPoint.Y;

            // Example for the left thumb: starting width 400 at Left 100 and dX = -30 give width
            // 430 at Left 70, so the right edge stays at 500.
            if (tBar == _left) {
                ResizeWindowWidth(_sizeStart.Width - dX, _locationStartPoint.X + dX);
            }
            else if (tBar == _right) {
                ResizeWindowWidth(_sizeStart.Width + dX);
            }

            if (tBar == _top) {
                ResizeWindowHeight(_sizeStart.Height - dY, _locationStartPoint.Y + dY);
            }
            else if (tBar == _bottom) {
                ResizeWindowHeight(_sizeStart.Height + dY);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeWindowWidth(double width, double? left = null) {
            // The width never goes below 4 (twice ThumbThickness).
            if (width < ThumbThickness * 2) {
                width = ThumbThickness * 2;
            }

            // When the width is under MinWidth, neither Width nor Left changes, so a left-edge
            // drag cannot shift the window.
            if (width < _window.MinWidth) {
                return;
            }

            _window.Width = width;

            if (left is var notNull and not null) {
                _window.Left = notNull.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeWindowHeight(double height, double? top = null) {
            if (height < ThumbThickness * 2) {
                height = ThumbThickness * 2;
            }

            if (height < _window.MinHeight) {
                return;
            }

            _window.Height = height;

            if (top is var notNull and not null) {
                _window.Top = notNull.Value;
            }
        }
    }
}
