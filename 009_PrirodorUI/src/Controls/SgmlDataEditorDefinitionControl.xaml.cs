/*
 * Code-behind for the SGML data extraction definition editor. The constructor fills the data
 * format and targets combo boxes from their enumerations. Each time the control becomes visible,
 * it queues focus into its text box.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Prirodor.API.Content;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base;
using Prirodor.Base.Controls;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Libraries.Projects;
using CommonServiceLocator;
using static Common.Res.CommonResources;
using Common;

namespace Prirodor.UI.Controls
{
	public partial class SgmlDataExtractionDefinitionControl
	{
		/// <summary>
		/// The default of true keeps autocomplete on unless a binding or setter turns it off.
		/// </summary>
		public static readonly DependencyProperty AutoCompleteEnabledProperty =
			DependencyProperty.Register("AutoCompleteEnabled", typeof(bool),
				typeof(SgmlDataExtractionDefinitionControl), new PropertyMetadata(true));
		public bool AutoCompleteEnabled
		{
			get { return (bool)GetValue(AutoCompleteEnabledProperty); }
			set { SetValue(AutoCompleteEnabledProperty, value); }
		}

		public SgmlDataExtractionDefinitionControl()
		{
			InitializeComponent();
			_dataFormatComboBox.ItemsSource = EnumDescription<SgmlDataExtractionDataFormat>.Generate(false);
			_targetsComboBox.ItemsSource =
				EnumDescription<SgmlDataExtractionTargets>.Generate(new SgmlDataExtractionTargets[] { SgmlDataExtractionTargets.None }, default(EnumDescriptionOption), false);
			IsVisibleChanged += OnVisibleChanged;
		}

		private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
		{
			if ((bool)args.NewValue)
			{
				// ContextIdle priority holds the focus call until higher-priority dispatcher work,
				// such as layout and rendering, is done, so the newly shown text box can take
				// focus.
				Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() => _textBox.FocusInside()));
			}
		}
	}
}
