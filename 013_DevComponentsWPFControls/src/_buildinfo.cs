using System.Reflection;
using System.Windows;


[assembly: AssemblyVersion("7.9.0.33")]
// The default templates (Themes/Generic.xaml) are in this assembly; there are no per-theme dictionaries.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
