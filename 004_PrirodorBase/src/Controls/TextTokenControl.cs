/*
 * Base for token controls that show one member of their data context; each subclass supplies the
 * element, its target property and a binding mode, from which a binding to MemberPath is built on
 * load.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Common.WPF;

namespace Prirodor.Base.Controls
{
	public abstract class TextTokenControl : System.Windows.Controls.UserControl
	{
		public static readonly DependencyProperty MemberPathProperty =
			DependencyProperty.Register(nameof(MemberPath), typeof(string),
				typeof(TextTokenControl));

		protected abstract FrameworkElement ItemElement { get; }

		protected abstract DependencyProperty Property { get; }
		protected abstract System.Windows.Data.BindingMode BindingMode { get; }

		public string MemberPath
		{
			get => GetValue(MemberPathProperty) as string;
			set => SetValue(MemberPathProperty, value);
		}

		public TextTokenControl()
		{
			// Deferred to Loaded because subclass constructors call InitializeComponent after this
			// base constructor, so ItemElement is still unset here; binding updates the source on
			// every property change.
			Loaded += (c, d) =>
			{
				WpfHelper.SetupBinding(ItemElement, Property, MemberPath, DataContext,
					BindingMode, null, null, UpdateSourceTrigger.PropertyChanged, null, null, false);
			};
		}
	}
}
