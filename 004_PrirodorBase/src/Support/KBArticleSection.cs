/*
 * Names the knowledge-base article sections, each tagged with its own integer XML value.
 */
using Prirodor.API;

namespace Prirodor.Base.Support {
    public enum KBArticleSection {
        [XmlEnumValue((int) General)] General,
        [XmlEnumValue((int) Tutorials)] Tutorials,
        [XmlEnumValue((int) Technical)] Technical
    }
}
