// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): assembly attributes.
// The default styles of the stand-in controls live in Themes/Generic.xaml of this assembly.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
