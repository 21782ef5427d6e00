// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell.PropertySystem): one
// property of a file: its description and its value.
namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    public class ShellProperty
    {
        internal ShellProperty(string displayName, object value)
        {
            Description = new ShellPropertyDescription(displayName);
            ValueAsObject = value;
        }

        public ShellPropertyDescription Description { get; }

        public object ValueAsObject { get; }
    }

    public class ShellPropertyDescription
    {
        internal ShellPropertyDescription(string displayName)
        {
            DisplayName = displayName;
        }

        /// <summary>
        /// Null when the property is unknown.
        /// </summary>
        public string DisplayName { get; }
    }
}
