/*
 * Fills a tab control with one tab per plugin result of the page, sorted by plugin name, once
 * LoadedFirstTime fires; the plugins manager from the locator only receives errors.
 */
using System.Linq;
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.UI.Panes;
using Prirodor.UI.Plugins;
using Common;

namespace Prirodor.UI.DetailedViews
{
	/// <summary>
	///		Interaction logic for PluginsDetailedPane.xaml
	/// </summary>
	public partial class PluginsDetailedPane : BaseDetailedPane
	{
		#region Fields

		private readonly IPluginsManager _pluginsManager;

		#endregion

		#region Constructors and Destructors

		public PluginsDetailedPane()
		{
			_pluginsManager = Locator.Instance.GetInstance<IPluginsManager>();

			InitializeComponent();

			LoadedFirstTime += (sender, e) =>
			{
				// A null PluginResults gives no tabs rather than an exception.
				foreach (PluginResult pluginResult in (Page.PluginResults ?? new PluginResult[0]).OrderBy(i => i.Plugin.Name).ToArray())
				{
					try
					{
						if (pluginResult.Result is Prirodor.API.Analysis.EmptyAnalysisPluginResult)
							continue;

						TabItem item = new TabItem();
						item.Tag = pluginResult;
						item.Header = pluginResult.Plugin.Name;
						item.Content = PluginUIGenerator.Generate(pluginResult.Result);
						_pluginsTabControl.Items.Add(item);
					}
					catch (System.Exception ex)
					{
						// A failure building one tab is reported against its plugin, and the loop
						// moves on to the next result.
						_pluginsManager.InvokePluginError(pluginResult.Plugin, ex);
					}
				}

				// Selects the first tab only when at least one tab was added.
				if (_pluginsTabControl.Items.Count > 0)
					_pluginsTabControl.SelectedIndex = 0;
			};
		}

		#endregion
	}
}
