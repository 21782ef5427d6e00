namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Boxed values shared by dependency property defaults, so each is boxed only once.
    /// </summary>
    internal static class GeneralBoxedValues
    {
        public static readonly object True = true;
        public static readonly object False = false;
    }
}
