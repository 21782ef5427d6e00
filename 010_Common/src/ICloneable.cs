namespace Common
{
    /// <summary>
    /// An object that makes a copy of itself typed as <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type of the copy.</typeparam>
    public interface ICloneable<T>
    {
        T Clone();
    }
}
