using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.SEO;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    public class ProjectSettingsTests
    {
        [Fact]
        public void SavesSettingsToXmlAndLoadsThemBack()
        {
            var settings = new ProjectSettings
            {
                RequestTimeout = 45,
                IncludeKeywords = true,
                RequestMethod = RequestMethod.POST,
                SentData = "q=1",
                RefererUrl = "http://example.com/"
            };
            settings.TargetKeywords.Add(new TargetKeyword("shoes"));
            settings.CustomHeaders.Add(new CustomHeader { Key = "X-Test", Value = "1" });
            settings.ExcludedKeywords.Add(new StringItem("the"));

            // The data extraction definitions carry an export attribute naming a WPF converter,
            // which Mono cannot load while XmlSerializer reads the attributes; they stay out here.
            var overrides = new XmlAttributeOverrides();
            foreach (var name in new[] { nameof(ProjectSettings.DataExtractionRegexDefinitions), nameof(ProjectSettings.DataExtractionXPathDefinitions), nameof(ProjectSettings.DataExtractionTagDefinitions) })
            {
                overrides.Add(typeof(ProjectSettings), name, new XmlAttributes { XmlIgnore = true });
            }
            var serializer = new XmlSerializer(typeof(ProjectSettings), overrides);
            var writer = new StringWriter();
            serializer.Serialize(writer, settings);
            var loaded = (ProjectSettings)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(45, loaded.RequestTimeout);
            Assert.True(loaded.IncludeKeywords);
            Assert.Equal(RequestMethod.POST, loaded.RequestMethod);
            Assert.Equal("q=1", loaded.SentData);
            Assert.Equal("http://example.com/", loaded.RefererUrl);
            Assert.Equal("shoes", loaded.TargetKeywords.Single().Keyword);
            Assert.Equal("X-Test", loaded.CustomHeaders.Single().Key);
            Assert.True(loaded.IsExcludedKeyword("the"));
        }

        [Fact]
        public void ReportsConflictingRequestSettings()
        {
            var settings = new ProjectSettings { RequestMethod = RequestMethod.GET, SentData = "q=1" };

            settings.CheckForErrors();

            Assert.Contains(settings.Errors, e => e.PropertyName == nameof(ProjectSettings.SentData));
        }
    }
}
