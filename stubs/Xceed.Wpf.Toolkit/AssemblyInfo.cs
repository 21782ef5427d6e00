// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit): the XAML namespace the program's
// XAML maps it under, and the place of the default styles (Themes/Generic.xaml).
using System.Windows;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
