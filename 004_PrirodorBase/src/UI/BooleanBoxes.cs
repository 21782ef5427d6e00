namespace Common.WPF
{
    /// <summary>
    /// Boxed boolean values shared by dependency property defaults, so the same two boxes are
    /// reused instead of boxing on every use.
    /// </summary>
    public static class BooleanBoxes
    {
        public static readonly object True = true;

        public static readonly object False = false;
    }
}
