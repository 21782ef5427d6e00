// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit): the XAML namespace the
// program's XAML maps it under.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]
