/*
 * Code-behind for the WHOIS tab, which builds its XAML content and exposes its DataContext as a
 * WhoisRequest.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Web.Whois;
using Prirodor.Base.Model;
using Prirodor.Base.Controls;
using CommonServiceLocator;
using Common.WPF;
using Common.Res;
using Common;

namespace Prirodor.UI.Controls
{
	/// <summary>
	/// Interaction logic for WhoisTabControl.xaml
	/// </summary>
	public partial class WhoisTabControl
	{
		/// <summary>
		/// Returns null when DataContext is unset or is not a WhoisRequest.
		/// </summary>
		public WhoisRequest Request => DataContext as WhoisRequest;

		public WhoisTabControl()
		{
			InitializeComponent();
		}
	}
}
