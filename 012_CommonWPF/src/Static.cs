/*
 * Exposes static read-only true and false fields that other code can reference by name.
 */
namespace Common.WPF
{
    public static class Static
    {
        public static readonly bool True = true;
        public static readonly bool False = false;
    }
}
