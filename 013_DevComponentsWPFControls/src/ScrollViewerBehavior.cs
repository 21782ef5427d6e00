using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Provides various advanced behaviors for ScrollViewer control.
	/// </summary>
	public static class ScrollViewerBehavior
	{
		/// <summary>
		/// Helpers are kept per scroll viewer and held only through weak references. The list is
		/// created lazily on the first FadeOutPeriod change.
		/// </summary>
		private static WeakElementHelperList<ScrollViewer> _FadeOutHelpers;

		/// <summary>
		/// Identifies the <i>HorizontalOffset</i> attached property.
		/// </summary>
		public static readonly DependencyProperty HorizontalOffsetProperty = DependencyProperty.RegisterAttached("HorizontalOffset", typeof(double), typeof(ScrollViewerBehavior), new UIPropertyMetadata(0.0, (s, e) =>
		{
			// ScrollViewer's own offsets are read-only, so this property lets an animation drive
			// scrolling by pushing each new value through ScrollToHorizontalOffset. Reading it
			// back returns the last value set, not the live scroll position.
			var scrollViewer = (ScrollViewer)s;
			scrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
		}));
		/// <summary>
		/// Gets the value of the <see cref="HorizontalOffsetProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The object whose property value is returned.</param>
		/// <returns>The value of the <see cref="HorizontalOffsetProperty"/> attached property for the specified object.</returns>
		public static double GetHorizontalOffset(ScrollViewer obj)
		{
			return (double)obj.GetValue(HorizontalOffsetProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="HorizontalOffsetProperty"/> attached property.
		/// </summary>
		/// <param name="value">The value to assign to the <see cref="HorizontalOffsetProperty"/> attached property of the specified object.</param>
		/// <param name="obj">The object to which the <see cref="HorizontalOffsetProperty"/> attached property is written.</param>
		public static void SetHorizontalOffset(ScrollViewer obj, double value)
		{
			obj.SetValue(HorizontalOffsetProperty, value);
		}


		/// <summary>
		/// Identifies the <i>VerticalOffset</i> attached property.
		/// </summary>
		public static readonly DependencyProperty VerticalOffsetProperty = DependencyProperty.RegisterAttached("VerticalOffset", typeof(double), typeof(ScrollViewerBehavior), new UIPropertyMetadata(0.0, (s, e) =>
		{
			// Same as HorizontalOffset: each new value is pushed through ScrollToVerticalOffset,
			// and reading it back returns the last value set rather than the live offset.
			var scrollViewer = (ScrollViewer)s;
			scrollViewer.ScrollToVerticalOffset((double)e.NewValue);
		}));



		/// <summary>
		/// Gets the value of the <see cref="VerticalOffsetProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The object whose property value is returned.</param>
		/// <returns>The value of the <see cref="VerticalOffsetProperty"/> attached property for the specified object.</returns>
		public static double GetVerticalOffset(DependencyObject obj)
		{
			return (double)obj.GetValue(VerticalOffsetProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="VerticalOffsetProperty"/> attached property.
		/// </summary>
		/// <param name="value">The value to assign to the <see cref="VerticalOffsetProperty"/> attached property of the specified object.</param>
		/// <param name="obj">The object to which the <see cref="VerticalOffsetProperty"/> attached property is written.</param>
		public static void SetVerticalOffset(DependencyObject obj, double value)
		{
			obj.SetValue(VerticalOffsetProperty, value);
		}

		/// <summary>
		/// Identifies the <i>FadeDuration</i> attached property.
		/// </summary>
		public static readonly DependencyProperty FadeDurationProperty = DependencyProperty.RegisterAttached("FadeDuration", typeof(Duration), typeof(ScrollViewerBehavior), new PropertyMetadata(Duration.Automatic));
		/// <summary>
		/// Gets the value of the <see cref="FadeDurationProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The object whose property value is returned.</param>
		/// <returns>The value of the <see cref="FadeDurationProperty"/> attached property for the specified object.</returns>
		public static Duration GetFadeDuration(DependencyObject obj)
		{
			return (Duration)obj.GetValue(FadeDurationProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="FadeDurationProperty"/> attached property.
		/// </summary>
		/// <param name="value">The value to assign to the <see cref="FadeDurationProperty"/> attached property of the specified object.</param>
		/// <param name="obj">The object to which the <see cref="FadeDurationProperty"/> attached property is written.</param>
		public static void SetFadeDuration(DependencyObject obj, Duration value)
		{
			obj.SetValue(FadeDurationProperty, value);
		}

		/// <summary>
		/// Identifies the <i>FadeOutPeriod</i> attached property.
		/// </summary>
		public static readonly DependencyProperty FadeOutPeriodProperty = DependencyProperty.RegisterAttached("FadeOutPeriod", typeof(Duration), typeof(ScrollViewerBehavior), new UIPropertyMetadata(Duration.Forever, (s, e) =>
		{
			// A helper is created only for a positive time span. Forever, Automatic or zero only
			// update an existing helper, which then tears itself down.
			Duration d = (Duration)e.NewValue;
			ScrollViewer scrollViewer = (ScrollViewer)s;
			var helper = GetFadeOutHelper(scrollViewer, d.HasTimeSpan && d.TimeSpan.TotalSeconds > 0);
			if (helper != null)
			{
				helper.Duration = d;
			}
		}));
		/// <summary>
		/// Gets the value of the <see cref="FadeOutPeriodProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The object whose property value is returned.</param>
		/// <returns>The value of the <see cref="FadeOutPeriodProperty"/> attached property for the specified object.</returns>
		public static Duration GetFadeOutPeriod(ScrollViewer obj)
		{
			return (Duration)obj.GetValue(FadeOutPeriodProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="FadeOutPeriodProperty"/> attached property.
		/// </summary>
		/// <param name="value">The value to assign to the <see cref="FadeOutPeriodProperty"/> attached property of the specified object.</param>
		/// <param name="obj">The object to which the <see cref="FadeOutPeriodProperty"/> attached property is written.</param>
		public static void SetFadeOutPeriod(ScrollViewer obj, Duration value)
		{
			obj.SetValue(FadeOutPeriodProperty, value);
		}

		/// <summary>
		/// Returns null when no helper exists for the viewer and create is false.
		/// </summary>
		private static FadeOutHelper GetFadeOutHelper(ScrollViewer scrollViewer, bool create)
		{
			if(_FadeOutHelpers == null)
				_FadeOutHelpers = new WeakElementHelperList<ScrollViewer>();

			var helper = (FadeOutHelper)_FadeOutHelpers.FindHelper(scrollViewer);

			if (helper == null && create)
			{
				helper = new FadeOutHelper(scrollViewer);
				_FadeOutHelpers.AddHelper(helper);
			}

			return helper;
		}
		/// <summary>
		/// Fades the scrollbars in the viewer's template out after a period without mouse activity.
		/// Mouse movement, wheel or resize fade them back in. A non-null timer marks the set-up
		/// state.
		/// </summary>
		private class FadeOutHelper : IWeakElementHelper<ScrollViewer>
		{
			private Storyboard _FadeOutStoryboard, _FadeInStoryboard;
			private readonly ScrollViewer _ScrollViewer;
			private ScrollBar[] _ScrollBars;
			private DispatcherTimer _Timer;
			private Duration _Duration;

			public FadeOutHelper(ScrollViewer scrollViewer)
			{
				_ScrollViewer = scrollViewer;
			}

			public ScrollViewer Element
			{
				get { return _ScrollViewer; }
			}

			public Duration Duration
			{
				get { return _Duration; }
				set
				{
					_Duration = value;
					// Only a positive time span enables fading; any other value restores full
					// opacity.
					if(_Duration.HasTimeSpan)
					{
						if(_Duration.TimeSpan.TotalSeconds > 0)
						{
							Setup();
							return;
						}
					}

					TearDown();
				}
			}

			private void Setup()
			{
				// Already set up. A changed period takes effect the next time DoFadeInAnimation
				// resets the running timer's interval.
				if(_Timer != null)
					return;

				// wait until loaded
				if(!_ScrollViewer.IsLoaded)
				{
					// Scrollbars come from the template and exist only after loading. The handler
					// unsubscribes itself before retrying.
					_ScrollViewer.Loaded += HandleScrollViewerLoaded;
					return;
				}

				// create timer that will trigger the fadeout
				_Timer = new DispatcherTimer(DispatcherPriority.ContextIdle, _ScrollViewer.Dispatcher) { Interval = Duration.TimeSpan };
				_Timer.Tick += HandleTimerTick;

				// preview mouse move will handle fade in of scrollbar (PreviewMouseMove event is better than MouseMove since even occurs during fade out while MouseMove will have stopped by then)
				_ScrollViewer.PreviewMouseMove += HandleScrollViewerMovement;
				_ScrollViewer.PreviewMouseWheel += HandleScrollViewerMovement;
				_ScrollViewer.SizeChanged += HandleScrollViewerSizeChanged;

				// The scrollbars are collected once; the storyboards and handlers work on this
				// array.
				_ScrollBars = _ScrollViewer.GetTemplatedVisuals<ScrollBar>().ToArray();
				foreach(var bar in _ScrollBars)
				{
					bar.MouseEnter += HandleScrollBarMouseEntered;
					bar.MouseLeave += HandleScrollBarMouseLeave;
					bar.MouseMove += HandleScrollBarMouseMove;

					// SetCurrentValue hides the bar without replacing a binding or style value on
					// Opacity.
					bar.SetCurrentValue(ScrollBar.OpacityProperty, 0d);
				}
			}
			private void TearDown()
			{
				_ScrollViewer.Loaded -= HandleScrollViewerLoaded;
				if(_Timer == null)
					return;

				// Clearing the timer marks the helper as torn down, so a later Setup runs again.
				_Timer.Tick -= HandleTimerTick;
				_Timer = null;
				
				if(_FadeInStoryboard != null)
					_FadeInStoryboard.Stop(_ScrollViewer);
				if(_FadeOutStoryboard != null)
					_FadeOutStoryboard.Stop(_ScrollViewer);

				_ScrollViewer.PreviewMouseMove -= HandleScrollViewerMovement;
				_ScrollViewer.PreviewMouseWheel -= HandleScrollViewerMovement;
				_ScrollViewer.SizeChanged -= HandleScrollViewerSizeChanged;

				foreach(var bar in _ScrollBars)
				{
					bar.MouseEnter -= HandleScrollBarMouseEntered;
					bar.MouseLeave -= HandleScrollBarMouseLeave;
					bar.MouseMove -= HandleScrollBarMouseMove;

					// Bars return to full opacity once fading is disabled.
					bar.Opacity = 1d;
				}
			}

			private void HandleScrollViewerLoaded(object sender, RoutedEventArgs e)
			{
				_ScrollViewer.Loaded -= HandleScrollViewerLoaded;
				Setup();
			}

			private void HandleScrollViewerSizeChanged(object sender, SizeChangedEventArgs e)
			{
				DoFadeInAnimation();
			}
			private void HandleScrollViewerMovement(object sender, MouseEventArgs e)
			{
				// re-trigger fade in when mouse movement detected in the view
				DoFadeInAnimation();
			}
			/// <summary>
			/// While the pointer moves over a bar, the countdown stays stopped so the bar never
			/// fades during interaction. MouseLeave restarts it.
			/// </summary>
			private void HandleScrollBarMouseMove(object sender, MouseEventArgs e)
			{
				// reset fade out timer (fade out on scrollbar visual should only occur when it is not interacted with)
				_Timer.Stop();
			}

			/// <summary>
			/// Entering any bar shows all bars at once. Running storyboards are stopped first so
			/// their held values do not override the opacity.
			/// </summary>
			private void HandleScrollBarMouseEntered(object sender, MouseEventArgs e)
			{
				_Timer.Stop();
				if(_FadeInStoryboard != null)
					_FadeInStoryboard.Stop(_ScrollViewer);
				if(_FadeOutStoryboard != null)
					_FadeOutStoryboard.Stop(_ScrollViewer);

				foreach(var bar in _ScrollBars)
					bar.SetCurrentValue(ScrollBar.OpacityProperty, 1d);
			}
			/// <summary>
			/// The fade-out starts one full period after the pointer leaves the bar.
			/// </summary>
			private void HandleScrollBarMouseLeave(object sender, MouseEventArgs e)
			{
				// start fade out period
				_Timer.Start();
			}
			private void HandleTimerTick(object sender, EventArgs e)
			{
				// fade out 
				DoFadeOutAnimation();
			}

			/// <summary>
			/// Setting Interval on a running DispatcherTimer restarts its countdown, so movement
			/// while bars are visible postpones the fade.
			/// </summary>
			private void DoFadeInAnimation()
			{
				// reset timer if already running a fade out
				if(_Timer.IsEnabled)
				{
					_Timer.Interval = Duration.TimeSpan;
					return;
				}

				// begin fade in
				if(_FadeInStoryboard == null)
				{
					_FadeInStoryboard = CreateStoryboard(1.0);
				}
				// Begin is called with isControllable true so that Stop(_ScrollViewer) can halt it
				// later.
				_FadeInStoryboard.Begin(_ScrollViewer, true);

				// reset timer for fade
				_Timer.IsEnabled = true;
			}
			private void DoFadeOutAnimation()
			{
				// begin fade out
				if(_FadeOutStoryboard == null)
				{
					_FadeOutStoryboard = CreateStoryboard(0.0);
				}
				_FadeOutStoryboard.Begin(_ScrollViewer, true);

				// stop timer until next mouse event
				_Timer.IsEnabled = false;
			}

			/// <summary>
			/// One storyboard animates every captured bar. Each direction is built once, so later
			/// FadeDuration changes are not picked up. Automatic means 0.5 seconds.
			/// </summary>
			private Storyboard CreateStoryboard(double toOpacity)
			{
				Duration duration = GetFadeDuration(_ScrollViewer);
				if(duration == Duration.Automatic)
					duration = new Duration(TimeSpan.FromSeconds(0.5));

				var storyboard = new Storyboard();
				foreach(var bar in _ScrollBars)
				{
					DoubleAnimation da = new DoubleAnimation
						{
							To = toOpacity,
							Duration = duration
						};
					Storyboard.SetTarget(da, bar);
					Storyboard.SetTargetProperty(da, new PropertyPath(ScrollBar.OpacityProperty));
					storyboard.Children.Add(da);
				}

				return storyboard;
			}
		}


		/// <summary>
		/// Identifies the <i>HorizontalScrollWheel</i> attached property.
		/// </summary>
		public static readonly DependencyProperty HorizontalScrollWheelProperty = DependencyProperty.RegisterAttached("HorizontalScrollWheel", typeof(bool), typeof(ScrollViewerBehavior), new FrameworkPropertyMetadata(false, (s, e) =>
		{
			if((bool)e.NewValue)
			{
				var sv = (ScrollViewer)s;
				sv.PreviewMouseWheel += (s1, e1) =>
				                        	{
				                        		e1.Handled = true;
				                        		// Delta is positive when the wheel rolls away from
				                        		// the user. One notch of 120 moves the view 120
				                        		// pixels left, and the opposite notch 120 right.
				                        		// Handled stops vertical scrolling.
				                        		sv.ScrollToHorizontalOffset(sv.HorizontalOffset - e1.Delta);
				                        	};
			}
		}));
		/// <summary>
		/// Gets the value of the <see cref="HorizontalScrollWheelProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The object whose property value is returned.</param>
		/// <returns>The value of the <see cref="HorizontalScrollWheelProperty"/> attached property for the specified object.</returns>
		public static bool GetHorizontalScrollWheel(DependencyObject obj)
		{
			return (bool)obj.GetValue(HorizontalScrollWheelProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="HorizontalScrollWheelProperty"/> attached property.
		/// </summary>
		/// <param name="value">The value to assign to the <see cref="HorizontalScrollWheelProperty"/> attached property of the specified object.</param>
		/// <param name="obj">The object to which the <see cref="HorizontalScrollWheelProperty"/> attached property is written.</param>
		public static void SetHorizontalScrollWheel(DependencyObject obj, bool value)
		{
			obj.SetValue(HorizontalScrollWheelProperty, value);
		}

		/// <summary>
		/// Identifies the <i>IsVerticalScrollChainingEnabled</i> attached property.
		/// </summary>
		public static readonly DependencyProperty IsVerticalScrollChainingEnabledProperty = DependencyProperty.RegisterAttached("IsVerticalScrollChainingEnabled", typeof(bool), typeof(ScrollViewerBehavior), new PropertyMetadata(false, (s, e) =>
		{
			var scrollViewer = s as ScrollViewer;
			if(scrollViewer == null)
				return;

			// handledEventsToo is true so the handler still runs after the viewer has marked the
			// wheel event handled. The handler is a static method, so RemoveHandler matches the
			// delegate that was added.
			if((bool)e.NewValue)
				scrollViewer.AddHandler(ScrollViewer.MouseWheelEvent, new MouseWheelEventHandler(ScrollViewer_MouseWheel), true);
			else
				scrollViewer.RemoveHandler(ScrollViewer.MouseWheelEvent, new MouseWheelEventHandler(ScrollViewer_MouseWheel));
		}));
		/// <summary>
		/// Gets the value of the <see cref="IsVerticalScrollChainingEnabledProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The object whose property value is returned.</param>
		/// <returns>The value of the <see cref="IsVerticalScrollChainingEnabledProperty"/> attached property for the specified object.</returns>
		public static bool GetIsVerticalScrollChainingEnabled(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsVerticalScrollChainingEnabledProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="IsVerticalScrollChainingEnabledProperty"/> attached property.
		/// </summary>
		/// <param name="value">The value to assign to the <see cref="IsVerticalScrollChainingEnabledProperty"/> attached property of the specified object.</param>
		/// <param name="obj">The object to which the <see cref="IsVerticalScrollChainingEnabledProperty"/> attached property is written.</param>
		public static void SetIsVerticalScrollChainingEnabled(DependencyObject obj, bool value)
		{
			obj.SetValue(IsVerticalScrollChainingEnabledProperty, value);
		}
		/// <summary>
		/// Clears Handled so the wheel event bubbles to a parent viewer. This happens when the
		/// vertical bar is not visible, or when this viewer is already at the vertical edge in
		/// the wheel's direction. Events nobody handled are left alone.
		/// </summary>
		private static void ScrollViewer_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			if(!e.Handled)
				return;

			var scrollviewer = (ScrollViewer)sender;
			if(scrollviewer.ComputedVerticalScrollBarVisibility != System.Windows.Visibility.Visible)
			{
				e.Handled = false;
				return;
			}

			if(e.Delta < 0)
			{
				// A negative delta scrolls down. The view is at the bottom once offset plus
				// viewport reaches the extent, e.g. 300 + 100 >= 400.
				if(scrollviewer.VerticalOffset + scrollviewer.ViewportHeight >= scrollviewer.ExtentHeight)
				{
					e.Handled = false;
					return;
				}
			}
			else
			{
				// A positive delta scrolls up, and offset 0 means the view is already at the top.
				if(scrollviewer.VerticalOffset == 0)
				{
					e.Handled = false;
					return;
				}
			}
		}
	}
}
