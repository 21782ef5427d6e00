/*
 * Extends the swinging door transition so the page also slides along the side's axis while the
 * viewport camera moves along Z. Each storyboard override calls a private builder. The builder
 * sets a fresh AxisAngleRotation3D on the RotateTransform3D from GetTransform and scales the hinge
 * coordinate by RotationCenter. It then adds three animations: the rotation angle, a
 * TranslateTransform3D offset scaled by TranslationFactor, and the camera position. The leaving
 * storyboard runs from rest to the displaced state and reverts when it finishes. The entering
 * storyboard runs from the displaced state back to rest.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Performs a page swinging door transition fading effect.
    /// </summary>
    public class SwingingDoorFading3DAnimator : SwingingDoor3DAnimator
    {
        /// <summary>
        /// This has the same value as the base class's private constant. It names the transform
        /// requested from GetTransform and also the target of the rotation animation.
        /// </summary>
        private const string _RotateTransform3DName = "RotateTransform3D";
        /// <summary>
        /// Names the TranslateTransform3D both when it is fetched and when the offset animation
        /// targets it.
        /// </summary>
        private const string _TranslateTransformName = "TranslateTransform";

        /// <summary>
        /// Initializes a new instance of the <see cref="SwingingDoorFading3DAnimator"/> class.
        /// </summary>
        public SwingingDoorFading3DAnimator()
        {
            // These equal the metadata defaults, but setting them here makes them local values,
            // which take precedence over style setters.
            RotationAngle = 120;
            TranslationFactor = 3;
            CameraZ = 20;
        }

        /// <summary>
        /// Gets or sets the rotation center multipliers.
        /// </summary>
        [DefaultValue(1)]
        public double RotationCenter
        {
            // Multiplies the hinge coordinate. A value of 1 keeps the geometry bound, 0 puts the
            // hinge at the origin, and 2 doubles its distance from the origin.
            get { return (double)GetValue(RotationCenterProperty); }
            set { SetValue(RotationCenterProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="RotationCenter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RotationCenterProperty =
            DependencyProperty.Register("RotationCenter",
                typeof(double),
                typeof(SwingingDoorFading3DAnimator),
                new PropertyMetadata(1d));

        /// <summary>
        /// Gets or sets the translation factor multiplier.
        /// </summary>
        [DefaultValue(3)]
        public double TranslationFactor
        {
            // Multiplies the geometry bound to get the slide distance. With the default 3 and
            // Bounds.X of -2, the offset reaches -6 or 6.
            get { return (double)GetValue(TranslationFactorProperty); }
            set { SetValue(TranslationFactorProperty, value); }
        }
        /// <summary>
        /// Identifies the TranslationFactor dependency property.
        /// </summary>
        public static readonly DependencyProperty TranslationFactorProperty =
            DependencyProperty.Register("TranslationFactor",
                                        typeof(double),
                                        typeof(SwingingDoorFading3DAnimator),
                                        new PropertyMetadata(3d));

        /// <summary>
        /// Gets or sets the camera z-value.
        /// </summary>
        [DefaultValue(20)]
        public double CameraZ
        {
            // The camera moves to this Z value when leaving and starts from it when entering; the
            // X and Y of that point are always 0.
            get { return (double)GetValue(CameraZProperty); }
            set { SetValue(CameraZProperty, value); }
        }
        /// <summary>
        /// Identifies the CameraZ dependency property.
        /// </summary>
        public static readonly DependencyProperty CameraZProperty =
            DependencyProperty.Register("CameraZ",
                                        typeof(double),
                                        typeof(SwingingDoorFading3DAnimator),
                                        new PropertyMetadata(20d));

        /// <summary>
        /// Gets the animation panel for entering viewer page.
        /// </summary>
        /// <returns>Animation panel</returns>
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
        /// create the leaving stroyboard animation
        /// </summary>
        /// <returns>leaving storyboard animation</returns>
        private Storyboard CreateLeavingViewStoryboard(Rectangle2D3D viewport3D)
        {
            Viewport2DVisual3D descendant = viewport3D.Viewport2D;
            RotateTransform3D transform = GetTransform<RotateTransform3D>(viewport3D, descendant, _RotateTransform3DName);
            // A new AxisAngleRotation3D is set on every call, whereas the base class keeps an
            // existing one. Left and Right turn about Y; Top and Bottom turn about X.
            transform.Rotation = new AxisAngleRotation3D
            {
                Axis = (Side == Dock.Left || Side == Dock.Right) ?
                new Vector3D(0, 1, 0) : new Vector3D(1, 0, 0)
            };
            #region rotation animation
            // Because && binds tighter than || and the conditional operator binds loosest, the
            // test reads (Left and not OneWay) or (Right and OneWay). Example: Side Right with
            // OneWay, Bounds.X -2 and RotationCenter 1 gives CenterX -2; Side Right without OneWay
            // gives 2.
            if (Side == Dock.Left || Side == Dock.Right)
            {
                transform.CenterX = RotationCenter * (Side == Dock.Left && !OneWay ||
                    Side == Dock.Right && OneWay ? descendant.Geometry.Bounds.X : -descendant.Geometry.Bounds.X);
            }
            else
            {
                transform.CenterY = RotationCenter * (Side == Dock.Top && !OneWay ||
                    Side == Dock.Bottom && OneWay ? -descendant.Geometry.Bounds.Y : descendant.Geometry.Bounds.Y);
            }

            // The angle is positive for Left or Top without OneWay, or Right or Bottom with
            // OneWay, and negative otherwise. These are the same signs as the base class's leaving
            // storyboard.
            DoubleAnimation animation = new DoubleAnimation
            {
                To = (Side == Dock.Left || Side == Dock.Top) && !OneWay ||
                      (Side == Dock.Right || Side == Dock.Bottom) && OneWay ? RotationAngle : -RotationAngle,
                From = 0,
                Duration = Duration,
            };
            Storyboard.SetTargetName(animation, _RotateTransform3DName);
            Storyboard.SetTargetProperty(animation, new PropertyPath(
                "(0).(1)",
                RotateTransform3D.RotationProperty,
                AxisAngleRotation3D.AngleProperty));
            #endregion
            #region translation animation
            // The offset takes the same sign as the hinge coordinate but ignores RotationCenter,
            // so the page slides towards the side its hinge is on.
            TranslateTransform3D translate = GetTransform<TranslateTransform3D>(viewport3D, descendant, _TranslateTransformName);
            DoubleAnimation panelTranslationAnimation = new DoubleAnimation
            {
                Duration = Duration,
                From = 0
            };
            Storyboard.SetTargetName(panelTranslationAnimation, _TranslateTransformName);
            if (Side == Dock.Left || Side == Dock.Right)
            {
                // Example: Side Left, not OneWay, Bounds.X -2 and TranslationFactor 3 give OffsetX
                // from 0 to -6.
                panelTranslationAnimation.To = ((Side == Dock.Left && !OneWay) || (Side == Dock.Right && OneWay)
                                                   ? descendant.Geometry.Bounds.X
                                                   : -descendant.Geometry.Bounds.X)*TranslationFactor;
                Storyboard.SetTargetProperty(panelTranslationAnimation, new PropertyPath("OffsetX"));
            }
            else
            {
                panelTranslationAnimation.To = ((Side == Dock.Top && !OneWay) || (Side == Dock.Bottom && OneWay)
                                                   ? -descendant.Geometry.Bounds.Y
                                                   : descendant.Geometry.Bounds.Y)*TranslationFactor;
                Storyboard.SetTargetProperty(panelTranslationAnimation, new PropertyPath("OffsetY"));
            }
            #endregion

            #region camera translation animation
            // No From is set, so the camera starts from its current position and ends at (0, 0,
            // CameraZ).
            Point3DAnimation cameraAnimation = new Point3DAnimation
            {
                Duration = Duration,
                To = new Point3D(0, 0, CameraZ)
            };
            // This animation targets the viewport object directly, not a name, and its path runs
            // through Viewport3D.Camera to the camera's Position.
            Storyboard.SetTarget(cameraAnimation, viewport3D);
            Storyboard.SetTargetProperty(cameraAnimation, new PropertyPath("(0).(1)",
                                                                           Viewport3D.CameraProperty,
                                                                           PerspectiveCamera.PositionProperty));
            #endregion

            // FillBehavior.Stop returns the angle, offset and camera position to their base values
            // when the storyboard ends, so the leaving page does not stay turned and displaced.
            return new Storyboard
            {
                Children = { animation, panelTranslationAnimation, cameraAnimation },
                FillBehavior = FillBehavior.Stop
            };
        }

        /// <summary>
        /// Creates entering view storyboard
        /// </summary>
        /// <returns>entering view story board</returns>
        private Storyboard CreateEnteringViewStoryboard(Rectangle2D3D viewport3D)
        {
            Viewport2DVisual3D descendant = viewport3D.Viewport2D;
            RotateTransform3D transform = GetTransform<RotateTransform3D>(viewport3D, descendant, _RotateTransform3DName);
            transform.Rotation = new AxisAngleRotation3D
            {
                Axis = (Side == Dock.Left || Side == Dock.Right) ?
                new Vector3D(0, 1, 0) : new Vector3D(1, 0, 0)
            };
            #region rotation animation
            // Here the hinge depends only on Side. Left and Bottom use the bound as it is, Right
            // and Top use its negative, and each is scaled by RotationCenter, matching the base
            // entering storyboard.
            if (Side == Dock.Left || Side == Dock.Right)
            {
                transform.CenterX = RotationCenter * (Side == Dock.Left ? descendant.Geometry.Bounds.X : -descendant.Geometry.Bounds.X);
            }
            else
            {
                transform.CenterY = RotationCenter * (Side != Dock.Top ? descendant.Geometry.Bounds.Y : -descendant.Geometry.Bounds.Y);
            }

            // Swings back to 0 from plus RotationAngle for Left or Top, or from minus
            // RotationAngle for Right or Bottom. OneWay plays no part in entering.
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

            TranslateTransform3D translate = GetTransform<TranslateTransform3D>(viewport3D, descendant, _TranslateTransformName);

            #endregion
            #region translation animation
            DoubleAnimation panelTranslationAnimation = new DoubleAnimation
            {
                Duration = Duration,
                To = 0
            };
            Storyboard.SetTargetName(panelTranslationAnimation, _TranslateTransformName);
            if (Side == Dock.Left || Side == Dock.Right)
            {
                // The page starts displaced by the hinge's signed bound times TranslationFactor
                // and returns to 0. Example: Side Top, Bounds.Y 1.5 and factor 3 give OffsetY from
                // -4.5 to 0.
                panelTranslationAnimation.From = (Side == Dock.Left
                                                   ? descendant.Geometry.Bounds.X
                                                   : -descendant.Geometry.Bounds.X)*TranslationFactor;
                Storyboard.SetTargetProperty(panelTranslationAnimation, new PropertyPath("OffsetX"));
            }
            else
            {
                panelTranslationAnimation.From = (Side == Dock.Top
                                                   ? -descendant.Geometry.Bounds.Y
                                                   : descendant.Geometry.Bounds.Y)*TranslationFactor;
                Storyboard.SetTargetProperty(panelTranslationAnimation, new PropertyPath("OffsetY"));
            }
            #endregion
            #region camera translation animation

            // Only From is set, so the camera starts at (0, 0, CameraZ) and animates back to its
            // base position.
            Point3DAnimation cameraAnimation = new Point3DAnimation
            {
                Duration = Duration,
                From = new Point3D(0, 0, CameraZ)
            };
            Storyboard.SetTarget(cameraAnimation, viewport3D);
            Storyboard.SetTargetProperty(cameraAnimation, new PropertyPath("(0).(1)",
                Viewport3D.CameraProperty,
                PerspectiveCamera.PositionProperty));
            #endregion

            // No FillBehavior is set, so the default HoldEnd keeps the final angle 0, offset 0 and
            // base camera position after the storyboard ends.
            return new Storyboard
            {
                Children = { animation, panelTranslationAnimation, cameraAnimation }
            };
        }
    }
}
