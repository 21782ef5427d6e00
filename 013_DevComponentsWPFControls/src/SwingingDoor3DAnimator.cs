/*
 * Builds the two storyboards of a door-like 3D transition. The leaving page turns from 0 degrees
 * to RotationAngle about a hinge at one edge, and the entering page turns from RotationAngle back
 * to 0. Each override passes the viewport to a private builder. The builder gets a
 * RotateTransform3D through the inherited GetTransform and picks the axis and hinge coordinate
 * from the inherited Side. It returns a one-animation Storyboard that reaches the angle through
 * the shared transform name. OneWay affects only the leaving storyboard, and the inherited
 * Duration sets the length of both.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Performs a swinging door transition where new item rotates in and old item is rotated away.
    /// </summary>
    public class SwingingDoor3DAnimator : TransitionAnimation3DProvider
    {
        /// <summary>
        /// Gets or sets the angle of rotation performed by each item during transition.
        /// </summary>
        [DefaultValue(120)]
        public double RotationAngle
        {
            get { return (double)GetValue(RotationAngleProperty); }
            set { SetValue(RotationAngleProperty, value); }
        }
        /// <summary>
        /// The same string is the name passed to GetTransform and the storyboard target name, so
        /// both uses must keep this value.
        /// </summary>
        private const string _RotateTransform3DName = "RotateTransform3D";

        /// <summary>
        /// Identifies the <see cref="RotationAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RotationAngleProperty =
            DependencyProperty.Register("RotationAngle",
            typeof(double),
            typeof(SwingingDoor3DAnimator),
            new PropertyMetadata(120d));
        // Gets the animation for the entering view item.
        /// <summary>
        /// Invoked to get the rotation animation.
        /// </summary>
        /// <returns>Animation to start.</returns>
        protected override Storyboard GetEnteringViewStoryboard(Rectangle2D3D viewport,
            TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            return CreateEnteringViewStoryboard(viewport);
        }

        /// <summary>
        /// Gets the leaving view storyboard animation.
        /// </summary>
        /// <returns>The leaving view storyboard</returns>
        protected override Storyboard GetLeavingViewStoryboard(Rectangle2D3D viewport,
            TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            return CreateLeavingViewStoryboard(viewport);
        }

        /// <summary>
        /// creates the leaving view storyboard
        /// </summary>
        /// <returns>Leaving view animation</returns>
        private Storyboard CreateLeavingViewStoryboard(Rectangle2D3D viewport)
        {
            Viewport2DVisual3D descendant = viewport.Viewport2D;
            RotateTransform3D transform = GetTransform<RotateTransform3D>(viewport, descendant, _RotateTransform3DName);
            // An existing AxisAngleRotation3D is reused and only its axis is reset. Any other
            // rotation type is replaced, because the animation path below needs an
            // AxisAngleRotation3D.
            AxisAngleRotation3D rotation3d = transform.Rotation as AxisAngleRotation3D;
            if (rotation3d == null)
                transform.Rotation = rotation3d = new AxisAngleRotation3D();
            // Left or Right turns about the vertical Y axis; Top or Bottom turns about the
            // horizontal X axis.
            rotation3d.Axis = (Side == Dock.Left || Side == Dock.Right) ?
                new Vector3D(0, 1, 0) : new Vector3D(1, 0, 0);
            // OneWay flips the sign of the hinge coordinate for every side. Example: with Bounds.X
            // of -2 and Side Left, CenterX is -2 normally and 2 when OneWay. Only one of CenterX
            // or CenterY is set, so the other keeps its previous value.
            if (Side == Dock.Left)
            {
                transform.CenterX = !OneWay ? descendant.Geometry.Bounds.X : -descendant.Geometry.Bounds.X;
            }
            else if (Side == Dock.Top)
            {
                transform.CenterY = !OneWay ? -descendant.Geometry.Bounds.Y : descendant.Geometry.Bounds.Y;
            }
            else if (Side == Dock.Right)
            {
                transform.CenterX = !OneWay ? -descendant.Geometry.Bounds.X : descendant.Geometry.Bounds.X;
            }
            else if (Side == Dock.Bottom)
            {
                transform.CenterY = !OneWay ? descendant.Geometry.Bounds.Y : -descendant.Geometry.Bounds.Y;
            }

            DoubleAnimation animation = new DoubleAnimation
            {
                From = 0,
                Duration = Duration,
            };
            // With OneWay, Left and Top end negative and Right and Bottom end positive; without it
            // the signs swap. Example: RotationAngle 120, Side Right, not OneWay animates from 0
            // to -120.
            if (OneWay)
                animation.To = (Side == Dock.Left || Side == Dock.Top) ? -RotationAngle : RotationAngle;
            else
                animation.To = (Side == Dock.Left || Side == Dock.Top) ? RotationAngle : -RotationAngle;

            Storyboard.SetTargetName(animation, _RotateTransform3DName);
            // The path goes through RotateTransform3D.Rotation to AxisAngleRotation3D.Angle, so
            // the animation changes the angle of the rotation object prepared above.
            Storyboard.SetTargetProperty(animation, new PropertyPath(
                "(0).(1)",
                RotateTransform3D.RotationProperty,
                AxisAngleRotation3D.AngleProperty));

            return new Storyboard
            {
                Children = { animation }
            };
        }

        /// <summary>
        /// Creates entering view storyboard
        /// </summary>
        /// <returns>entering view story board</returns>
        private Storyboard CreateEnteringViewStoryboard(Rectangle2D3D viewport)
        {
            Viewport2DVisual3D descendant = viewport.Viewport2D;
            RotateTransform3D transform = GetTransform<RotateTransform3D>(viewport, descendant, _RotateTransform3DName);
            AxisAngleRotation3D rotation3d = transform.Rotation as AxisAngleRotation3D;
            if (rotation3d == null)
                transform.Rotation = rotation3d = new AxisAngleRotation3D();
            rotation3d.Axis = (Side == Dock.Left || Side == Dock.Right) ?
                new Vector3D(0, 1, 0) : new Vector3D(1, 0, 0);
            // The hinge always uses the non-OneWay coordinate, so an entering page swings in from
            // the same edge whatever OneWay is.
            if (Side == Dock.Left)
            {
                transform.CenterX = descendant.Geometry.Bounds.X;
            }
            else if (Side == Dock.Top)
            {
                transform.CenterY = -descendant.Geometry.Bounds.Y;
            }
            else if (Side == Dock.Right)
            {
                transform.CenterX = -descendant.Geometry.Bounds.X;
            }
            else if (Side == Dock.Bottom)
            {
                transform.CenterY = descendant.Geometry.Bounds.Y;
            }

            // The page starts at RotationAngle for Left and Top and at its negative otherwise,
            // then ends flat at 0. Example: 120 with Side Bottom runs from -120 to 0.
            DoubleAnimation animation = new DoubleAnimation
            {
                To = 0,
                From = (Side == Dock.Left || Side == Dock.Top) ? RotationAngle : -RotationAngle,
                Duration = Duration,
            };
            
            Storyboard.SetTargetName(animation, _RotateTransform3DName);
            Storyboard.SetTargetProperty(animation, new PropertyPath(
                "(0).(1)",
                RotateTransform3D.RotationProperty,
                AxisAngleRotation3D.AngleProperty));

            return new Storyboard
            {
                Children = { animation }
            };
        }
    }
}
