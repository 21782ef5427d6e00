/*
 * Declares the Settings section of the navigation tree as one group, tagged SectionNode.Settings
 * and given priority 2, whose children open the six settings panes. The constructor passes the
 * settings section colour to the base builder.
 */
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Common.Res;

namespace Prirodor.UI.SettingsControls
{
	public sealed class SettingsNodesBuilder : ANodesBuilder
    {
		public SettingsNodesBuilder()
			: base(Prirodor.Base.AppColors.SettingsSectionColor)
		{
		}

	    protected override void Build()
	    {
		    // The fluent calls each return the group, so its priority, tag, non-permanent flag and
		    // children are set in one chain.
		    AddGroup(CommonResources.Title_Settings, VectorIcon.Settings).
			    SetPriority(2).
			    SetTag(SectionNode.Settings).
			    SetNonPermanent().
			    AddTemplateChildren(i =>
			    {
				    // Each child pairs a resource title with the pane type to show and a Setting
				    // tag that identifies the node; the third argument is null for every pane.
				    i.Add(CommonResources.Title_PublicSuffixList, typeof(PublicSuffixListPane), null).SetTag(Setting.PublicSuffixList);
				    i.Add(CommonResources.Title_SearchEngines, typeof(SearchEnginesPane), null).SetTag(Setting.SearchEngines);
				    i.Add(CommonResources.Title_SpellcheckDictionaries, typeof(SpellcheckDictionariesPane), null).SetTag(Setting.SpellcheckDictionaries);
				    i.Add(CommonResources.Title_DnsLists, typeof(DnsListsPane), null).SetTag(Setting.DnsLists);
				    i.Add(CommonResources.Title_Plugins, typeof(PluginsPane), null).SetTag(Setting.Plugins);
				    i.Add(CommonResources.Title_InitializationErrors, typeof(InitializationErrorsPane), null).SetTag(Setting.InitializationErrors);
			    });
		}
    }
}
