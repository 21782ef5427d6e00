/*
 * Wraps HtmlAgilityPack nodes and parse errors behind the library's interfaces. HtmlNode reads
 * node data lazily on first access and caches it. Later changes to the underlying node are
 * therefore not seen through OuterLength, InnerHtml, Attributes, HasChildNodes or ChildNodes once
 * those have been read. XPath and descendant queries go to the wrapped node on every call and wrap
 * their results anew through the extension methods. HtmlParsingError copies every field of a parse
 * error once, at construction.
 */
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Common.Html;
using HtmlAgilityPack;

namespace Prirodor.Logic.Implementations.Html
{
    public class HtmlNode : BaseHtmlNode, IHtmlNode, IBaseHtmlNode
    {
        readonly private HtmlAgilityPack.HtmlNode _node;
        /// <summary>
        /// Each cache below is unset while null and is filled on the first read of its matching
        /// property.
        /// </summary>
        private int? _outerLength;
        private string _innerHtml;
        private IHtmlAttribute[] _attributes;
        private bool? _hasChildNodes;
        private IHtmlNode[] _childNodes;


        public int OuterLength
        {
            get
            {
                if( !_outerLength.HasValue )
                    _outerLength = _node.OuterLength;
                return _outerLength.Value;
            }
        }

        public string InnerHtml => _innerHtml ?? ( _innerHtml = _node.InnerHtml );

        public IHtmlAttribute[] Attributes => _attributes ?? ( _attributes = _node.Attributes.ToAttributes() );

        public bool HasChildNodes
        {
            get
            {
                if( !_hasChildNodes.HasValue )
                    _hasChildNodes = _node.HasChildNodes;
                return _hasChildNodes.Value;
            }
        }

        /// <summary>
        /// The array and its wrappers are built once, so repeated reads return the same objects.
        /// DescendantsAndSelf, by contrast, creates new wrappers on each call.
        /// </summary>
        public IHtmlNode[] ChildNodes => _childNodes ?? ( _childNodes = _node.ChildNodes.ToNodes() );

        internal HtmlAgilityPack.HtmlNode Node => _node;

        /// <summary>
        /// The base wrapper is built from the same node before the null check below runs.
        /// </summary>
        public HtmlNode( HtmlAgilityPack.HtmlNode node ) : base( new HtmlBaseNode( node ) )
        {

            _node = node ?? throw new System.ArgumentNullException( nameof( node ) );
        }

        public IBaseHtmlNode SelectSingleNode( string xpath )
        {
            // HtmlAgilityPack returns null when nothing matches, and ToNode passes that null
            // through.
            var n = _node.SelectSingleNode( xpath );
            return n.ToNode();
        }

        public System.Collections.Generic.IEnumerable<IHtmlNode> DescendantsAndSelf()
        {
            var list = _node.DescendantsAndSelf();
            return list.ToNodes();
        }

        public System.Collections.Generic.IEnumerable<IBaseHtmlNode> SelectNodes( string xpath )
        {
            // HtmlAgilityPack returns null rather than an empty collection when nothing matches,
            // so callers get null here too.
            var nodes = _node.SelectNodes( xpath );
            return nodes?.ToNodes();
        }

        public string GetAttributeValue( string name, string def )
        {
            return _node.GetAttributeValue( name, def );
        }
    }

    public class HtmlParsingError : IHtmlParsingError
    {
        readonly private Prirodor.Libraries.Html.HtmlParseErrorCode _code;
        readonly private string _reason;
        readonly private int _line;
        readonly private int _linePosition;
        readonly private int _streamPosition;
        readonly private string _sourceText;


        public Prirodor.Libraries.Html.HtmlParseErrorCode Code => _code;

        public string Reason => _reason;

        public int Line => _line;

        public int LinePosition => _linePosition;

        public int StreamPosition => _streamPosition;

        public string SourceText => _sourceText;

        /// <summary>
        /// The error code is mapped by a numeric enum cast; all other values are copied as they
        /// are.
        /// </summary>
        public HtmlParsingError( HtmlParseError error )
        {

            if( error == null )
                throw new System.ArgumentNullException( nameof( error ) );

            _code = error.Code.ToErrorCode();
            _reason = error.Reason;
            _line = error.Line;
            _linePosition = error.LinePosition;
            _streamPosition = error.StreamPosition;
            _sourceText = error.SourceText;
        }
    }
}
