// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): the resource ids of the
// ribbon colours that callers override through ComponentResourceKey(typeof(RibbonColors), id).
namespace DevComponents.WpfRibbon
{
    public static class RibbonColors
    {
        public const string ContextGroupOrangeBorder = "ContextGroupOrangeBorder";
        public const string ContextGroupOrangeBackground = "ContextGroupOrangeBackground";
    }
}
