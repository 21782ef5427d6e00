using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Domains;
using Prirodor.API.Http;
using Prirodor.API.SEO;
using Xunit;

namespace Prirodor.API.Tests
{
    // Plug-ins as an author writes them: exported for MEF, described by PluginMetadata.
    [Export(typeof(AnalysisPlugin))]
    [PluginMetadata("title-grid", "Title grid")]
    public sealed class TitleGridPlugin : AnalysisPlugin
    {
        public override AnalysisPluginResult Execute(AnalysisPluginContext context)
        {
            var result = AnalysisPluginResult.CreateCollection(new[] { new SpellcheckDictionaryInfo { Identifier = "en-US", DisplayName = context.Page.Title } });
            if (context.WebResponse.Server == null)
                result.AddWarning("No Server header", "http://127.0.0.1/help");
            return result;
        }
    }

    [Export(typeof(SeoTipPlugin))]
    [PluginMetadata("title-tip", "Title tip")]
    public sealed class TitleTipPlugin : SeoTipPlugin
    {
        public override SeoTipPluginResult Execute(SeoTipPluginContext context)
        {
            return string.IsNullOrEmpty(context.Page.Title)
                ? new SeoTipPluginResult(new[] { new SeoTipResult(SeoTipCategory.Warning, "Title is missing", context.Page.Url) })
                : new SeoTipPluginResult(null);
        }
    }

    public class PluginTests
    {
        static Lazy<T, IPluginMetadata> Load<T>()
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(TitleGridPlugin), typeof(TitleTipPlugin)));
            return container.GetExports<T, IPluginMetadata>().Single();
        }

        [Fact]
        public void HostRunsAnalysisPluginAndReadsItsGridAndWarnings()
        {
            var plugin = Load<AnalysisPlugin>();
            Assert.Equal("title-grid", plugin.Metadata.Id);
            Assert.Equal(PluginType.Analysis, PluginMetadata.Create(plugin.Value.GetType(), "pkg").PluginType);

            var page = Fake<ISitePage>.Of(new Dictionary<string, object> { { "Title", "Home" } });
            var context = new AnalysisPluginContext(page, WebRequest.CreateHttp("http://127.0.0.1/"), Fake<IWebResponse>.Of());
            var result = (CollectionAnalysisPluginResult)plugin.Value.Execute(context);

            var table = result.Data.DataTable;
            Assert.Equal(ApiResources.SpellcheckDictionaryInfo_DisplayName, table.Columns["DisplayName"].Caption);
            Assert.NotEmpty(table.Columns["DisplayName"].Caption);
            Assert.Equal("Home", table.Rows[0]["DisplayName"]);
            var warning = Assert.Single(result.Warnings);
            Assert.Equal("No Server header", warning.Message);
            Assert.Equal("http://127.0.0.1/help", warning.HelpLink);
        }

        [Fact]
        public void HostRunsSeoTipPluginPerPage()
        {
            var plugin = Load<SeoTipPlugin>();
            var untitled = Fake<ISitePage>.Of(new Dictionary<string, object> { { "Url", "http://127.0.0.1/a" } });
            var tip = Assert.Single(plugin.Value.Execute(new SeoTipPluginContext(untitled)).Items);
            Assert.Equal("http://127.0.0.1/a", tip.Source);
            Assert.Equal(ApiResources.SeoTipCategory_Warning, tip.CategoryName);
            Assert.NotEmpty(tip.CategoryName);

            var titled = Fake<ISitePage>.Of(new Dictionary<string, object> { { "Title", "Home" } });
            Assert.Empty(plugin.Value.Execute(new SeoTipPluginContext(titled)).Items);
        }

        public sealed class Row
        {
            [Display(Name = "SeoTipResult_Message", ResourceType = typeof(ApiResources))]
            public string A { get; set; }
            [DisplayName("B name")]
            public string B { get; set; }
            [Description("C text")]
            public string C { get; set; }
            public string D { get; set; }
        }

        [Fact]
        public void GridCaptionsFallBackFromDisplayToPropertyName()
        {
            var columns = new GridData(new[] { new Row() }).DataTable.Columns;
            Assert.Equal(ApiResources.SeoTipResult_Message, columns["A"].Caption);
            Assert.Equal("B name", columns["B"].Caption);
            Assert.Equal("C text", columns["C"].Caption);
            Assert.Equal("D", columns["D"].Caption);
        }

        [Fact]
        public void GridShowsNullItemsAsEmptyRowsAndSkipsIndexers()
        {
            var table = new GridData(new[] { null, "ab" }).DataTable;
            Assert.Equal(2, table.Rows.Count);
            Assert.Null(table.Columns["Chars"]);
            Assert.Equal("2", table.Rows[1]["Length"]);
        }

        [Fact]
        public void WarningAndTipMessagesMustHaveText()
        {
            var result = AnalysisPluginResult.CreateEmpty();
            Assert.Throws<ArgumentNullException>(() => result.AddWarning((string)null));
            Assert.Throws<ArgumentException>(() => result.AddWarning(""));
            result.AddWarning(" ");
            Assert.Single(result.Warnings);

            Assert.Throws<ArgumentNullException>(() => new SeoTipResult(SeoTipCategory.Tip, null));
            Assert.Throws<ArgumentException>(() => new SeoTipResult(SeoTipCategory.Tip, " "));
        }

        [Fact]
        public void DnsListTypesShowTheirOwnNames()
        {
            Func<DnsListType, string> label = t => typeof(DnsListType).GetField(t.ToString()).GetCustomAttribute<DisplayAttribute>().GetName();
            Assert.Equal("Бял списък", label(DnsListType.Whitelist));
            Assert.Equal("Сив списък", label(DnsListType.Greylist));
        }
    }

    // Answers an interface's getters from a table, defaults otherwise.
    sealed class Fake<T> : RealProxy
    {
        readonly IDictionary<string, object> _values;

        Fake(IDictionary<string, object> values) : base(typeof(T)) { _values = values; }

        public static T Of(IDictionary<string, object> values = null)
        {
            return (T)new Fake<T>(values ?? new Dictionary<string, object>()).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var type = ((MethodInfo)call.MethodBase).ReturnType;
            object value;
            if (!_values.TryGetValue(call.MethodName.Replace("get_", ""), out value) && type.IsValueType && type != typeof(void))
                value = Activator.CreateInstance(type);
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }
}
