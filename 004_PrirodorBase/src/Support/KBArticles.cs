/*
 * Wraps the article list in a kb root element, whose articles element holds each article as an i
 * item.
 */
using Common;
using System.Xml.Serialization;

namespace Prirodor.Base.Support {
    [XmlRoot("kb")]
    public class KBArticles {

        [XmlArray("articles")]
        [XmlArrayItem("i")]
        public KBArticle[] Articles { get; set; }

        public KBArticles() {
            //nop
        }

    } // class

} // ns
