/*
 * Lets the user resize a Popup by dragging two Thumbs: the right one changes its Width and the
 * bottom one its Height. On drag start it saves the mouse's screen position and the popup's size.
 * Each delta recomputes the size from those saved values plus the total mouse movement, not from
 * the previous step. A null thumb is simply not hooked.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Common.WPF
{
    public sealed class ThumbPopupResizer
    {
        readonly Popup _popup;
        readonly Thumb _bottomThumb;
        readonly Thumb _rightThumb;
        Point _mouseDownLocation;
        Size _controlOriginalSize;

        public ThumbPopupResizer(Popup popup, Thumb bottomThumb, Thumb rightThumb)
        {
            _popup = popup;
            _bottomThumb = bottomThumb;
            _rightThumb = rightThumb;

            Hook_Events(_bottomThumb);
            Hook_Events(_rightThumb);
        }

        void Hook_Events(Thumb thumb)
        {
            if (thumb == null) return;

            thumb.DragStarted += (s, e) => OnDragStarted();
            thumb.DragDelta += (s, e) => OnDragDelta((Thumb)s);
        }

        void OnDragStarted()
        {
            _mouseDownLocation = _popup.PointToScreen(Mouse.GetPosition(_popup));
            // Width starts from at least MinWidth; Height is used as is.
            _controlOriginalSize = new Size(System.Math.Max(_popup.Width, _popup.MinWidth), _popup.Height);
        }

        void OnDragDelta(Thumb sender)
        {
            // Both points are in screen coordinates, so the offset is the total movement since
            // drag start; e.g. starting width 200 and the mouse 30 to the right gives 230.
            var screenLocation = _popup.PointToScreen(Mouse.GetPosition(_popup));
            var deltaHorz = screenLocation.X - _mouseDownLocation.X;
            var deltaVert = screenLocation.Y - _mouseDownLocation.Y;

            if (sender == _rightThumb)
                Resize_ControlWidth(_controlOriginalSize.Width + deltaHorz);

            if (sender == _bottomThumb)
                Resize_ControlHeight(_controlOriginalSize.Height + deltaVert);
        }

        void Resize_ControlWidth(double newValue)
        {
            // Values under 4 become 4, then anything below the minimum is ignored and the previous
            // size stays; e.g. MinWidth 50 and a request of 30 leaves Width unchanged.
            if (newValue < 4)
                newValue = 4;
            if (newValue < _popup.MinWidth)
                return;
            _popup.Width = newValue;
        }

        void Resize_ControlHeight(double newValue)
        {
            if (newValue < 4)
                newValue = 4;
            if (newValue < _popup.MinHeight)
                return;
            _popup.Height = newValue;
        }
    }
}
