/*
 * Minifies HTML, JavaScript or CSS text that is passed in directly, fetched from a URL or read
 * from a local file. The single-argument Minify picks the language from the response content type
 * or the file extension, loads the text and hands it to the five-argument Minify. That overload
 * dispatches to the HTML compressor or the JavaScript/CSS minifier and reports the outcome, timing
 * and any error in a CodeMinifierResult. Both engines are static and built once after the license
 * check, so all instances share them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Runtime.CompilerServices;
using Prirodor.API.Http;
using Prirodor.Base.Net;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Web.Minification;
using Common;
using Common.Res;
using Microsoft.Ajax.Utilities;
using ZetaProducerHtmlCompressor.Internal;

namespace Prirodor.Logic.Implementations.Html
{
  [LicenseProvider(typeof (LicenseCore.LicenseEngineProvider))]
  public class CodeMinifier : ICodeMinifier
  {
    private static readonly Minifier minifier;
    private static readonly HtmlCompressor htmlCompressor;
    /// <summary>
    /// Used only by the URL path, to build and send the request.
    /// </summary>
    private readonly INetProvider netProvider;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CodeMinifier(INetProvider netProvider)
    {
      this.netProvider = netProvider ?? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8022));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CodeMinifierResult Minify(
      string location,
      CodeMinifierSourceType type,
      string fileName,
      string source,
      CodeMinifyLanguage language)
    {
      // Null source is an exception, but empty or whitespace text becomes an error in the result.
      // Callers below rely on this: a null source from a failed download throws here and is caught
      // by their handler.
      if (source == null)
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(7256));
      if (language == CodeMinifyLanguage.Unknown)
        throw new ArgumentOutOfRangeException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8048));
      // Inputs are copied onto the result first, so even a failed result still carries the
      // location, file name and original text.
      CodeMinifierResult codeMinifierResult = new CodeMinifierResult();
      codeMinifierResult.Location = location;
      codeMinifierResult.SourceType = type;
      codeMinifierResult.FileName = fileName;
      codeMinifierResult.Original = source;
      codeMinifierResult.Language = language;
      // Timing covers both successful and failed minification, because the catch does not return
      // early.
      Stopwatch stopwatch = Stopwatch.StartNew();
      try
      {
        if (string.IsNullOrWhiteSpace(source))
        {
          codeMinifierResult.Result = null;
          codeMinifierResult.Error = CommonResources.CodeMinifier_Text_Empty;
        }
        else
        {
          string minifiedSource;
          switch (language)
          {
            case CodeMinifyLanguage.Html:
              minifiedSource = CodeMinifier.htmlCompressor.compress(source);
              break;
            case CodeMinifyLanguage.JavaScript:
              minifiedSource = CodeMinifier.minifier.MinifyJavaScript(source);
              break;
            case CodeMinifyLanguage.Css:
              minifiedSource = CodeMinifier.minifier.MinifyStyleSheet(source);
              break;
            default:
              throw new ArgumentOutOfRangeException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8048));
          }
          // Only a non-empty, strictly shorter output counts as success. For example, a
          // 500-character input that comes back as 500 characters is flagged as already minified,
          // and Result stays null.
          if (!string.IsNullOrEmpty(minifiedSource) && minifiedSource.Length < source.Length)
          {
            codeMinifierResult.Success = true;
            codeMinifierResult.Result = minifiedSource;
          }
          else
          {
            codeMinifierResult.Result = null;
            if (string.IsNullOrEmpty(codeMinifierResult.Error))
            {
              codeMinifierResult.IsAlreadyMinified = true;
              codeMinifierResult.Error = CommonResources.CodeMinifier_Text_AlreadyMinified;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any engine exception is turned into an error message. Success is not set, and Result
        // keeps whatever was assigned before the throw.
        codeMinifierResult.Error = ex.Message;
      }
      stopwatch.Stop();
      codeMinifierResult.ExecutionTime = stopwatch.Elapsed;
      return codeMinifierResult;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CodeMinifierResult Minify(string urlOrFile)
    {
      if (string.IsNullOrWhiteSpace(urlOrFile))
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8068));
      // The URL test runs first, so input that would also pass the file-path test is fetched as a
      // URL.
      if (urlOrFile.IsUrl())
      {
        Uri uri = new Uri(urlOrFile);
        // The cache is bypassed so the current content is fetched rather than a stored copy.
        HttpWebRequest webRequest = this.netProvider.CreateWebRequest(uri, RequestCacheLevel.BypassCache);
        string sourceCode = null;
        IWebResponse webResponse = null;
        string contentType = "";
        CodeMinifyLanguage language = CodeMinifyLanguage.Unknown;
        try
        {
          webResponse = this.netProvider.GetWebResponse(UrlLogSource.Utilization, webRequest);
          contentType = webResponse.ContentType;
          // If the content type maps to Unknown, the inner Minify throws, and the catch below
          // turns that into an error result.
          language = AnalysisHelper.GetLanguageByContentType(AnalysisHelper.ParseContentType(contentType), true);
          TextData textData = AnalysisHelper.GetTextData(webResponse, null, null);
          // When text extraction fails, sourceCode stays null and the inner Minify's null check
          // throws into the catch below.
          if (textData.Success)
            sourceCode = textData.SourceCode;
          return this.Minify(urlOrFile, CodeMinifierSourceType.Url, uri.GetFileName(), sourceCode, language);
        }
        catch (Exception ex)
        {
          // Error results keep the exception message. If the failure is a WebResponseException, it
          // is also kept so callers can inspect the HTTP failure.
          return new CodeMinifierResult()
          {
            Location = urlOrFile,
            SourceType = CodeMinifierSourceType.Url,
            FileName = uri.GetFileName(),
            Original = sourceCode,
            Language = language,
            Error = ex.Message,
            WebResponseException = ex as WebResponseException
          };
        }
        finally
        {
          // Runs on both the success and error returns, after the response text has already been
          // read.
          webResponse?.Dispose();
        }
      }
      else
      {
        if (urlOrFile.IsFilePath(false))
        {
          string sourceCode = null;
          CodeMinifyLanguage language = CodeMinifyLanguage.Unknown;
          try
          {
            // The language is resolved before reading, so an unsupported extension throws before
            // any file I/O. The catch then reports it with language still Unknown and Original
            // null.
            language = CodeMinifier.GetLanguageByExtension(System.IO.Path.GetExtension(urlOrFile));
            sourceCode = File.ReadAllText(urlOrFile);
            return this.Minify(urlOrFile, CodeMinifierSourceType.File, System.IO.Path.GetFileName(urlOrFile), sourceCode, language);
          }
          catch (Exception ex)
          {
            return new CodeMinifierResult()
            {
              Location = urlOrFile,
              SourceType = CodeMinifierSourceType.File,
              FileName = System.IO.Path.GetFileName(urlOrFile),
              Original = sourceCode,
              Language = language,
              Error = ex.Message
            };
          }
        }
        else
          throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8090) + urlOrFile);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static CodeMinifyLanguage GetLanguageByExtension(
      string extension)
    {
      // Lower-casing makes the comparisons below case-insensitive, so upper-case extensions map
      // the same way.
      extension = extension.ToLowerInvariant();
      if (extension == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8136))
        return CodeMinifyLanguage.JavaScript;
      if (extension == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8146))
        return CodeMinifyLanguage.Css;
      // Two different extensions both select HTML.
      if (extension == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8158) || extension == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8170))
        return CodeMinifyLanguage.Html;
      // Any other extension is rejected. In the file path of Minify, the caller's catch turns this
      // into an error result.
      throw new NotSupportedException(string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8184), extension));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static CodeMinifier()
    {
      // The license is checked before the shared engines are created; if it fails, the type cannot
      // be used at all.
      LicenseManager.Validate(typeof (CodeMinifier));
      minifier = new Minifier();
      htmlCompressor = new HtmlCompressor();
    }
  }
}
