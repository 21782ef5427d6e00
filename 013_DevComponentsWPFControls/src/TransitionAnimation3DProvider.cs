/*
 * Runs view transitions in 3D by painting a snapshot of the 2D element onto a Rectangle2D3D and
 * animating that rectangle while the real element is hidden. The Prepare methods find the
 * rectangle, set its material from the snapshot and ask the subclass for a storyboard.
 * BeginStoryboard starts that storyboard on the rectangle. The completion handlers then clear the
 * material, move the rectangle behind its siblings and show the element again. GetRectangle3D
 * gives each rectangle a name scope, where GetTransform registers the named transforms that
 * subclass storyboards animate.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Base type for 3-dimensional transition animation providers.
	/// </summary>
	public abstract class TransitionAnimation3DProvider : TransitionAnimationProvider
	{
		private Transform3DGroup _TransformGroup;

		/// <summary>
		/// Gets the 3D transform group, creating it on first access.
		/// </summary>
		public Transform3DGroup TransformGroup
		{
			get { return _TransformGroup ?? (_TransformGroup = new Transform3DGroup()); }
		}

		/// <summary>
		/// Finds or installs a T on the target in one of three ways. It uses the target's own
		/// Transform if that is a T (index -1), or a T inside an existing Transform3DGroup.
		/// Otherwise it creates a new group holding a new T (index 0), which replaces any other
		/// transform the target had.
		/// </summary>
		private static T GetTransform<T>(Viewport2DVisual3D target, out int index) where T : Transform3D, new()
		{
			var t = target.Transform as T;
			if (t != null)
			{
				index = -1;
				return t;
			}

			var grp = target.Transform as Transform3DGroup;
			if (grp != null)
			{
				t = grp.Children.OfType<T>().FirstOrDefault();
				if (t == null)
				{
					t = new T();
					grp.Children.Add(t);
					index = grp.Children.Count - 1;
				}
				else
					index = grp.Children.IndexOf(t);

				return t;
			}

			target.Transform = grp = new Transform3DGroup();
			grp.Children.Add(t = new T());
			index = 0;
			return t;
		}

		/// <summary>
		/// Gets a transform operation for the specified target element. Creates a new 
		/// instance of the transform if one is not found in the specified transform collection
		/// and assigns the transform to the target element Transform property.
		/// </summary>
		/// <typeparam name="T">Transform type.</typeparam>
		/// <param name="viewport">Viewport in whose name scope the transform is registered.</param>
		/// <param name="target">3D visual that receives the transform.</param>
		/// <param name="name">Name under which the transform is registered.</param>
		/// <returns>A transform instance.</returns>
		protected T GetTransform<T>(Rectangle2D3D viewport, Viewport2DVisual3D target, string name) where T : Transform3D, new()
		{
			// Checking the name first makes repeated calls with the same name return the
			// registered instance instead of adding another transform. Both FindName and
			// RegisterName rely on the name scope set in GetRectangle3D.
			T t = viewport.FindName(name) as T;
			if (t != null) return t;

			int index;
			t = GetTransform<T>(target, out index);

			viewport.RegisterName(name, t);

			return t;
		}

		protected override void BeginStoryboard(Storyboard storyboard, UIElement target, bool entering, bool controllable = false)
		{
			var rect = GetRectangle3D(target, entering);
			if (rect != null)
			{
				rect.Visibility = Visibility.Visible;
				target.Visibility = Visibility.Hidden;
				// Beginning the storyboard on the rectangle makes its target names resolve in the
				// rectangle's name scope, where GetTransform registered them.
				storyboard.Begin(rect);
			}
			else
				base.BeginStoryboard(storyboard, target, entering, false);
		}

		protected override void OnEnteringViewCompleted(AnimationCompleteEventArgs args)
		{
			var rect = GetRectangle3D(args.Target, true);
			if (rect != null)
			{
				// Moving the rectangle behind its siblings and clearing its material lets the
				// element, shown again below, take its place.
				Panel.SetZIndex(rect, -1);
				rect.Viewport2D.Material = null;
			}
			args.Target.Visibility = Visibility.Visible;

			base.OnEnteringViewCompleted(args);
		}

		protected override void OnLeavingViewCompleted(AnimationCompleteEventArgs args)
		{
			var rect = GetRectangle3D(args.Target, false);
			if (rect != null)
			{
				Panel.SetZIndex(rect, -1);
				rect.Viewport2D.Material = null;
			}
			if (args.Target != null)
				args.Target.Visibility = Visibility.Visible;

			base.OnLeavingViewCompleted(args);
		}

		protected override Storyboard PrepareEnteringViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
		{
			var rect = GetRectangle3D(target, true);
			PrepareMaterial(target as FrameworkElement, rect);

			var storyboard = GetEnteringViewStoryboard(rect, flags);

			return storyboard;
		}

		protected override Storyboard PrepareLeavingViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
		{
			var rect = GetRectangle3D(target, false);
			PrepareMaterial(target as FrameworkElement, rect);

			var storyboard = GetLeavingViewStoryboard(rect, flags);

			return storyboard;
		}

		private void PrepareMaterial(FrameworkElement target, Rectangle2D3D rectangle3D)
		{
			if (target == null) return;
			rectangle3D.Viewport2D.Material = new DiffuseMaterial();
			((DiffuseMaterial)rectangle3D.Viewport2D.Material).Brush = TargetToVisualBrush(target, rectangle3D);
		}

		private VisualBrush TargetToVisualBrush(UIElement target, Rectangle2D3D rectangle3D)
		{
			var visibility = target.Visibility;
			// The target is made visible only for the ToImage call and then gets its previous
			// visibility back, because GetRectangle3D or BeginStoryboard may already have hidden
			// it.
			target.Visibility = Visibility.Visible;
			var image = target.ToImage();
			target.Visibility = visibility;

			var borderImage = new Border { Child = image, Background = Brushes.Transparent };

			// The padding places the image at the target's offset inside the rectangle, so the
			// brush spans the whole rectangle. For example, a 400x300 rectangle with a 200x100
			// target at (50,40) gives padding 50,40,150,160. The step is skipped while the
			// rectangle has no size yet.
			if (rectangle3D.ActualHeight > 0 && rectangle3D.ActualWidth > 0)
			{
				var pt = target.TranslatePoint(new Point(), rectangle3D);
				borderImage.Padding = new Thickness(
					Math.Max(0, pt.X),
					Math.Max(0, pt.Y),
					Math.Max(0, rectangle3D.ActualWidth - target.RenderSize.Width - pt.X),
					Math.Max(0, rectangle3D.ActualHeight - target.RenderSize.Height - pt.Y));
			}

			return new VisualBrush(borderImage);
		}

		private Rectangle2D3D GetRectangle3D(UIElement target, bool entering)
		{
			if (Container == null) return null;

			Rectangle2D3D rect = Container as Rectangle2D3D;
			if (rect == null)
			{
				// create or find new rectangle
				var pnl = Container as Panel;
				if (pnl != null)
				{
					// Distinct names keep entering and leaving animations on separate rectangles.
					// SingleOrDefault throws if a panel holds two rectangles with the same name.
					var name = entering ? "EnteringRectangle2D3D" : "ExitingRectangle2D3D";
					rect = pnl.Children.OfType<Rectangle2D3D>().SingleOrDefault(r => r.Name == name);
					if (rect == null)
					{
						rect = new Rectangle2D3D { Name = name };
						pnl.Children.Insert(0, rect);
						if (entering)
							target.Visibility = Visibility.Hidden;
						DispatcherHelper.WaitForPriority(DispatcherPriority.Loaded);
					}
				}
			}

			// Falls back to the first Rectangle2D3D descendant when the container is neither a
			// rectangle nor a panel, or the panel search found nothing.
			if (rect == null)
				rect = Container.GetFirstDescendent<Rectangle2D3D>();

			if (rect != null)
			{
				if (NameScope.GetNameScope(rect) == null)
					NameScope.SetNameScope(rect, new NameScope());
				// A z-index of 1000 lifts the rectangle above its siblings for the animation. The
				// completion handlers reset it to -1.
				Panel.SetZIndex(rect, 1000);
			}

			return rect;
		}

		protected abstract Storyboard GetEnteringViewStoryboard(Rectangle2D3D viewport, TransitionAnimationFlags flags = TransitionAnimationFlags.None);
		protected abstract Storyboard GetLeavingViewStoryboard(Rectangle2D3D viewport, TransitionAnimationFlags flags = TransitionAnimationFlags.None);
	}
}
