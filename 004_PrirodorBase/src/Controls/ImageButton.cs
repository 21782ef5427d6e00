/*
 * A templated control that turns a quick left-button press and release into click events and
 * command execution. Each down handler records the sender and time, and a matching release within
 * 500 ms raises MouseClick (bubbling) or PreviewMouseClick (tunnelling). Either path then runs
 * Command through WpfHelper when it can execute, and marks the mouse event handled. With
 * ExecuteOnPreviewMouseDown set, the preview path fires on the press and its release is ignored. A
 * change of Command moves the CanExecuteChanged subscription and keeps the CanExecute property
 * current.
 */
using Common.WPF;
using System;
using System.Windows;
using System.Windows.Input;

namespace Prirodor.Base.Controls
{
	public class ImageButton : System.Windows.Controls.Control, ICommandSource
	{
		public static readonly RoutedEvent MouseClickEvent = EventManager.RegisterRoutedEvent("MouseClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ImageButton));
		public static readonly RoutedEvent PreviewMouseClickEvent = EventManager.RegisterRoutedEvent("PreviewMouseClick", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(ImageButton));
		/// <summary>
		/// Defaults to true, which matches the state with no Command assigned.
		/// </summary>
		public static readonly DependencyProperty CanExecuteProperty = DependencyProperty.Register("CanExecute", typeof(bool), typeof(ImageButton), new PropertyMetadata(true));
		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ImageButton), new PropertyMetadata(OnCommandChanged));
		public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(ImageButton));
		public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(ImageButton));
		public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(UI.VectorIcon), typeof(ImageButton));
		public static readonly DependencyProperty NormalOpacityProperty = DependencyProperty.Register("NormalOpacity", typeof(double), typeof(ImageButton), new PropertyMetadata(1.0));
		/// <summary>
		/// Defaults to false, so by default the preview click waits for the button release.
		/// </summary>
		public static readonly DependencyProperty ExecuteOnPreviewMouseDownProperty = DependencyProperty.Register("ExecuteOnPreviewMouseDown", typeof(bool), typeof(ImageButton));
		/// <summary>
		/// Set only by a left press, so the sender check in OnMouseUp fails until one has been
		/// recorded.
		/// </summary>
		DateTime _timeDown;
		object _sourceDown;
		DateTime _timePreviewDown;
		object _sourcePreviewDown;

		public ICommand Command { get { return GetValue(CommandProperty) as ICommand; } set { SetValue(CommandProperty, value); } }
		public object CommandParameter { get { return GetValue(CommandParameterProperty); } set { SetValue(CommandParameterProperty, value); } }
		public IInputElement CommandTarget { get { return GetValue(CommandTargetProperty) as IInputElement; } set { SetValue(CommandTargetProperty, value); } }
		public bool CanExecute { get { return (bool)GetValue(CanExecuteProperty); } set { SetValue(CanExecuteProperty, value); } }
		public UI.VectorIcon Icon { get { return (UI.VectorIcon)GetValue(IconProperty); } set { SetValue(IconProperty, value); } }
		public double NormalOpacity { get { return (double)GetValue(NormalOpacityProperty); } set { SetValue(NormalOpacityProperty, value); } }
		public bool ExecuteOnPreviewMouseDown { get { return (bool)GetValue(ExecuteOnPreviewMouseDownProperty); } set { SetValue(ExecuteOnPreviewMouseDownProperty, value); } }
		public event RoutedEventHandler MouseClick { add { AddHandler(MouseClickEvent, value); } remove { RemoveHandler(MouseClickEvent, value); } }
		public event RoutedEventHandler PreviewMouseClick { add { AddHandler(PreviewMouseClickEvent, value); } remove { RemoveHandler(PreviewMouseClickEvent, value); } }

		static ImageButton()
		{
			// Makes the control look up a theme style keyed by its own type, which must supply the
			// template.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
		}

		public ImageButton()
		{
			Cursor = System.Windows.Input.Cursors.Hand;
			MouseDown += OnMouseDown;
			MouseUp += OnMouseUp;
			PreviewMouseDown += OnPreviewMouseDown;
			PreviewMouseUp += OnPreviewMouseUp;
			this.Padding = new Thickness(0);
		}
		/// <summary>
		/// Raises MouseClick before any command runs, so listeners are told even when the command
		/// is disabled.
		/// </summary>
		void OnClick(MouseButtonEventArgs e)
		{
			RaiseEvent(new RoutedEventArgs(MouseClickEvent));
			if (Command != null && WpfHelper.CanExecuteCommandSource(this))
			{
				WpfHelper.Execute(this);
				// Handled is set only when the command actually ran.
				e.Handled = true;
			}
		}
		void OnPreviewClick(MouseButtonEventArgs e)
		{
			RaiseEvent(new RoutedEventArgs(PreviewMouseClickEvent));
			if (Command != null && WpfHelper.CanExecuteCommandSource(this))
			{
				WpfHelper.Execute(this);
				e.Handled = true;
			}
		}
		void OnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				_sourceDown = sender;
				_timeDown = DateTime.Now;
			}
		}
		void OnMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// A release 300 ms after the press counts as a click, and one after 600 ms does not.
			if (e.LeftButton == MouseButtonState.Released && sender == _sourceDown && (DateTime.Now - _timeDown).TotalMilliseconds < 500)
			{
				OnClick(e);
			}
		}
		void OnPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				_sourcePreviewDown = sender;
				_timePreviewDown = DateTime.Now;
				// With this flag the press itself is the click, and OnPreviewMouseUp returns early
				// so the command is not run twice.
				if (ExecuteOnPreviewMouseDown)
				{
					OnPreviewClick(e);
				}
			}
		}
		void OnPreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Stops a second preview click on release when the press already produced one.
			if (ExecuteOnPreviewMouseDown) return;
			if (e.LeftButton == MouseButtonState.Released && sender == _sourcePreviewDown && (DateTime.Now - _timePreviewDown).TotalMilliseconds < 500)
			{
				OnPreviewClick(e);
			}
		}

		/// <summary>
		/// WPF calls this after the value has been stored, so Command already returns the new
		/// command.
		/// </summary>
		static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ImageButton)d).OnCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue);
		}
		void OnCommandChanged(ICommand oldCommand, ICommand newCommand)
		{
			// Unhooking and then hooking keeps at most one subscription, to the current command.
			if (oldCommand != null) UnhookCommand(oldCommand);
			if (newCommand != null) HookCommand(newCommand);
		}
		void UnhookCommand(ICommand command)
		{
			command.CanExecuteChanged -= new EventHandler(OnCommandCanExecuteChanged);
			// Command already holds the new value here, so clearing it to null sets CanExecute
			// back to true.
			UpdateCanExecute();
		}
		void OnCommandCanExecuteChanged(object sender, EventArgs e)
		{
			UpdateCanExecute();
		}
		void HookCommand(ICommand command)
		{
			command.CanExecuteChanged += OnCommandCanExecuteChanged;
			UpdateCanExecute();
		}
		void UpdateCanExecute()
		{
			// With no command the button reports true, and otherwise it reports the helper's
			// answer for this control as command source.
			CanExecute = Command == null || WpfHelper.CanExecuteCommandSource(this);
		}
	}
}
