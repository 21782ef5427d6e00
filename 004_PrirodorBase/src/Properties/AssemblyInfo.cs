using System.Runtime.CompilerServices;
using System.Windows;

[assembly: InternalsVisibleTo("Prirodor.Logic.Implementations")]
[assembly: InternalsVisibleTo("Prirodor.UI")]
[assembly: InternalsVisibleTo("Prirodor")]

// The controls' default styles are in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
