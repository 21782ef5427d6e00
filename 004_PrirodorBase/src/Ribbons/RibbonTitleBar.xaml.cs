/*
 * Fills the ribbon title bar's quick access toolbar when the control first loads. It adds a help
 * button if the hosting window has a help link, then the caller-supplied quick items, then a
 * feedback button at the end when ShowFeedback is true. Each added element gets a key tip numbered
 * from 1 in the order it is added.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WpfRibbon;
using static System.Windows.Window;
using static Prirodor.Base.UI.UIHelper;

namespace Prirodor.Base.Ribbons {
	public partial class RibbonTitleBar {
		public static readonly DependencyProperty ShowFeedbackProperty = DependencyProperty.Register(nameof(ShowFeedback), typeof(bool), typeof(RibbonTitleBar), new PropertyMetadata(BooleanBoxes.True));
		public bool ShowFeedback {
			get => (bool)this.GetValue(ShowFeedbackProperty);
			set => this.SetValue(ShowFeedbackProperty, value);
		}

		/// <summary>
		/// Callers fill this collection before the bar loads, because OnLoaded copies it into the
		/// toolbar only once.
		/// </summary>
		readonly Collection<UIElement> additionalQuickItems;
		public Collection<UIElement> QuickItems => this.additionalQuickItems;
		readonly INavigation navigation;

		public RibbonTitleBar() {
			this.additionalQuickItems = new();
			this.navigation = Common.Locator.Instance.GetInstance<INavigation>();
			this.InitializeComponent();
			UIHelper.ApplyScheme(this);
			this.Loaded += OnLoaded;
		}

		void OnLoaded(object? sender, RoutedEventArgs e) {
			if (WpfHelper.IsInDesignMode(this))
				return;

			// The cast needs the host window to be a WindowBase, which supplies HelpLink; a bar
			// with no window at all fails with InvalidOperationException.
			var window = (WindowBase?)GetWindow(this);
			if (window is null)
				throw new InvalidOperationException();

			this.Loaded -= OnLoaded;

			// Numbering example: with a help link, two quick items and ShowFeedback on, the key
			// tips are help "1", items "2" and "3", feedback "4".
			int i = 1;

			if (window.HelpLink.HasValue) {
				var button = new ButtonDropDown {
					Header = CommonResources.Title_Help,
					Style = GetStyle(AppStyle.RibbonQuickAccessButton),
					Image = VectorIcon.QuickHelp.ToImage(VectorIconSize.S16),
					ToolTip = CommonResources.Help_ShowHelpForPane,
					Command = this.navigation.HelpCommand,
					CommandParameter = window.HelpLink.Value,
				};
				SetKeyTip(button, i.ToString(CultureInfo.InvariantCulture));

				this._qat.Items.Add(button);
				++i;
			}

			// The handler is detached above, so a second Loaded event (e.g. after the bar is
			// re-parented) does not add another feedback button or re-add items to the toolbar.
			if (this.ShowFeedback)
				this.QuickItems.Add(new FeedbackQuickButton());

			foreach (var c in this.QuickItems) {
				SetKeyTip(c, i.ToString(CultureInfo.InvariantCulture));
				this._qat.Items.Add(c);
				++i;
			}
		}
	}
}
