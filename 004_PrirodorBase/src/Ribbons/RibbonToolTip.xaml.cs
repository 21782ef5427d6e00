/*
 * A ribbon tooltip that appends a keyboard shortcut to its header and flags premium features the
 * current license cannot use. Changes to Header and to Shortcut both run Format. While Format
 * writes the new header it sets a suspend flag, so the change it triggers is not formatted a
 * second time. Changes to PremiumFeature recompute the private ShowIsPremiumFeature flag from the
 * license manager.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;
using Common;

namespace Prirodor.Base.Ribbons {
	public partial class RibbonToolTip {
		public static readonly DependencyProperty ShortcutProperty = DependencyProperty.Register(nameof(Shortcut), typeof(string), typeof(RibbonToolTip), new PropertyMetadata(null, OnShortcutChanged));
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(RibbonToolTip));
		public static readonly DependencyProperty DisabledTextProperty = DependencyProperty.Register(nameof(DisabledText), typeof(string), typeof(RibbonToolTip));
		public static readonly DependencyProperty PremiumFeatureProperty = DependencyProperty.Register(nameof(PremiumFeature), typeof(bool), typeof(RibbonToolTip), new PropertyMetadata(OnPremiumPropertyChanged));
		public static readonly DependencyProperty IsWorkerStarterProperty = DependencyProperty.Register(nameof(IsWorkerStarter), typeof(bool), typeof(RibbonToolTip));
		/// <summary>
		/// Private derived flag. It is true only when PremiumFeature is set and the license manager
		/// denies premium access.
		/// </summary>
		static readonly DependencyProperty ShowIsPremiumFeatureProperty = DependencyProperty.Register(nameof(ShowIsPremiumFeature), typeof(bool), typeof(RibbonToolTip));
		/// <summary>
		/// Is true only while Format is writing Header, so the header change that write causes
		/// returns from Format at once.
		/// </summary>
		bool suspend;

		public string Shortcut {
			get => this.GetValue(ShortcutProperty) as string;
			set => this.SetValue(ShortcutProperty, value);
		}

		public string Text {
			get => this.GetValue(TextProperty) as string;
			set => this.SetValue(TextProperty, value);
		}

		public string DisabledText {
			get => this.GetValue(DisabledTextProperty) as string;
			set => this.SetValue(DisabledTextProperty, value);
		}

		public bool PremiumFeature {
			get => (bool)this.GetValue(PremiumFeatureProperty);
			set => this.SetValue(PremiumFeatureProperty, value);
		}

		public bool IsWorkerStarter {
			get => (bool)this.GetValue(IsWorkerStarterProperty);
			set => this.SetValue(IsWorkerStarterProperty, value);
		}

		bool ShowIsPremiumFeature {
			get => (bool)this.GetValue(ShowIsPremiumFeatureProperty);
			set => this.SetValue(ShowIsPremiumFeatureProperty, value);
		}

		public IAppHub AppHub { get; }
		readonly ILicensesManager licenses;

		[Obsolete]
		public new object? Content => null; // not supported, use Text property instead

		public RibbonToolTip() {
			this.licenses = Common.Locator.Instance.GetInstance<ILicensesManager>();
			this.AppHub = Common.Locator.Instance.GetInstance<IAppHub>();
			this.InitializeComponent();
			this.MaxWidth = 250d;

			// Header is an inherited property with no change callback in this class. The
			// descriptor hook makes every header assignment run Format.
			DependencyPropertyDescriptor.FromProperty(HeaderProperty, typeof(RibbonToolTip)).AddValueChanged(this, OnHeaderChanged);
		}

		void Format() {
			if (this.suspend)
				return;

			// A null or empty shortcut leaves the header as it is. Example: Header "Copy" with
			// Shortcut "Ctrl+C" becomes "Copy (Ctrl+C)".
			if (!string.IsNullOrEmpty(this.Shortcut))
				using (new Suspend(x => this.suspend = x))
					this.Header = string.Format("{0} ({1})", this.Header, this.Shortcut);
		}

		void OnHeaderChanged(object? sender, EventArgs e)
			=> this.Format();

		static void OnShortcutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
			=> ((RibbonToolTip)d).OnShortcutChanged();
		void OnShortcutChanged()
			=> this.Format();

		static void OnPremiumPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
			=> ((RibbonToolTip)d).OnPremiumPropertyChanged();
		/// <summary>
		/// Runs only when PremiumFeature changes. PremiumFeature defaults to false, and in that
		/// case ShowIsPremiumFeature keeps its own default of false.
		/// </summary>
		void OnPremiumPropertyChanged()
			=> this.ShowIsPremiumFeature = this.PremiumFeature && !this.licenses.CanAccessPremiumFeature;
	}
}
