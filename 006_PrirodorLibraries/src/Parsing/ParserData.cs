/*
 * Carries one piece of fetched content into parsing: the raw bytes, the decoded source text and
 * the detected SupportedContentType, plus an HTML document and a parser that can be set after
 * construction. The first constructor derives the text and type from the bytes through
 * AnalysisHelper.GetTextData. The second takes both ready-made, and the third copies them from a
 * SitePage along with an already built document.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Parsing;
using System;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Properties;

namespace Prirodor.Libraries.Parsing
{
    public class ParserData
    {
        private readonly byte[] _contentBytes;
        public byte[] ContentBytes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _contentBytes; }
        }

        private readonly string _sourceCode;
        public string SourceCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sourceCode; }
        }

        private readonly SupportedContentType _supportedContentType;
        public SupportedContentType SupportedContentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _supportedContentType; }
        }
        
        /// <summary>
        /// Document has a public setter while Parser's setter is internal, so code outside this
        /// assembly can replace the document but not the parser.
        /// </summary>
        private IHtmlDocument _document;
        public IHtmlDocument Document
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _document; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _document = value; }
        }

        private IParser _parser;
        public IParser Parser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _parser; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set { _parser = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParserData(byte[] contentBytes, string contentType)
        {
            _contentBytes = contentBytes ?? throw new ArgumentNullException(Resources.L_ContentBytes);
            var data = AnalysisHelper.GetTextData(contentBytes, contentType);
            _supportedContentType = data.SupportedContentType;
            // A null decoded text becomes an empty string, so readers of this object can use
            // SourceCode without a null check. The second constructor stores sourceCode exactly as
            // given.
            _sourceCode = data.SourceCode ?? string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParserData(byte[] contentBytes, string sourceCode, SupportedContentType supportedContentType)
        {
            _contentBytes = contentBytes ?? throw new ArgumentNullException(Resources.L_ContentBytes);
            _sourceCode = sourceCode;
            _supportedContentType = supportedContentType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParserData(SitePage page, IHtmlDocument document)
        {
            if (page == null)
            {
                throw new ArgumentNullException(Resources.L_Page);
            }

            // The page's values are taken as they are; only the page itself is checked for null.
            _contentBytes = page.ContentBytes;
            _sourceCode = page.SourceCode;
            _supportedContentType = page.SupportedContentType;

            Document = document;
        }
    }
}
