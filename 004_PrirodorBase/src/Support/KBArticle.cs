/*
 * Holds one reference to a knowledge base article, which XmlSerializer reads and writes as an
 * article element with id and section attributes and the title as its text.
 */
using Common;
using System;
using System.Xml.Serialization;

namespace Prirodor.Base.Support {

    [XmlRoot("article")]
    public class KBArticle {

        [XmlText()]
        public string Title { get; set; }

        [XmlAttribute("id")]
        public int PermalinkId { get; set; }

        [XmlAttribute("section")]
        public KBArticleSection Section { get; set; }

        public KBArticle() {
            //nop
        }

        /// <summary>
        /// Rejects a blank title or a non-positive id, so an id of 0 or -1 throws before any
        /// property is set.
        /// </summary>
        public KBArticle(KBArticleSection section, int permalinkId, string title) {
            if (string.IsNullOrWhiteSpace(title)) {
                throw new ArgumentNullOrWhiteSpaceException("title");
            }
            if (permalinkId <= 0) {
                throw new ArgumentOutOfRangeException("permalinkId");
            }
            Section = section;
            PermalinkId = permalinkId;
            Title = title;
        }

    } // class

} // ns
