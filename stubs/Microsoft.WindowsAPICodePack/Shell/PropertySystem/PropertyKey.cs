// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell.PropertySystem): the
// key of a shell property, here its canonical name (for example "System.Image.HorizontalSize").
namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    public struct PropertyKey
    {
        public PropertyKey(string canonicalName)
        {
            CanonicalName = canonicalName;
        }

        public string CanonicalName { get; }

        public override string ToString()
        {
            return CanonicalName;
        }
    }
}
