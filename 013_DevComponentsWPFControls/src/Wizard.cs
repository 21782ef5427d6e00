/*
 * Implements a page-by-page wizard on top of TransitioningSelector: each item is shown in a
 * WizardPage container, and the selected item becomes the read-only CurrentPage. Clicks on the
 * template's named buttons, the public Back/Next/Finish/Cancel/Help methods and the
 * MethodInvocationTrigger property all lead into the private Handle*Requested methods. Each of
 * those first asks a callback (the page's own, else the wizard's), then hands a request to the
 * current page or raises it as a routed event from the wizard. If nothing handles the request, it
 * changes SelectedItem or sets Result. A stack of items left by Next lets Back return along the
 * path actually taken, and it also drives the Auto state of the Back button. A non-null Result is
 * copied to the parent window's DialogResult.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

#endregion

namespace DevComponents.WPF.Controls
{
	public class Wizard:TransitioningSelector
	{
		#region Constructor

		static Wizard()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(Wizard), new FrameworkPropertyMetadata(typeof(Wizard)));
			// Coerces SelectedItem so that a value not yet among Items is appended first: to
			// ItemsSource when it is an IList, or straight to Items when there is no ItemsSource.
			// When ItemsSource is set but is not an IList, nothing is added. The value itself is
			// always returned unchanged, so Next(somePage) can move to a page that was never
			// declared and make it part of the collection.
			SelectedItemProperty.OverrideMetadata(typeof(Wizard), new FrameworkPropertyMetadata(null, null, (s, v) =>
				{
					if(v == null)
						return v;

					var wizard = (Wizard)s;

					if(!wizard.Items.Contains(v))
					{
						var list = wizard.ItemsSource as IList;
						if(list != null)
							list.Add(v);

						else if(wizard.ItemsSource == null)
							wizard.Items.Add(v);
					}

					return v;
				}));
		}

		public Wizard()
		{
			_NavigationStack = new Stack<object>();

			AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(HandleWizardButtonClick));
			// If the wizard unloads while Result is still null (neither Finish nor Cancel
			// completed), the result is recorded as false; HandleResultChanged still forwards it
			// only when the wizard reports being loaded.
			Unloaded += (s, e) =>
				{
					if(Result == null)
						Result = false;
				};
		}

		#endregion
		
		#region Public Properties

		/// <summary>
		/// Both flags are read only in OnApplyTemplate, so changing them later has no effect until
		/// the template is applied again.
		/// </summary>
		public bool ExtendParentWindowFrame { get; set; }
		public bool HideParentWindowIconAndTitle { get; set; }
		
		#endregion

		#region Events

		public event RoutedPropertyChangedEventHandler<object> CurrentPageChanged
		{
			add { AddHandler(CurrentPageChangedEvent, value); }
			remove { RemoveHandler(CurrentPageChangedEvent, value); }
		}

		public event WizardNavigationRequestEventHandler BackRequested
		{
			add { AddHandler(BackRequestedEvent, value); }
			remove { RemoveHandler(BackRequestedEvent, value); }
		}

		public event WizardEventHandler CancelRequested
		{
			add { AddHandler(CancelRequestedEvent, value); }
			remove { RemoveHandler(CancelRequestedEvent, value); }
		}

		public event WizardEventHandler FinishRequested
		{
			add { AddHandler(FinishRequestedEvent, value); }
			remove { RemoveHandler(FinishRequestedEvent, value); }
		}

		public event WizardEventHandler HelpRequested
		{
			add { AddHandler(HelpRequestedEvent, value); }
			remove { RemoveHandler(HelpRequestedEvent, value); }
		}

		public event WizardNavigationRequestEventHandler NextRequested
		{
			add { AddHandler(NextRequestedEvent, value); }
			remove { RemoveHandler(NextRequestedEvent, value); }
		}

		#endregion

		#region Routed Events

		public static readonly RoutedEvent CurrentPageChangedEvent =
			EventManager.RegisterRoutedEvent("CurrentPageChanged",
				RoutingStrategy.Bubble,
				typeof(RoutedPropertyChangedEventHandler<object>),
				typeof(Wizard));

		public static readonly RoutedEvent BackRequestedEvent =
			EventManager.RegisterRoutedEvent("BackRequested",
				RoutingStrategy.Bubble,
				typeof(WizardNavigationRequestEventHandler),
				typeof(Wizard));

		public static readonly RoutedEvent CancelRequestedEvent =
			EventManager.RegisterRoutedEvent("CancelRequested",
				RoutingStrategy.Bubble,
				typeof(WizardEventHandler),
				typeof(Wizard));

		public static readonly RoutedEvent FinishRequestedEvent =
			EventManager.RegisterRoutedEvent("FinishRequested",
				RoutingStrategy.Bubble,
				typeof(WizardEventHandler),
				typeof(Wizard));

		public static readonly RoutedEvent HelpRequestedEvent =
			EventManager.RegisterRoutedEvent("HelpRequested",
				RoutingStrategy.Bubble,
				typeof(WizardEventHandler),
				typeof(Wizard));

		public static readonly RoutedEvent NextRequestedEvent =
			EventManager.RegisterRoutedEvent("NextRequested",
				RoutingStrategy.Bubble,
				typeof(WizardNavigationRequestEventHandler),
				typeof(Wizard));
		#endregion
		
		#region Internal Control Networking
		/// <summary>
		/// Holds the items that Next moved away from, most recent on top. Back pops an entry only
		/// when its destination equals the top, and the Auto state of the Back button is enabled
		/// while the stack is non-empty.
		/// </summary>
		private readonly Stack<object> _NavigationStack;
		/// <summary>
		/// Template parts resolved in OnApplyTemplate; they stay null before that or when the
		/// template lacks the named part, and ApplyButtonState ignores null buttons.
		/// </summary>
		private ButtonBase _BackButton;
		private ButtonBase _NextButton;
		private ButtonBase _CancelButton;
		private ButtonBase _FinishButton;
		private ButtonBase _HelpButton;
		#endregion

		#region Styles, Keys

		public static readonly ComponentResourceKey BackButtonStyleKey =
			new ComponentResourceKey(typeof(Wizard), "BackButtonStyleKey");

		public static readonly ComponentResourceKey CommandButtonRegionBackgroundKey =
			new ComponentResourceKey(typeof(Wizard), "CommandButtonRegionBackgroundKey");

		public static readonly ComponentResourceKey HeaderRegionBackgroundKey =
			new ComponentResourceKey(typeof(Wizard), "HeaderRegionBackgroundKey");
		#endregion

		#region Dependency Properties

		/// <summary>
		/// Changing a button-state property applies it to the template button at once, even if the
		/// current page sets its own state; EnsureButtonStates lets the page's value win again at
		/// the next page change.
		/// </summary>
		public static readonly DependencyProperty BackButtonStateProperty = DependencyProperty.Register(
			"BackButtonState", typeof(WizardButtonState), typeof(Wizard), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
				{
					var wizard = (Wizard)s;
					wizard.ApplyButtonState(wizard._BackButton, (WizardButtonState)e.NewValue);
				}));

		public static readonly DependencyProperty BackRequestedCallbackProperty = DependencyProperty.Register(
			"BackRequestedCallback", typeof(WizardNavigationCallback), typeof(Wizard), new PropertyMetadata(null));

		public static readonly DependencyProperty ButtonContentTemplateProperty = DependencyProperty.Register(
			"ButtonContentTemplate", typeof(DataTemplate), typeof(Wizard), new PropertyMetadata(null));

		public static readonly DependencyProperty CancelButtonContentProperty = DependencyProperty.Register(
			"CancelButtonContent", typeof(object), typeof(Wizard), new PropertyMetadata("Cancel"));

		public static readonly DependencyProperty CancelButtonStateProperty = DependencyProperty.Register(
			"CancelButtonState", typeof(WizardButtonState), typeof(Wizard), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
				{
					var wizard = (Wizard)s;
					wizard.ApplyButtonState(wizard._CancelButton, (WizardButtonState)e.NewValue);
				}));

		public static readonly DependencyProperty CancelRequestedCallbackProperty = DependencyProperty.Register(
			"CancelRequestedCallback", typeof(Predicate<object>), typeof(Wizard), new PropertyMetadata(null));

		/// <summary>
		/// Read-only for callers; it is set only from PrepareContainerForItemOverride and
		/// OnSelectionChanged, and every change runs HandleCurrentPageChanged.
		/// </summary>
		private static readonly DependencyPropertyKey _CurrentPagePropertyKey =
			DependencyProperty.RegisterReadOnly("CurrentPage", typeof(WizardPage), typeof(Wizard), new PropertyMetadata(null, (s, e) =>
				((Wizard)s).HandleCurrentPageChanged((WizardPage)e.OldValue, (WizardPage)e.NewValue)));

		public static readonly DependencyProperty CurrentPageProperty = _CurrentPagePropertyKey.DependencyProperty;

		public static readonly DependencyProperty FinishButtonContentProperty = DependencyProperty.Register(
			"FinishButtonContent", typeof(object), typeof(Wizard), new PropertyMetadata("Finish"));

		public static readonly DependencyProperty FinishButtonStateProperty = DependencyProperty.Register(
			"FinishButtonState", typeof(WizardButtonState), typeof(Wizard), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
				{
					var wizard = (Wizard)s;
					wizard.ApplyButtonState(wizard._FinishButton, (WizardButtonState)e.NewValue);
				}));

		public static readonly DependencyProperty FinishRequestedCallbackProperty = DependencyProperty.Register(
			"FinishRequestedCallback", typeof(Predicate<object>), typeof(Wizard), new PropertyMetadata(null));

		public static readonly DependencyProperty HelpButtonContentProperty = DependencyProperty.Register(
			"HelpButtonContent", typeof(object), typeof(Wizard), new PropertyMetadata("Help"));

		public static readonly DependencyProperty HelpButtonStateProperty = DependencyProperty.Register(
			"HelpButtonState", typeof(WizardButtonState), typeof(Wizard), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
				{
					var wizard = (Wizard)s;
					wizard.ApplyButtonState(wizard._HelpButton, (WizardButtonState)e.NewValue);
				}));

		public static readonly DependencyProperty HelpRequestedCallbackProperty = DependencyProperty.Register(
			"HelpRequestedCallback", typeof(Action<object>), typeof(Wizard), new PropertyMetadata(null));

		public static readonly DependencyProperty IconTemplateProperty = DependencyProperty.Register(
			"IconTemplate", typeof(DataTemplate), typeof(Wizard), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Setting a trigger value runs the matching action, and the handler then resets the
		/// property to None later. A property-changed callback only fires on a real change, so this
		/// reset lets the same trigger, for example Next from a binding, fire again.
		/// </summary>
		public static readonly DependencyProperty MethodInvocationTriggerProperty = DependencyProperty.Register(
			"MethodInvocationTrigger", typeof(WizardMethodInvocationTrigger), typeof(Wizard), new PropertyMetadata(WizardMethodInvocationTrigger.None, (s, e) =>
				((Wizard)s).HandleMethodInvocationTriggerChanged((WizardMethodInvocationTrigger)e.NewValue)));

		public static readonly DependencyProperty NextButtonContentProperty = DependencyProperty.Register(
			"NextButtonContent", typeof(object), typeof(Wizard), new FrameworkPropertyMetadata("Next", FrameworkPropertyMetadataOptions.Inherits));

		public static readonly DependencyProperty NextButtonStateProperty = DependencyProperty.Register(
			"NextButtonState", typeof(WizardButtonState), typeof(Wizard), new PropertyMetadata(WizardButtonState.Auto, (s, e) =>
				{
					var wizard = (Wizard)s;
					wizard.ApplyButtonState(wizard._NextButton, (WizardButtonState)e.NewValue);
				}));

		public static readonly DependencyProperty NextRequestedCallbackProperty = DependencyProperty.Register(
			"NextRequestedCallback", typeof(WizardNavigationCallback), typeof(Wizard), new PropertyMetadata(null));

		/// <summary>
		/// Null is the "no outcome yet" state; Finish sets true, and Cancel or unloading without a
		/// result sets false.
		/// </summary>
		public static readonly DependencyProperty ResultProperty = DependencyProperty.Register(
			"Result", typeof(bool?), typeof(Wizard), new PropertyMetadata(null, (s, e) =>
				((Wizard)s).HandleResultChanged((bool?)e.NewValue)));

		#endregion

		#region Public Properties

		/// <summary>
		/// The setters use SetCurrentValue, so assigning from code changes the effective value
		/// without replacing a binding or style that supplies the property.
		/// </summary>
		public WizardButtonState BackButtonState
		{
			get { return (WizardButtonState)GetValue(BackButtonStateProperty); }
			set { SetCurrentValue(BackButtonStateProperty, value); }
		}

		public WizardNavigationCallback BackRequestedCallback
		{
			get { return (WizardNavigationCallback)GetValue(BackRequestedCallbackProperty); }
			set { SetCurrentValue(BackRequestedCallbackProperty, value); }
		}

		public DataTemplate ButtonContentTemplate
		{
			get { return (DataTemplate)GetValue(ButtonContentTemplateProperty); }
			set { SetCurrentValue(ButtonContentTemplateProperty, value); }
		}

		public object CancelButtonContent
		{
			get { return GetValue(CancelButtonContentProperty); }
			set { SetCurrentValue(CancelButtonContentProperty, value); }
		}

		public WizardButtonState CancelButtonState
		{
			get { return (WizardButtonState)GetValue(CancelButtonStateProperty); }
			set { SetCurrentValue(CancelButtonStateProperty, value); }
		}

		public Predicate<object> CancelRequestedCallback
		{
			get { return (Predicate<object>)GetValue(CancelRequestedCallbackProperty); }
			set { SetCurrentValue(CancelRequestedCallbackProperty, value); }
		}

		public WizardPage CurrentPage
		{
			get { return (WizardPage)GetValue(CurrentPageProperty); }
			// CurrentPage is registered read-only, so the write must go through the private key.
			private set { SetValue(_CurrentPagePropertyKey, value); }
		}

		public object FinishButtonContent
		{
			get { return GetValue(FinishButtonContentProperty); }
			set { SetCurrentValue(FinishButtonContentProperty, value); }
		}

		public WizardButtonState FinishButtonState
		{
			get { return (WizardButtonState)GetValue(FinishButtonStateProperty); }
			set { SetCurrentValue(FinishButtonStateProperty, value); }
		}

		public Predicate<object> FinishRequestedCallback
		{
			get { return (Predicate<object>)GetValue(FinishRequestedCallbackProperty); }
			set { SetCurrentValue(FinishRequestedCallbackProperty, value); }
		}

		public object HelpButtonContent
		{
			get { return GetValue(HelpButtonContentProperty); }
			set { SetCurrentValue(HelpButtonContentProperty, value); }
		}

		public WizardButtonState HelpButtonState
		{
			get { return (WizardButtonState)GetValue(HelpButtonStateProperty); }
			set { SetCurrentValue(HelpButtonStateProperty, value); }
		}

		public Action<object> HelpRequestedCallback
		{
			get { return (Action<object>)GetValue(HelpRequestedCallbackProperty); }
			set { SetCurrentValue(HelpRequestedCallbackProperty, value); }
		}

		public DataTemplate IconTemplate
		{
			get { return (DataTemplate)GetValue(IconTemplateProperty); }
			set { SetCurrentValue(IconTemplateProperty, value); }
		}

		public WizardMethodInvocationTrigger MethodInvocationTrigger
		{
			get { return (WizardMethodInvocationTrigger)GetValue(MethodInvocationTriggerProperty); }
			set { SetCurrentValue(MethodInvocationTriggerProperty, value); }
		}

		public object NextButtonContent
		{
			get { return GetValue(NextButtonContentProperty); }
			set { SetCurrentValue(NextButtonContentProperty, value); }
		}

		public WizardButtonState NextButtonState
		{
			get { return (WizardButtonState)GetValue(NextButtonStateProperty); }
			set { SetCurrentValue(NextButtonStateProperty, value); }
		}

		public WizardNavigationCallback NextRequestedCallback
		{
			get { return (WizardNavigationCallback)GetValue(NextRequestedCallbackProperty); }
			set { SetCurrentValue(NextRequestedCallbackProperty, value); }
		}

		public bool? Result
		{
			get { return (bool?)GetValue(ResultProperty); }
			set { SetCurrentValue(ResultProperty, value); }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Looks up the five named buttons again on every template application. Button states are
		/// not re-applied here; they are applied on the next page change or button-state property
		/// change.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_BackButton = GetTemplateChild("BackButton") as ButtonBase;
			_CancelButton = GetTemplateChild("CancelButton") as ButtonBase;
			_FinishButton = GetTemplateChild("FinishButton") as ButtonBase;
			_HelpButton = GetTemplateChild("HelpButton") as ButtonBase;
			_NextButton = GetTemplateChild("NextButton") as ButtonBase;

			if(ExtendParentWindowFrame)
			{
				var headerGrid = GetTemplateChild("HeaderGrid") as FrameworkElement;
				if(headerGrid != null)
				{
					// Each time the header resizes, its new height becomes the top inset passed to
					// the window's ExtendFrameIntoClientArea; for example, a 60-pixel header gives
					// Thickness(0, 60, 0, 0).
					headerGrid.SizeChanged += (s, e) =>
					{
						var parentWindow = Window.GetWindow(this);
						if(parentWindow != null)
							parentWindow.ExtendFrameIntoClientArea(new Thickness(0, e.NewSize.Height, 0, 0));
					};
				}
			}

			if(HideParentWindowIconAndTitle)
			{
				// Window.GetWindow is called once at template time, so if the wizard is not yet
				// inside a window nothing is hidden.
				var parentWindow = Window.GetWindow(this);
				if(parentWindow != null)
					parentWindow.HideWindowIconAndTitle(true, true);
			}
		}

		#endregion

		#region Base Overrides

		/// <summary>
		/// Items that are already WizardPage objects serve as their own containers; any other item
		/// gets a new WizardPage from GetContainerForItemOverride.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is WizardPage;
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new WizardPage();
		}

		/// <summary>
		/// For each shared property the container has not set itself (as reported by IsUnsetValue),
		/// binds the container to the wizard's value. Page-level settings therefore win, and every
		/// other page follows the wizard; the page also receives a back reference through
		/// ParentWizard.
		/// </summary>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			base.PrepareContainerForItemOverride(element, item);

			if(IconTemplateProperty.IsUnsetValue(element))
				element.Bind(IconTemplateProperty, this, IconTemplateProperty);

			if(NextButtonContentProperty.IsUnsetValue(element))
				element.Bind(NextButtonContentProperty, this, "NextButtonContent");

			var wizardPage = (WizardPage)element;

			wizardPage.ParentWizard = this;

			if(WizardPage.HelpButtonContentProperty.IsUnsetValue(wizardPage))
				wizardPage.Bind(WizardPage.HelpButtonContentProperty, this, HelpButtonContentProperty);

			if(WizardPage.CancelButtonContentProperty.IsUnsetValue(wizardPage))
				wizardPage.Bind(WizardPage.CancelButtonContentProperty, this, CancelButtonContentProperty);

			if(WizardPage.NextButtonContentProperty.IsUnsetValue(wizardPage))
				wizardPage.Bind(WizardPage.NextButtonContentProperty, this, NextButtonContentProperty);

			if(WizardPage.FinishButtonContentProperty.IsUnsetValue(wizardPage))
				wizardPage.Bind(WizardPage.FinishButtonContentProperty, this, FinishButtonContentProperty);

			// A container that arrives already selected, such as a page marked IsSelected in
			// markup, makes its item the selection. Then whichever item matches SelectedItem is
			// marked selected and becomes CurrentPage. This covers selections made before
			// containers existed, when OnSelectionChanged could not find a container.
			if(wizardPage.IsSelected)
				SelectedItem = item;

			if(item == SelectedItem)
			{
				wizardPage.IsSelected = true;
				CurrentPage = wizardPage;
			}
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);

			// ContainerFromItem returns null while the container is not generated yet; in that
			// case CurrentPage is set later by PrepareContainerForItemOverride, when the matching
			// container is prepared.
			CurrentPage = SelectedItem != null ? (WizardPage)ItemContainerGenerator.ContainerFromItem(SelectedItem) : null;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// The public navigation methods run the same path as the template buttons, including
		/// callbacks, routed requests and Handled checks.
		/// </summary>
		public void Back()
		{
			HandleNavigateBackRequested();
		}

		public void Next(object nextPage = null)
		{
			HandleNavigateNextRequested(nextPage);
		}

		public void Finish()
		{
			HandleFinishRequested();
		}

		public void Cancel()
		{
			HandleCancelRequested();
		}

		public void Help()
		{
			HandleHelpRequested();
		}

		#endregion

		#region On Event Methods

		protected virtual void OnCurrentPageChanged(RoutedPropertyChangedEventArgs<object> args)
		{
			RaiseEvent(args);
		}

		/// <summary>
		/// Each request goes to the current page when there is one; without a page, it is raised as
		/// a routed event from the wizard. The caller reads Handled and, for navigation,
		/// Destination from the same args afterwards.
		/// </summary>
		protected virtual void OnBackRequested(WizardNavigationRequestEventArgs args)
		{
			if(CurrentPage != null)
				CurrentPage.OnNavigateBackRequested(args);
			else
				RaiseEvent(args);
		}

		protected virtual void OnNextRequested(WizardNavigationRequestEventArgs args)
		{
			if(CurrentPage != null)
				CurrentPage.OnNextRequested(args);
			else
				RaiseEvent(args);
		}

		protected virtual void OnCancelRequested(WizardEventArgs args)
		{
			if(CurrentPage != null)
				CurrentPage.OnCancelRequested(args);
			else
				RaiseEvent(args);
		}

		protected virtual void OnFinishRequested(WizardEventArgs args)
		{
			if(CurrentPage != null)
				CurrentPage.OnFinishRequested(args);
			else
				RaiseEvent(args);
		}

		protected virtual void OnHelpRequested(WizardEventArgs args)
		{
			if(CurrentPage != null)
				CurrentPage.OnHelpRequested(args);
			else
				RaiseEvent(args);
		}

		#endregion

		#region Internal Control Networking
		/// <summary>
		/// Apply one state to a single template button through ApplyButtonState; a null button is
		/// ignored.
		/// </summary>
		internal void ApplyBackButtonState(WizardButtonState state) { ApplyButtonState(_BackButton, state); }
		internal void ApplyCancelButtonState(WizardButtonState state) { ApplyButtonState(_CancelButton, state); }
		internal void ApplyFinishButtonState(WizardButtonState state) { ApplyButtonState(_FinishButton, state); }
		internal void ApplyHelpButtonState(WizardButtonState state) { ApplyButtonState(_HelpButton, state); }
		internal void ApplyNextButtonState(WizardButtonState state) { ApplyButtonState(_NextButton, state); }
		#endregion

		#region Private Methods

		/// <summary>
		/// Forwards only non-null results, and only when both the wizard and its window are loaded.
		/// Setting DialogResult throws InvalidOperationException when the window was not shown with
		/// ShowDialog; the exception is swallowed, so the wizard also works inside an ordinary
		/// window.
		/// </summary>
		private void HandleResultChanged(bool? result)
		{
			if(result == null)
				return;

			if(!IsLoaded)
				return;

			var parentWindow = Window.GetWindow(this);
			if(parentWindow == null || !parentWindow.IsLoaded)
				return;

			try
			{
				parentWindow.DialogResult = result;
			}
			catch(InvalidOperationException)
			{
			}
		}

		/// <summary>
		/// ButtonBase.Click bubbles up from every button inside the wizard, including buttons in
		/// page content. Only the five template buttons are acted on and marked handled; any other
		/// click passes through untouched.
		/// </summary>
		private void HandleWizardButtonClick(object sender, RoutedEventArgs e)
		{
			var originalSender = e.OriginalSource as ButtonBase;

			if(originalSender == _BackButton)
				Back();
			else if(originalSender == _CancelButton)
				Cancel();
			else if(originalSender == _FinishButton)
				Finish();
			else if(originalSender == _NextButton)
				Next();
			else if(originalSender == _HelpButton)
				Help();
			else
				return;

			e.Handled = true;
		}

		private void HandleMethodInvocationTriggerChanged(WizardMethodInvocationTrigger trigger)
		{
			switch(trigger)
			{
				case WizardMethodInvocationTrigger.Back:
					Back();
					break;
				case WizardMethodInvocationTrigger.Cancel:
					Cancel();
					break;
				case WizardMethodInvocationTrigger.Finish:
					Finish();
					break;
				case WizardMethodInvocationTrigger.Help:
					Help();
					break;
				case WizardMethodInvocationTrigger.Next:
					Next();
					break;
				default:
					return;
			}

			// Runs after the current change notification completes and returns the trigger to
			// None, so the next assignment of a trigger value counts as a change.
			Dispatcher.BeginInvoke(new Action(() =>
				MethodInvocationTrigger = WizardMethodInvocationTrigger.None));
		}

		/// <summary>
		/// The default destination is the top of the navigation stack, or null when it is empty. A
		/// callback (the page's, else the wizard's) may replace it, and returning null cancels.
		/// Example: Next from A to B pushes A; Back on B peeks A, the callback and handlers leave
		/// it, A is popped and selected.
		/// </summary>
		private void HandleNavigateBackRequested()
		{
			var currentItem = SelectedItem;
			var nextItem = _NavigationStack.Count > 0 ? _NavigationStack.Peek() : null;

			var callback = (CurrentPage != null ? CurrentPage.BackRequestedCallback : null) ?? BackRequestedCallback;
			if(callback != null)
			{
				nextItem = callback(currentItem, nextItem);
				if(nextItem == null)
					return;
			}

			var args = new WizardNavigationRequestEventArgs(BackRequestedEvent, this, currentItem, nextItem);
			OnBackRequested(args);

			if(args.Handled || args.Destination == null)
				return;

			// Pops only when going back to the remembered item; a callback or handler that
			// redirects elsewhere leaves the stack as it was.
			if(_NavigationStack.Count > 0 && args.Destination == _NavigationStack.Peek())
				_NavigationStack.Pop();

			SelectedItem = args.Destination;
		}

		/// <summary>
		/// A cancel callback that returns false vetoes the request, and so does a handler that
		/// marks the args handled; otherwise the wizard ends with Result = false.
		/// </summary>
		private void HandleCancelRequested()
		{
			var currentItem = SelectedItem;

			var callback = (CurrentPage != null ? CurrentPage.CancelRequestedCallback : null) ?? CancelRequestedCallback;
			if(callback != null && !callback(currentItem))
				return;

			var args = new WizardEventArgs(CancelRequestedEvent, this, currentItem);
			OnCancelRequested(args);

			if(args.Handled)
				return;

			Result = false;
		}

		/// <summary>
		/// Without an explicit target, the default is the item after the current one. With three
		/// items and index 2 selected, nextIndex is 3, which is not below Count, so the default
		/// stays null. With nothing selected, IndexOf gives -1 and the first item is chosen. A
		/// callback can override this target, and returning null stops navigation.
		/// </summary>
		private void HandleNavigateNextRequested(object nextItem = null)
		{
			var currentItem = SelectedItem;

			if(nextItem == null)
			{
				var currentIndex = Items.IndexOf(currentItem);
				var nextIndex = currentIndex + 1;

				if(nextIndex < Items.Count)
					nextItem = Items[nextIndex];
			}

			var callback = (CurrentPage != null ? CurrentPage.NextRequestedCallback : null) ?? NextRequestedCallback;
			if(callback != null)
			{
				nextItem = callback(currentItem, nextItem);
				if(nextItem == null)
					return;
			}

			var args = new WizardNavigationRequestEventArgs(NextRequestedEvent, this, currentItem, nextItem);
			OnNextRequested(args);

			if(args.Handled || args.Destination == null)
				return;

			// The page being left is pushed before the selection changes, so the Back button's
			// Auto state, evaluated during the page change, already sees the new stack depth.
			_NavigationStack.Push(currentItem);
			SelectedItem = args.Destination;
		}

		/// <summary>
		/// As with Cancel, a false callback result or a handled request stops here; otherwise
		/// Result becomes true, which may close a dialog window.
		/// </summary>
		private void HandleFinishRequested()
		{
			var callback = (CurrentPage != null ? CurrentPage.FinishRequestedCallback : null) ?? FinishRequestedCallback;
			if(callback != null && !callback(SelectedItem))
				return;

			var args = new WizardEventArgs(FinishRequestedEvent, this, SelectedItem);
			OnFinishRequested(args);

			if(args.Handled)
				return;

			Result = true;
		}

		/// <summary>
		/// The help callback is informational and cannot veto; the request is always routed
		/// afterwards, and no state changes.
		/// </summary>
		private void HandleHelpRequested()
		{
			var callback = (CurrentPage != null ? CurrentPage.HelpRequestedCallback : null) ?? HelpRequestedCallback;
			if(callback != null)
				callback(SelectedItem);

			var args = new WizardEventArgs(HelpRequestedEvent, this, SelectedItem);
			OnHelpRequested(args);
		}

		/// <summary>
		/// Deselects the old page, selects the new one and refreshes all five buttons before
		/// announcing the change. When the new page is null, only the deselection happens and no
		/// event is raised.
		/// </summary>
		private void HandleCurrentPageChanged(WizardPage oldPage, WizardPage newCurrentPage)
		{
			if(oldPage != null)
				oldPage.IsSelected = false;

			if(newCurrentPage == null)
				return;

			newCurrentPage.IsSelected = true;
			EnsureButtonStates(newCurrentPage);

			OnCurrentPageChanged(new RoutedPropertyChangedEventArgs<object>(oldPage, newCurrentPage, CurrentPageChangedEvent));
		}

		/// <summary>
		/// Each button takes the page's own state when the page sets one, otherwise the wizard-wide
		/// state.
		/// </summary>
		private void EnsureButtonStates(WizardPage currentPage)
		{
			ApplyBackButtonState(WizardPage.BackButtonStateProperty.IsUnsetValue(currentPage) ? BackButtonState : currentPage.BackButtonState);
			ApplyCancelButtonState(WizardPage.CancelButtonStateProperty.IsUnsetValue(currentPage) ? CancelButtonState : currentPage.CancelButtonState);
			ApplyFinishButtonState(WizardPage.FinishButtonStateProperty.IsUnsetValue(currentPage) ? FinishButtonState : currentPage.FinishButtonState);
			ApplyHelpButtonState(WizardPage.HelpButtonStateProperty.IsUnsetValue(currentPage) ? HelpButtonState : currentPage.HelpButtonState);
			ApplyNextButtonState(WizardPage.NextButtonStateProperty.IsUnsetValue(currentPage) ? NextButtonState : currentPage.NextButtonState);
		}

		/// <summary>
		/// Hidden only collapses the button and leaves IsEnabled as it was; Auto hands the decision
		/// to ApplyButtonStateAuto.
		/// </summary>
		private void ApplyButtonState(ButtonBase button, WizardButtonState state)
		{
			if(button == null)
				return;

			switch(state)
			{
				case WizardButtonState.Disabled:
					button.Visibility = Visibility.Visible;
					button.IsEnabled = false;
					break;
				case WizardButtonState.Enabled:
					button.Visibility = Visibility.Visible;
					button.IsEnabled = true;
					break;
				case WizardButtonState.Hidden:
					button.Visibility = Visibility.Collapsed;
					break;
				case WizardButtonState.Auto:
					ApplyButtonStateAuto(button);
					break;
			}
		}

		/// <summary>
		/// Auto rules: Help is collapsed, Cancel is always available, and Back is enabled only
		/// after a forward step. Finish shows only on the last item, and Next shows on every item
		/// before it. With three items at index 0, Next is enabled and Finish is collapsed; at
		/// index 2, the reverse is true.
		/// </summary>
		private void ApplyButtonStateAuto(ButtonBase button)
		{
			if(button == _HelpButton)
				button.Visibility = Visibility.Collapsed;
			else if(button == _CancelButton)
			{
				button.Visibility = Visibility.Visible;
				button.IsEnabled = true;
			}
			else if(button == _BackButton)
			{
				button.Visibility = Visibility.Visible;
				button.IsEnabled = _NavigationStack.Count > 0;
			}
			else if(button == _FinishButton)
			{
				var selectedIndex = Items.IndexOf(SelectedItem);

				button.IsEnabled = selectedIndex == Items.Count - 1;
				button.Visibility = button.IsEnabled ? Visibility.Visible : Visibility.Collapsed;
			}
			else if(button == _NextButton)
			{
				var selectedIndex = Items.IndexOf(SelectedItem);

				button.IsEnabled = selectedIndex >= 0 && selectedIndex < Items.Count - 1;
				button.Visibility = button.IsEnabled ? Visibility.Visible : Visibility.Collapsed;
			}
		}
		#endregion
	}
}
