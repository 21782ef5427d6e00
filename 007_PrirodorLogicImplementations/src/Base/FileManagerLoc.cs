/*
 * Holds one location entry for XML serialization, with its group written as a child "group"
 * element and its location string written as the text content of the entry's own element.
 */
using System.Xml.Serialization;
using Prirodor.Base.IO;

namespace Prirodor.Logic.Implementations.Base
{
    public sealed class FileManagerLoc
    {
        private LocationGroup _group;
        private string _location;

        /// <summary>
        /// Group.
        /// </summary>
        [XmlElement("group")]
        public LocationGroup Group
        {
            get { return _group; }
            set {
                _group = value;
            }
        }

        /// <summary>
        /// Location.
        /// </summary>
        [XmlText]
        public string Location
        {
            get { return _location; }
            set {
                _location = value;
            }
        }
    }

}
