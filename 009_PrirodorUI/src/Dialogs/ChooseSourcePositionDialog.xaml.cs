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
	public partial class ChooseSourcePositionDialog : WindowBase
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


		static ChooseSourcePositionDialog()
		{
			PositionsProperty = DependencyProperty.Register(
				"Positions", typeof(IEnumerable<ISourcePosition>), typeof(ChooseSourcePositionDialog)
			);
		}

	}
}
