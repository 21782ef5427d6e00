/*
 * Code-behind for the tag token control: each time the control becomes visible, it queues focus
 * into its text box.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base.Model;
using Common.WPF;
using Common;

namespace Prirodor.UI.Controls
{
	/// <summary>
	/// Interaction logic for TagTokenControl.xaml
	/// </summary>
	public partial class TagTokenControl
	{
		public TagTokenControl()
		{
			InitializeComponent();
			IsVisibleChanged += OnVisibleChanged;
		}

		private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
		{
			// Only becoming visible queues focus, and hiding does nothing.
			if ((bool)args.NewValue)
			{
				// ContextIdle waits for pending layout and rendering so the shown box can accept
				// focus.
				Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() => _textBox.FocusInside()));
			}
		}

	}
}
