/*
 * Ribbon button code-behind for ignoring spell-check results that only builds its markup-defined
 * content on construction.
 */
using System.Windows;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base.UI;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Projects;
using Prirodor.Base.Options;
using Prirodor.Base.App;
using Common;

namespace Prirodor.UI.Ribbons
{
	public partial class SpellCheckIgnoreButton
	{
		public SpellCheckIgnoreButton()
		{
			InitializeComponent();
		}
	}
}
