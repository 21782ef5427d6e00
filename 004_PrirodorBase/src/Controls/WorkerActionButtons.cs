/*
 * Exposes the bindable settings a template needs to show start and stop actions for an
 * IToolWorker, with its look coming from the default style keyed to this type. The properties are
 * plain dependency properties with no change callbacks. When no value is set, the disabled-start
 * text, the stop help text and the icon fall back to shared resources and a load icon, and the
 * control starts 120 units wide.
 */
namespace Prirodor.Base.Controls
{
	using Prirodor.Base.Model;
	using Prirodor.Base.UI;

	using System.Windows;
	using System.Windows.Controls;

	public class WorkerActionButtons : Control
	{
		public static readonly DependencyProperty ToolWorkerProperty;
		public static readonly DependencyProperty StartTitleProperty;
		public static readonly DependencyProperty StartHelpTextProperty;
		public static readonly DependencyProperty StartDisabledTextProperty;
		public static readonly DependencyProperty StopHelpTextProperty;
		public static readonly DependencyProperty StartIconProperty;

		public IToolWorker ToolWorker
		{
			get { return GetValue(ToolWorkerProperty) as IToolWorker; }
			set { SetValue(ToolWorkerProperty, value); }
		}

		public string StartTitle
		{
			get { return GetValue(StartTitleProperty) as string; }
			set { SetValue(StartTitleProperty, value); }
		}

		public string StopHelpText
		{
			get { return GetValue(StopHelpTextProperty) as string; }
			set { SetValue(StopHelpTextProperty, value); }
		}

		public string StartDisabledText
		{
			get { return GetValue(StartDisabledTextProperty) as string; }
			set { SetValue(StartDisabledTextProperty, value); }
		}

		public string StartHelpText
		{
			get { return GetValue(StartHelpTextProperty) as string; }
			set { SetValue(StartHelpTextProperty, value); }
		}

		public VectorIcon StartIcon
		{
			get { return (VectorIcon)GetValue(StartIconProperty); }
			set { SetValue(StartIconProperty, value); }
		}

		static WorkerActionButtons()
		{
			ToolWorkerProperty = DependencyProperty.Register(nameof(ToolWorker), typeof(IToolWorker), typeof(WorkerActionButtons));
			StartTitleProperty = DependencyProperty.Register(nameof(StartTitle), typeof(string), typeof(WorkerActionButtons));
			StartHelpTextProperty = DependencyProperty.Register(nameof(StartHelpText), typeof(string), typeof(WorkerActionButtons));
			// An unset StartDisabledText falls back to the shared resource text; this default is
			// read once, when the type is initialized.
			StartDisabledTextProperty = DependencyProperty.Register(nameof(StartDisabledText), typeof(string), typeof(WorkerActionButtons), new PropertyMetadata(Common.Res.CommonResources.Help_Disabled_NotSpecifiedSource));
			StopHelpTextProperty = DependencyProperty.Register(nameof(StopHelpText), typeof(string), typeof(WorkerActionButtons), new PropertyMetadata(Common.Res.CommonResources.Help_StopWorker));
			// The default icon is VectorIcon.Load as read at type initialization, and that one
			// value serves as the default for every instance.
			StartIconProperty = DependencyProperty.Register(nameof(StartIcon), typeof(VectorIcon), typeof(WorkerActionButtons), new PropertyMetadata(VectorIcon.Load));

			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WorkerActionButtons), new FrameworkPropertyMetadata(typeof(WorkerActionButtons)));
		}

		/// <summary>
		/// Width is set as a local value, so it outranks a Width from a style, while a Width set on
		/// the instance in markup is applied after construction and replaces it.
		/// </summary>
		public WorkerActionButtons() => Width = 120;
	}
}
