using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Common;
using Common.WPF;

using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;

namespace Prirodor.UI.Dialogs
{
	/// <summary>
	/// Position selection
	/// </summary>
	public class ChooseSourcePositionDialog : WindowBase, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// Available positions
		/// </summary>
		public IEnumerable<ISourcePosition> Positions
		{
			get { return GetValue(PositionsProperty) as IEnumerable<ISourcePosition>; }
			set { SetValue(PositionsProperty, value); }
		}
		/// <summary>
		/// Available positions property
		/// </summary>
		public static readonly DependencyProperty PositionsProperty;

		
		/// <summary>
		/// Constructor
		/// </summary>
		public ChooseSourcePositionDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Open the dialog
		/// </summary>
		public static ISourcePosition Choose(IHasSourcePositions item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			var wnd = new ChooseSourcePositionDialog();
			Locator.Instance.GetInstance<IAppHub>().RegisterWindow(wnd);
			wnd.Positions = item.SourcePositions;
			wnd.ShowDialog();
			return wnd.result;
		}

		
		/// <summary>
		/// Position selected
		/// </summary>
		void _select(object sender, RoutedEventArgs e)
		{
			var position = (ISourcePosition)((FrameworkElement)sender).Tag;
			result = position;
			Close();
		}
		ISourcePosition result;

		#region Generated

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void InitializeComponent()
		{
			if (_contentLoaded)
				return;

			_contentLoaded = true;

			System.Uri resourceLocater = new System.Uri("/Prirodor.UI;component/dialogs/choosesourcepositiondialog.xaml", System.UriKind.Relative);

			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		/// <summary>
		/// Connect
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 1)
			{
				this._window = ((Prirodor.UI.Dialogs.ChooseSourcePositionDialog)(target));
				return;
			}
			_contentLoaded = true;
		}

		/// <summary>
		/// Connect
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 2)
			{
				((Common.WPF.SplitButton)(target)).Click += new System.Windows.RoutedEventHandler(this._select);
			}
		}

		bool _contentLoaded;

		/// <summary>
		/// Window
		/// </summary>
		internal ChooseSourcePositionDialog _window;
		#endregion

		static ChooseSourcePositionDialog()
		{
			PositionsProperty = DependencyProperty.Register(
				"Positions", typeof(IEnumerable<ISourcePosition>), typeof(ChooseSourcePositionDialog)
			);
		}

	}
}
