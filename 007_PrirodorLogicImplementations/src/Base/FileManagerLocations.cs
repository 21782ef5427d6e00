/*
 * Acts as the XML root for saved file manager locations: a "locations" root holds a "locations"
 * array, and each entry is an "i" element read into a FileManagerLoc.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Prirodor.Logic.Implementations.Base;

namespace Prirodor.Logic.Implementations.Base
{
    [XmlRoot("locations")]
    public sealed class FileManagerLocations
    {
        private List<FileManagerLoc> _locations;

        [XmlArray("locations")]
        [XmlArrayItem("i")]
        public List<FileManagerLoc> Locations
        {
            get { return _locations; }
            set {
                _locations = value;
            }
        }

        public FileManagerLocations()
        {
            // Starts with an empty list, so a newly created instance has a collection that can be
            // added to straight away.
            Locations = new List<FileManagerLoc>();
        }
    }
}
