using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Prirodor.Tests
{
    public class VersionTests
    {
        // SoftwareDefaults.ProductVersion is the entry assembly's version: the settings folder is
        // Prirodor/<major> (RemoveAllAction deletes Prirodor/2) and projects need at least 2.1.2.
        [Fact]
        public void ProgramCarriesVersionTwoOfAtLeast212()
        {
            var version = AssemblyName.GetAssemblyName(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prirodor.exe")).Version;

            Assert.Equal(2, version.Major);
            Assert.True(new Version(version.Major, version.Minor, version.Build) >= new Version(2, 1, 2));
        }
    }
}
