/*
 * Builds a data URL string from a byte array, a media type, a charset code page and a Base64 flag,
 * and keeps it current as those inputs change. Each settable property ignores an unchanged value,
 * raises PropertyChanged, then calls Refresh, which rebuilds Result and its UTF-8 byte count in
 * Size. For non-text media types Refresh also resets Encoding and Base64 through their setters, so
 * setting one property can cascade into further notifications and rebuilds before it returns.
 */
namespace Prirodor.Libraries.Web
{
  #region Using Directives

  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Text;
  using System.Web;

  using JetBrains.Annotations;

  using Parsing;

  #endregion

  public class DataUrlMaker : INotifyPropertyChanged
  {
    #region Constructors and Destructors

    /// <summary>
    /// Defaults are written to the fields directly, so no event fires and Refresh does not run;
    /// Result stays null until the first input is set.
    /// </summary>
    [UsedImplicitly]
    public DataUrlMaker()
    {
      _encoding = System.Text.Encoding.ASCII.CodePage;
      _showMediaType = true;
      _base64 = true;
    }

    #endregion

    #region Public Events

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Public Properties

    public byte[] Source
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _source; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Arrays compare by reference here, so assigning a new array with the same bytes still
        // raises the event and rebuilds the result.
        if (Equals(value, _source))
        {
          return;
        }

        _source = value;
        OnPropertyChanged();
        Refresh();
      }
    }

    /// <summary>
    ///   True or False include media type in data URL
    /// </summary>
    public bool ShowMediaType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _showMediaType; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (value.Equals(_showMediaType))
        {
          return;
        }

        _showMediaType = value;
        OnPropertyChanged();
        Refresh();
      }
    }

    public string MediaType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _mediaType; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (value == _mediaType)
        {
          return;
        }

        _mediaType = value;
        OnPropertyChanged();
        Refresh();
      }
    }

    /// <summary>
    ///   Valid encoding in .NET, or value greater than 0= code page
    /// </summary>
    public int Encoding
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _encoding; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Any value is accepted; an unsupported code page fails only when Refresh asks GetEncoding
        // for its web name with a non-empty Source, and that exception leaves this setter after
        // the field and notification have already changed.
        if (Equals(value, _encoding))
        {
          return;
        }

        _encoding = value;
        OnPropertyChanged();

        Refresh();
      }
    }

    /// <summary>
    ///   True to use Base64 encoding
    /// </summary>
    public bool Base64
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _base64; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (value.Equals(_base64))
        {
          return;
        }

        _base64 = value;
        OnPropertyChanged();
        Refresh();
      }
    }

    /// <summary>
    ///   True if media type suggests text/* type. False otherwise.
    /// </summary>
    public bool IsTextType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isTextType; }

      // These private setters, like those of Result and Size, only notify and never call Refresh,
      // since Refresh is what sets them.
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set
      {
        if (value.Equals(_isTextType))
        {
          return;
        }

        _isTextType = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    ///   The resultant data URL
    /// </summary>
    public string Result
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _result; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private set
      {
        if (value == _result)
        {
          return;
        }

        _result = value;
        OnPropertyChanged();
      }
    }

    public long Size
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _size; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private set
      {
        if (value == _size)
        {
          return;
        }

        _size = value;
        OnPropertyChanged();
      }
    }

    #endregion

    #region Private members

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Refresh()
    {
      IsTextType = ContentTypesHelper.IsTextType(MediaType);

      // Non-text media must be Base64 with no charset. These assignments go through the public
      // setters, so a change re-enters Refresh and rebuilds the result once more before this call
      // continues.
      if (!IsTextType)
      {
        Encoding = System.Text.Encoding.ASCII.CodePage;
        Base64 = true;
      }

      var sb = new StringBuilder();
      // A null or empty Source leaves the builder empty, so Result becomes an empty string and
      // Size 0.
      if (Source != null && Source.Length != 0)
      {
        sb.Append(@"data:");

        // Add media type if needed
        if ((ShowMediaType) && !String.IsNullOrEmpty(MediaType))
        {
          sb.Append(MediaType);
        }

        // The charset and base64 keep their ";" separators even when there is no media type, for
        // example "data:;charset=utf-8;base64,".
        if (!Equals(Encoding, System.Text.Encoding.ASCII.CodePage))
        {
          sb.Append(@";");
          // WebName gives the charset label, for example utf-8 for code page 65001; the default
          // ASCII code page adds no charset at all.
          sb.AppendFormat("charset={0}", System.Text.Encoding.GetEncoding(Encoding).WebName);
        }

        if (Base64)
        {
          sb.Append(@";");
          sb.Append(@"base64");
        }

        sb.Append(@",");

        // URL encoding turns spaces into plus signs, which are swapped for %20; a literal plus
        // byte is already encoded as %2b, so only spaces change, and the bytes of "a b" become
        // a%20b.
        sb.Append(
            Base64
            ? Convert.ToBase64String(Source)
            : HttpUtility.UrlEncode(Source).Replace(@"+", @"%20"));
      }

      Result = sb.ToString();
      // Size counts UTF-8 bytes of the whole URL: with Base64 on, the ASCII code page and no media
      // type, bytes 1, 2, 3 give data:;base64,AQID, so Size is 17.
      Size = System.Text.Encoding.UTF8.GetBytes(Result).Length;
    }

    [NotifyPropertyChangedInvocator]
    private void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private byte[] _source;

    private string _mediaType;

    private int _encoding;

    private bool _showMediaType;

    private bool _isTextType;

    private bool _base64;

    private string _result;

    private long _size;

    #endregion
  }
}
