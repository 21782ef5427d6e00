/*
 * A TextBlock that acts as a clickable button and a WPF command source. Left-button presses and
 * releases are tracked separately on the bubbling and tunnelling mouse events. A release within
 * 500 ms of the recorded press raises MouseClick or PreviewMouseClick, and only the bubbling click
 * also executes Command. Assigning Command moves the CanExecuteChanged subscription from the old
 * command to the new one, and each change refreshes the CanExecute property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.WPF;

namespace Prirodor.Base.Controls
{
    public class TextButton : TextBlock, ICommandSource
    {
        // Routed event
        public static readonly RoutedEvent MouseClickEvent = EventManager.RegisterRoutedEvent("MouseClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextButton));
        /// <summary>
        /// Raised from the preview mouse-up, so it comes ahead of MouseClick, and it tunnels down
        /// from the root.
        /// </summary>
        public static readonly RoutedEvent PreviewMouseClickEvent = EventManager.RegisterRoutedEvent("PreviewMouseClick", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(TextButton));

        // Properties
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(TextButton), new PropertyMetadata(OnCommandPropertyChanged));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(TextButton));
        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(TextButton));
        /// <summary>
        /// Defaults to true, matching a button with no command; in this class only UpdateCanExecute
        /// assigns it.
        /// </summary>
        public static readonly DependencyProperty CanExecuteProperty = DependencyProperty.Register("CanExecute", typeof(bool), typeof(TextButton), new PropertyMetadata(true));

        public ICommand Command
        {
            get { return GetValue(CommandProperty) as ICommand; }
            set { SetValue(CommandProperty, value); }
        }
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        public IInputElement CommandTarget
        {
            get { return GetValue(CommandTargetProperty) as IInputElement; }
            set { SetValue(CommandTargetProperty, value); }
        }
        public bool CanExecute
        {
            get { return (bool)GetValue(CanExecuteProperty); }
            private set { SetValue(CanExecuteProperty, value); }
        }

        // CLR event handler
        public event RoutedEventHandler MouseClick
        {
            add { AddHandler(MouseClickEvent, value); }
            remove { RemoveHandler(MouseClickEvent, value); }
        }
        public event RoutedEventHandler PreviewMouseClick
        {
            add { AddHandler(PreviewMouseClickEvent, value); }
            remove { RemoveHandler(PreviewMouseClickEvent, value); }
        }

        static TextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        public TextButton()
        {
            Cursor = Cursors.Hand;

            // The bubbling and tunnelling pairs keep separate press state, so a press on one path
            // never completes a click on the other.
            MouseDown += TextButtonMouseDown;
            MouseUp += TextButtonMouseUp;
            PreviewMouseDown += TextButtonPreviewMouseDown;
            PreviewMouseUp += TextButtonPreviewMouseUp;
        }

        protected virtual void OnMouseClick()
        {
            // Raise click event
            var click = new RoutedEventArgs(MouseClickEvent);
            // MouseClick handlers run before the command, and the command still runs whether or
            // not they marked the event handled.
            RaiseEvent(click);

            // Execute command
            if (Command != null && WpfHelper.CanExecuteCommandSource(this))
            {
                WpfHelper.Execute(this);
            }
        }

        protected virtual void OnPreviewMouseClick()
        {
            // Raise click event
            var click = new RoutedEventArgs(PreviewMouseClickEvent);
            // Preview clicks only raise the event and never execute Command.
            RaiseEvent(click);
        }

        void TextButtonMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only left-button presses are recorded; presses of other buttons leave the earlier
            // press state as it was.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                m_Sender = sender;
                m_MouseDown = DateTime.Now;
            }
        }

        void TextButtonMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The sender is this control, so the sender test fails only before any left press has
            // been recorded. Example: a press at 0 ms and a release at 300 ms make a click, while
            // a release at 600 ms does not. The stored press is not cleared after a click.
            if (e.LeftButton == MouseButtonState.Released
                && sender == m_Sender
                && (DateTime.Now - m_MouseDown).TotalMilliseconds < 500)
            {
                OnMouseClick();
            }
        }

        void TextButtonPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                m_SenderPreview = sender;
                m_MouseDownPreview = DateTime.Now;
            }
        }

        void TextButtonPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Released
                && sender == m_SenderPreview
                && (DateTime.Now - m_MouseDownPreview).TotalMilliseconds < 500)
            {
                OnPreviewMouseClick();
            }
        }

        /// <summary>
        /// Time and sender of the last left press on the bubbling path; the time starts at
        /// DateTime.MinValue, so a release before any press never counts as a click.
        /// </summary>
        private DateTime m_MouseDown;
        private object m_Sender;

        /// <summary>
        /// The same press state, kept for the tunnelling path.
        /// </summary>
        private DateTime m_MouseDownPreview;
        private object m_SenderPreview;

        /// <summary>
        /// Static change callback that passes the old and new values on to the instance whose
        /// Command changed.
        /// </summary>
        static void OnCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextButton)d).OnCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue);
        }

        void OnCommandChanged(ICommand oldCommand, ICommand newCommand)
        {
            // The old command is unhooked first, so a replaced command no longer refreshes this
            // button.
            if (oldCommand != null)
            {
                UnhookCommand(oldCommand);
            }

            if (newCommand != null)
            {
                HookCommand(newCommand);
            }
        }

        void UnhookCommand(ICommand command)
        {
            // Command already holds the new value here, so refreshing yields true when it is null.
            // When both the old and new commands are set, the refresh runs twice.
            command.CanExecuteChanged -= CanExecuteChanged;
            UpdateCanExecute();
        }

        private void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        void HookCommand(ICommand command)
        {
            command.CanExecuteChanged += CanExecuteChanged;
            UpdateCanExecute();
        }

        void UpdateCanExecute()
        {
            // True when there is no command; otherwise WpfHelper decides, using this control as
            // the command source.
            CanExecute = Command == null || WpfHelper.CanExecuteCommandSource(this);
        }
    }
}
