using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace Prirodor.API.Tests
{
    // A project keeps its chosen SEO tips as metadata read back from its file; the settings' check
    // lists hold the loaded plug-ins' own metadata and must find those choices among them.
    public class PluginMetadataTests
    {
        [Fact]
        public void SavedSeoTipStandsForTheLoadedPlugin()
        {
            var loaded = PluginMetadata.Create(typeof(TitleTipPlugin), "pkg");
            var serializer = new XmlSerializer(typeof(PluginMetadata));
            var text = new StringWriter();
            serializer.Serialize(text, loaded);
            var saved = (PluginMetadata)serializer.Deserialize(new StringReader(text.ToString()));

            var chosen = new ObservableCollection<PluginMetadata> { saved };
            Assert.Contains(loaded, chosen);
            Assert.True(chosen.Remove(loaded));
        }
    }
}
