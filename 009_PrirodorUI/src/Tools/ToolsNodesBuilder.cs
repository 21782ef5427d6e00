/*
 * Builds the Tools section of the navigation, drawn in the tools section color. Build adds one
 * group with the tools title and icon, priority 2 and the ToolsPane tag, marked non-permanent. Its
 * template children are 15 entries. Each pairs a localized title with a pane type and a Tool tag,
 * and each is marked with SetNotSingleton. To add a tool, add a matching Add call that gives the
 * title, the pane type and its Tool value.
 */
using System.Runtime.CompilerServices;
using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Common.Res;

namespace Prirodor.UI.Tools;

#region ToolsNodesBuilder

public sealed class ToolsNodesBuilder : ANodesBuilder {
	/// <summary>
	/// The base constructor receives the section color, so every node this builder creates shares
	/// it.
	/// </summary>
	public ToolsNodesBuilder() : base(Prirodor.Base.AppColors.ToolsSectionColor) {
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Build() {
		// The calls are chained fluently, and each setter returns the group so the next setting
		// applies to that same group.
		AddGroup(CommonResources.Title_Tools, VectorIcon.Tools)
			.SetPriority(2)
			.SetTag(SectionNode.ToolsPane)
			.SetNonPermanent()
			.AddTemplateChildren(i => {
				// Entry order here is the order in which the tools are added to the group.
				i.Add(CommonResources.Title_HtmlInfo, typeof(HtmlInfoPane)).SetTag(Tool.HtmlInfo).SetNotSingleton();
				i.Add(CommonResources.Title_Whois, typeof(WhoisPane)).SetTag(Tool.Whois).SetNotSingleton();
				i.Add(CommonResources.Title_UrlInfo, typeof(UrlInfoPane)).SetTag(Tool.UrlInfo).SetNotSingleton();
				i.Add(CommonResources.Title_UrlNormalizer, typeof(UrlNormalizerPane)).SetTag(Tool.UrlNormalizer).SetNotSingleton();
				i.Add(CommonResources.Title_SitemapGenerator, typeof(SitemapGeneratorPane)).SetTag(Tool.SitemapGenerator).SetNotSingleton();
				i.Add(CommonResources.Title_RedirectAnalyzer, typeof(RedirectAnalyzerPane)).SetTag(Tool.RedirectAnalyzer).SetNotSingleton();
				i.Add(CommonResources.Title_HexViewer, typeof(HexViewerPane)).SetTag(Tool.HexViewer).SetNotSingleton();
				i.Add(CommonResources.Title_DomViewer, typeof(DomViewerPane)).SetTag(Tool.DomViewer).SetNotSingleton();
				i.Add(CommonResources.Title_KeywordsAnalyzer, typeof(KeywordsAnalyzerPane)).SetTag(Tool.KeywordsAnalyzer).SetNotSingleton();
				i.Add(CommonResources.Title_CodeMinifier, typeof(CodeMinifierPane)).SetTag(Tool.CodeMinifier).SetNotSingleton();
				i.Add(CommonResources.Title_DataUrlMaker, typeof(DataUrlMakerPane)).SetTag(Tool.DataUrlMaker).SetNotSingleton();
				i.Add(CommonResources.Title_DnsLookup, typeof(DnsLookupPane)).SetTag(Tool.DnsLookup).SetNotSingleton();
				i.Add(CommonResources.Title_Traceroute, typeof(TraceroutePane)).SetTag(Tool.Traceroute).SetNotSingleton();
				i.Add(CommonResources.Title_DnsListLookup, typeof(DnsListLookupPane)).SetTag(Tool.DnsListLookup).SetNotSingleton();
				// The tag must match the pane type given in the same call, since both are set on
				// one entry.
				i.Add(CommonResources.Title_CertificateViewer, typeof(CertificateViewerPane)).SetTag(Tool.CertificateViewer).SetNotSingleton();
			});
	}
}

#endregion
