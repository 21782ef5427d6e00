using System.Reflection;

// SoftwareDefaults.ProductVersion reads the entry assembly's version: major 2 names the settings
// folder (Prirodor/2), and 2.1.2 is the projects' and data files' minimum version.
[assembly: AssemblyVersion("2.1.2.0")]
[assembly: AssemblyFileVersion("2.1.2.0")]
