using System;
using System.Data;
using System.IO;
using Prirodor.Logic.Implementations.Base;
using Xunit;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// The options file as OptionsManager keeps it: its settings table, written on a fresh install
    /// and read back at the next start. OptionsManager's type cannot be loaded under Mono (its
    /// ColorConverter field needs PresentationCore), and the table's Save/Read take the manager's
    /// static lock, so the test calls the two DataTable methods they wrap (WriteXml with the
    /// schema, ReadXml). GetBool is not reached here.
    /// </summary>
    public class OptionsTests
    {
        [Fact]
        public void SettingsTable_WritesARowToTheOptionsFileAndReadsItBack()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            var id = Guid.NewGuid();

            // Initialize saves an empty table first; SetSetting then adds the id and its text.
            var table = new OptionsManager.SettingsDataTable();
            table.WriteXml(path, XmlWriteMode.WriteSchema);
            table.Rows.Add(id, "1");
            table.WriteXml(path, XmlWriteMode.WriteSchema);

            var read = new OptionsManager.SettingsDataTable();
            read.ReadXml(path);

            var row = Assert.Single(read.AsEnumerable());
            Assert.Equal(id, row.Field<Guid>("Id"));
            Assert.Equal("1", row.Field<object>("Value"));
        }
    }
}
