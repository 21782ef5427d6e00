namespace Prirodor.Extensions.JsCssExport
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Prirodor.API.Export;
    using Prirodor.Libraries.Extensions;
    using Prirodor.Libraries.Html;
    using Common.Res;

    /// <summary>
    /// The class <see cref="JsCssExportResult" />.
    /// </summary>
    public sealed class JsCssExportResult : DownloadAnalyzerExtensionResult
    {
        /// <summary>
        /// The display name.
        /// </summary>
        private readonly string _displayName;

        /// <summary>
        /// The content.
        /// </summary>
        private string _content;

        /// <summary>
        /// The type.
        /// </summary>
        private readonly JsCssExportResultType _type;

        /// <summary>
        /// The attribute determines whether the result was imported.
        /// </summary>
        private readonly bool _isImported;

        /// <summary>
        /// Gets the display name.
        /// </summary>
        [ExportProperty(Identifier = "display-name")]
        [Display(Name = "JsCssExportResult_DisplayName", ResourceType = typeof(CommonResources))]
        public string DisplayName
        {
            // The display name is always the URL the result was built from.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._displayName;
            }
        }

        /// <summary>
        /// Gets the content.
        /// </summary>
        public string Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._content;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._content = value;
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        [ExportProperty(Identifier = "type")]
        [Display(Name = "JsCssExportResult_Type", ResourceType = typeof(CommonResources))]
        public JsCssExportResultType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._type;
            }
        }

        /// <inheritdoc />
        public override string Extension
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Anything other than Css, including the default value, exports as ".js".
                if (this.Type == JsCssExportResultType.Css)
                {
                    return ".css";
                }

                return ".js";
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        [ExportProperty(Identifier = "size")]
        [Display(Name = "JsCssExportResult_Size", ResourceType = typeof(CommonResources))]
        public int Size
        {
            // Size is the UTF-16 byte count of the trimmed text, two bytes per char for most text,
            // so "a{}" gives 6; it is not the size of the downloaded file.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Content stays null for the parameterless constructor and for downloads that
                // failed or were not processed.
                if (this.Content == null)
                {
                    return 0;
                }

                return Encoding.Unicode.GetByteCount(this.Content);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element was imported.
        /// </summary>
        public bool IsImported
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._isImported;
            }
        }

        /// <summary>
        /// Initializes a new <see cref="JsCssExportResult"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsCssExportResult()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="JsCssExportResult"/> class.
        /// </summary>
        /// <param name="url">The original URL.</param>
        /// <param name="type">The type.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsCssExportResult(string url, JsCssExportResultType type)
        {
            this.Url = url;
            // new Uri throws on null or relative URLs, so every constructor needs an absolute URL.
            this.Uri = new Uri(url);
            this._displayName = url;
            // Downloaded results start with no Content; UpdateResult fills it in later.
            this._isImported = true;
            this._type = type;
        }

        /// <summary>
        /// Initializes a new <see cref="JsCssExportResult"/> class.
        /// </summary>
        /// <param name="style">The style.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsCssExportResult(SiteStyle style)
        {
            this.Url = style.Url;
            this.Uri = new Uri(this.Url);
            this._displayName = this.Url;
            // Trimming before the checksum is taken lets copies that differ only in outer
            // whitespace count as duplicates.
            this.Content = style.Styles.Trim();
            this._isImported = false;
            this._type = JsCssExportResultType.Css;
        }

        /// <summary>
        /// Initializes a new <see cref="JsCssExportResult"/> class.
        /// </summary>
        /// <param name="url">The original URL.</param>
        /// <param name="source">The source codes.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsCssExportResult(string url, string source)
        {
            this.Url = url;
            this.Uri = new Uri(this.Url);
            this._displayName = this.Url;
            // The source must not be null; string.Join in DoWork always provides a string, which
            // may be empty.
            this.Content = source.Trim();
            this._isImported = false;
            this._type = JsCssExportResultType.Js;
        }
    }
}
