/*
 * Converts between HtmlAgilityPack types and the library's wrapper interfaces. Enum conversions
 * are plain numeric casts, so they rely on both enums sharing member values. Single-item
 * converters map null to null. Collection converters build a fresh array of new wrappers on each
 * call, leaving null items as null entries.
 */
using System.Linq;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Common.Html;
using HtmlAgilityPack;

namespace Prirodor.Logic.Implementations.Html
{
    public static class HtmlServiceExtensions
    {
        public static Prirodor.Libraries.Html.HtmlNodeType ToNodeType( this HtmlAgilityPack.HtmlNodeType type )
        {
            // A numeric cast, so a value with no matching member gives an unnamed enum value
            // rather than an error.
            return (Prirodor.Libraries.Html.HtmlNodeType)type;
        }
        public static Prirodor.Libraries.Html.HtmlParseErrorCode ToErrorCode( this HtmlAgilityPack.HtmlParseErrorCode type )
        {
            return (Prirodor.Libraries.Html.HtmlParseErrorCode)type;
        }
        public static IBaseHtmlNode ToBaseNode( this IHtmlBaseNode node )
        {
            if( node == null )
                return null;

            // The input must be an HtmlBaseNode, or the cast throws. It becomes an attribute
            // wrapper when it holds an attribute, and an HtmlNode around its element otherwise.
            if( ( (HtmlBaseNode)node ).Attribute is HtmlAgilityPack.HtmlAttribute a )
                return a.ToAttribute();
            return ( (HtmlBaseNode)node ).Node.ToNode();
        }
        public static IHtmlNode ToNode( this HtmlAgilityPack.HtmlNode node )
        {
            if( node == null )
                return null;
            return new HtmlNode( node );
        }
        /// <summary>
        /// Only this overload checks for a null sequence itself; the others fail on null inside
        /// Select with ArgumentNullException.
        /// </summary>
        public static IHtmlNode[] ToNodes( this System.Collections.Generic.IEnumerable<HtmlAgilityPack.HtmlNode> collection )
        {
            if( collection == null )
                throw new System.ArgumentNullException( nameof( collection ) );

            return collection.Select( node => node.ToNode() ).ToArray();
        }
        public static IBaseHtmlNode[] ToBaseNodes( this System.Collections.Generic.IEnumerable<IHtmlBaseNode> collection )
        {
            return collection.Select( node => node.ToBaseNode() ).ToArray();
        }
        public static IHtmlParsingError[] ToParsingErrors( this System.Collections.Generic.IEnumerable<HtmlParseError> collection )
        {
            return collection.Select( node => node.ToParsingError() ).ToArray();
        }
        public static IHtmlAttribute[] ToAttributes( this HtmlAttributeCollection collection )
        {
            return collection.Select( node => node.ToAttribute() ).ToArray();
        }
        /// <summary>
        /// For HtmlNodeCollection arguments, overload resolution picks this more specific method
        /// over the IEnumerable one.
        /// </summary>
        public static IHtmlNode[] ToNodes( this HtmlNodeCollection collection )
        {
            return collection.Select( node => node.ToNode() ).ToArray();
        }

        /// <summary>
        /// Private, so attributes are wrapped only through ToAttributes and ToBaseNode.
        /// </summary>
        static private IHtmlAttribute ToAttribute( this HtmlAgilityPack.HtmlAttribute a )
        {
            if( a == null )
                return null;

            return new HtmlAttribute( a );
        }
        static private IHtmlParsingError ToParsingError( this HtmlParseError a )
        {
            if( a == null )
                return null;

            return new HtmlParsingError( a );
        }
    }
}
