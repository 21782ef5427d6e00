/*
 * Records an unhandled error whose count starts at one.
 */
using Common.Res;
using System.Xml.Serialization;

namespace Prirodor.Base.Support {
    public class UnhandledError : ApplicationError {

        /// <summary>
        /// The setter discards any value, so the title is always the resource text.
        /// </summary>
        [XmlIgnore()]
        public override string Title { get { return CommonResources.UnhandledError_Text_Title; } set { } }

        public UnhandledError() : base(false) {
            Count = 1;
        }

    } // class

} // ns
