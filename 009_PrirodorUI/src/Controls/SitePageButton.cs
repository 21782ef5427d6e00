/*
 * A WPF button tied to a SitePage with a separate drop-down part. Clicking the drop-down opens the
 * Popup, whose quick-access child is built on first use and then reused. When that child reports a
 * non-null result, the popup closes and the button re-raises the result as its own bubbling
 * QuickAccess event.
 */
namespace Prirodor.UI.Controls {
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;

	using Base.Model;

	using Common;
	using Common.WPF;

	using Libraries.Analysis;

	/// <summary>
	/// The template must supply a Button with this name, because OnApplyTemplate hooks the
	/// drop-down click to it.
	/// </summary>
	[TemplatePart(Name = PART_DropDown, Type = typeof(Button))]
	public class SitePageButton : Button {
		private const string PART_DropDown = "PART_DropDown";
		/// <summary>
		/// Bubbling lets ancestors handle quick-access results without holding a reference to this
		/// button.
		/// </summary>
		public static readonly RoutedEvent QuickAccessEvent = EventManager.RegisterRoutedEvent(nameof(QuickAccess), RoutingStrategy.Bubble, typeof(QuickAccessRoutedEventHandler), typeof(SitePageButton));
		public static readonly DependencyProperty PageProperty = DependencyProperty.Register(nameof(Page), typeof(SitePage), typeof(SitePageButton));
		public static readonly DependencyProperty PopupProperty = DependencyProperty.Register(nameof(Popup), typeof(Popup), typeof(SitePageButton));
		private readonly INavigation navigation;

		public INavigation Navigation => navigation;

		public event QuickAccessRoutedEventHandler QuickAccess {
			add => AddHandler(QuickAccessEvent, value);
			remove => RemoveHandler(QuickAccessEvent, value);
		}

		public SitePage Page {
			get => GetValue(PageProperty) as SitePage;
			set => SetValue(PageProperty, value);
		}

		public Popup Popup {
			get => GetValue(PopupProperty) as Popup;
			set => SetValue(PopupProperty, value);
		}

		static SitePageButton() => DefaultStyleKeyProperty.OverrideMetadata(typeof(SitePageButton), new FrameworkPropertyMetadata(typeof(SitePageButton)));

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			(GetTemplateChild(PART_DropDown) as Button).Click += Button_Click;
		}

		protected override void OnPreviewMouseWheel(MouseWheelEventArgs e) {
			base.OnPreviewMouseWheel(e);
			// A wheel turn while the pointer is outside the open popup closes it; over the popup
			// it stays open.
			if (!Popup.IsMouseOver && Popup.IsOpen) Popup.IsOpen = false;
		}

		private void QuickAccessControl_QuickAccess(object sender, QuickAccessRoutedEventArgs e) {
			Popup.IsOpen = false;
			// A null result only closes the popup and raises nothing.
			if (e.Result != null) WpfHelper.InvokeIfRequired(Dispatcher, () => {
				RaiseEvent(new QuickAccessRoutedEventArgs(QuickAccessEvent, e.Result));
			});
		}

		private void Button_Click(object sender, RoutedEventArgs e) {
			CreateQuickAccessControl();
			// Marking the click handled keeps it from bubbling up as this button's own Click.
			e.Handled = true;
		}

		private void CreateQuickAccessControl() {
			// The child is built once, so Page is copied only at that moment and later Page
			// changes don't reach it.
			if (Popup.Child == null) {
				var control = new SitePageQuickAccessControl();
				control.Page = Page;
				control.QuickAccess += QuickAccessControl_QuickAccess;
				Popup.Child = control;
			}
			Popup.IsOpen = true;
		}

		public SitePageButton() => navigation = Locator.Instance.GetInstance<INavigation>();
	}
}
