namespace Prirodor.Libraries.Web
{
  #region Using Directives


  #endregion

  /// <summary>
  /// Result of a download. The setters are internal, so only this assembly fills it in; the two
  /// lengths are kept separately because compressed and uncompressed content can differ in size.
  /// </summary>
  public class BytesData
  {
    #region Constructors and Destructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="BytesData" /> class.
    /// </summary>
    internal BytesData()
    {
    }

    #endregion

    #region Public Properties

    public byte[] ContentBytes { get; internal set; }

    public long DownloadedContentLength { get; internal set; }

    public long UncompressedContentLength { get; internal set; }

    public bool Success { get; internal set; }

    #endregion
  }
}
