using Prirodor.Base;
using Prirodor.Base.DataFilters;
using Prirodor.Base.UI;
using Common.Res;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model
{
	/// <summary>
	/// An advanced, busy user control
	/// </summary>
	/// <seealso cref="T:System.Windows.Controls.UserControl" />
	/// <seealso cref="T:Prirodor.Base.Model.IBusy" />
	public class ContentPaneUserControl : UserControl, IBusy
	{
		/// <summary>
		/// The is busy property
		/// </summary>
		public static readonly DependencyProperty IsBusyProperty;

		/// <summary>
		/// The busy content property
		/// </summary>
		public static readonly DependencyProperty BusyContentProperty;

		/// <summary>
		/// Gets or sets whether this instance is busy.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is busy; otherwise, <c>false</c>.
		/// </value>
		public bool IsBusy
		{
			// Backed by a dependency property so bindings see changes.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (bool)GetValue(IsBusyProperty);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				SetValue(IsBusyProperty, value);
			}
		}

		/// <summary>
		/// The busy content
		/// </summary>
		public object BusyContent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetValue(BusyContentProperty);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				SetValue(BusyContentProperty, value);
			}
		}

		/// <summary>
		/// Occurs when the current instance becomes busy
		/// </summary>
		public event BusyEventHandler Busy;

		/// <summary>
		/// Triggered when the page is disconnected from the tree
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDisconnection()
		{
		}

		/// <summary>
		/// Triggered when the page is reconnected to the tree
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnReconnection()
		{
		}

		/// <summary>
		/// Triggered when the page is closed or unloaded
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnClosing()
		{
		}

		/// <summary>
		/// Sets this instance to a busy state.
		/// </summary>
		/// <exception cref="T:System.InvalidOperationException">The user control is already busy</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBusy(object text = null)
		{
			// Busy calls do not nest: a second SetBusy before ClearBusy throws.
			if (IsBusy)
			{
				throw new InvalidOperationException();
			}
			IsBusy = true;
			// With null text the previous BusyContent is kept, which is the default wait message
			// until some call sets another value.
			if (text != null)
			{
				// The content is set before the event is raised, so handlers read the new text.
				BusyContent = text;
			}
			// The event is raised after the state changes, so a handler reading IsBusy sees true.
			OnBusy(IsBusy, BusyContent);
		}

		/// <summary>
		/// Clears this instance from a busy state.
		/// </summary>
		/// <exception cref="T:System.InvalidOperationException">The user control is not busy</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearBusy()
		{
			// A ClearBusy without a matching SetBusy throws.
			if (!IsBusy)
			{
				throw new InvalidOperationException();
			}
			IsBusy = false;
			// BusyContent is passed unchanged, so handlers get the last message along with false.
			OnBusy(IsBusy, BusyContent);
		}

		/// <summary>
		/// Export table menu item on click handler
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Routed event parameters</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ExportTableMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			UIHelper.ExportTabularControlTable(sender);
		}

		/// <summary>
		/// Export object menu item on click handler
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Routed event parameters</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ExportObjectMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			UIHelper.ExportTabularControlResult(sender);
		}

		/// <summary>
		/// Toggle filter menu item on click handler
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Routed event parameters</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ToggleFilterMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			// The filter is toggled on the tabular control that owns the clicked menu item.
			DataFiltering.ToggleIsOpen(UIHelper.GetSenderTabularControl(sender));
		}

		/// <summary>
		/// Handles the OnContextMenuOpening event of the TabularControl control
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event parameters</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void TabularControl_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// The menu is rebuilt on each opening, so it reflects the control's current state.
			UIHelper.SetupTabularControlMenu(sender);
		}

		/// <summary>
		/// Raises the E:Busy event
		/// </summary>
		/// <param name="isBusy">A value indicating whether this instance is busy</param>
		/// <param name="busyContent">The content to display when busy</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBusy(bool isBusy, object busyContent)
		{
			// The handler is read once, so removing a subscriber during the call does no harm.
			Busy?.Invoke(this, new BusyEventArgs(isBusy, busyContent));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ContentPaneUserControl"/> class
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContentPaneUserControl()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ContentPaneUserControl()
		{
			// Registered without metadata, so the default is false (not busy).
			IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(ContentPaneUserControl));
			// The default content is the localized wait notice, read once when this type is first
			// used; a later culture change does not update it.
			BusyContentProperty = DependencyProperty.Register(nameof(BusyContent), typeof(object), typeof(ContentPaneUserControl), new PropertyMetadata(CommonResources.Notification_PleaseWait));
		}
	}
}
