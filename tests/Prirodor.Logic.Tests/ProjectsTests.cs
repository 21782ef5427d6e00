using System;
using System.IO;
using Common;
using Prirodor.Libraries.Settings;
using Prirodor.Logic.Implementations.Projects;
using Xunit;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// Loading a project (Engine.LoadProject reads the file through ProjectMigration, then
    /// deserializes Project) and search links (SearchEnginesManager.Generate calls
    /// SearchEngine.CreateLink per engine). The XmlSerializer of Project and ProjectTemplate cannot be
    /// built under Mono: ProjectSettings' members carry [ExportProperty(typeof(EnumLocalizationConverter))],
    /// a Common.WPF converter on PresentationFramework, and the serializer reads every attribute.
    /// </summary>
    public class ProjectsTests
    {
        private static string ProjectFile(string version)
        {
            // The shape Engine.WriteProject gives: Project is [XmlRoot("project")] and AppXmlFile
            // writes its version as [XmlElement("version")].
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, $"<?xml version=\"1.0\" encoding=\"utf-8\"?><project last-update=\"2024-01-31T10:00:00\"><version>{version}</version><min-version>2.1.2</min-version><settings /></project>");
            return path;
        }

        [Fact]
        public void ProjectMigration_ReadsASavedProjectAndRefusesOlderOnes()
        {
            var path = ProjectFile("2.5.0");
            var migration = new ProjectMigration(path);
            using (var reader = migration.CreateReader())
                Assert.Contains("<version>2.5.0</version>", reader.ReadToEnd());
            Assert.False(migration.Migrated);

            File.WriteAllText(path, File.ReadAllText(path).Replace("2.5.0", "1.9.0"));
            Assert.Throws<NotSupportedException>(() => new ProjectMigration(path).CreateReader());
            File.Delete(path);

            Assert.Throws<FileNotFoundException>(() => new ProjectMigration(path));
            Assert.Throws<ArgumentNullOrWhiteSpaceException>(() => new ProjectMigration(" "));
        }

        [Fact]
        public void SearchEngine_CreatesAnEncodedSearchLink()
        {
            var bing = new SearchEngine { Id = Guid.NewGuid(), Name = "Bing", Url = "http://www.bing.com/search?q={0}" };

            Assert.Equal("http://www.bing.com/search?q=seo+tools+%26+tips", bing.CreateLink("seo tools & tips").Url);
            Assert.Same(bing, bing.CreateLink("x").SearchEngine);
            Assert.Throws<ArgumentNullOrWhiteSpaceException>(() => bing.CreateLink(" "));
        }
    }
}
