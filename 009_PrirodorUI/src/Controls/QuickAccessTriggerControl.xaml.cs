/*
 * Routed event arguments that carry a DetailedViewInfo result together with the routed event they
 * are raised for.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Controls;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Whois;
using Common;
using CommonServiceLocator;
using Common.WPF;
using Common.Res;

namespace Prirodor.UI.Controls
{
	public class QuickAccessRoutedEventArgs : RoutedEventArgs
	{
		private readonly DetailedViewInfo _result;
		public DetailedViewInfo Result => _result;

		/// <summary>
		/// The result is set once here and is readable only through Result.
		/// </summary>
		public QuickAccessRoutedEventArgs(RoutedEvent routedEvent, DetailedViewInfo result) : base(routedEvent)
		{
			_result = result;
		}
	}
}
