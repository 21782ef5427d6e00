namespace Prirodor.Libraries.Html
{
    /// <summary>
    /// The kind of an HTML parse error; the values equal those of the parser's error codes,
    /// which are cast to this enum.
    /// </summary>
    public enum HtmlParseErrorCode
    {
        TagNotClosed = 0,
        TagNotOpened = 1,
        CharsetMismatch = 2,
        EndTagNotRequired = 3,
        EndTagInvalidHere = 4
    }
}
