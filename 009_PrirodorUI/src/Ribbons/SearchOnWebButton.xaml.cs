/*
 * Ribbon button code-behind whose only work is building its markup-defined content in the
 * constructor.
 */
using System.Windows;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base.UI;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Projects;
using Prirodor.Base.Options;
using Common;


namespace Prirodor.UI.Ribbons
{
	public partial class SearchOnWebButton
	{
		public SearchOnWebButton()
		{
			InitializeComponent();
		}
	}
}
