using System.Linq; 
using Prirodor.API;
using Prirodor.API.Domains;
using System.Net;
using System.Xml.Serialization;
using Common;
using System.ComponentModel.DataAnnotations;
using Prirodor.API.Export;
using Common.Res;

namespace Prirodor.Net.Domains
{
    /// <summary>
    /// IP address and associated information (machine name, DNS reverse lookup, etc.).
    /// </summary>
    public class IPInfo : IIPInfo, IExportable
    {
        #region Fields

        private string _notation;
        private string _reverseName;

        #endregion

        #region Accessors

        /// <summary>
        /// IP address in normal or compressed notation.
        /// </summary>
        [ExportProperty]
        [XmlElement("notation")]
        [Display(ResourceType = typeof(CommonResources), Name = "IPInfo_Notation")]
        public string Notation { 
            get { return _notation; } 
            set { _notation = value; } 
        }
        /// <summary>
        /// IP address.
        /// </summary>
        [XmlIgnore]
        public IPAddress IPAddress
        {
            get
            {
                // A null notation gives a null address rather than a parse error.
                if (Notation == null)
                    return null;
                // Parsing runs on every read and throws FormatException if Notation holds text
                // that is not an IP address, since the setter does not check it.
                return IPAddress.Parse(Notation);
            }
            set
            {
                // Stores the address's own text form, so IPv6 addresses come back in compressed
                // notation; null clears the notation.
                Notation = value != null ? value.ToString() : null;
            }
        }
        /// <summary>
        /// Name associated with the address.
        /// </summary>
        [ExportProperty]
        [XmlElement("name")]
        [Display(ResourceType = typeof(CommonResources), Name = "IPInfo_ReverseName")]
        public string ReverseName { 
            get { return _reverseName; } 
            set { _reverseName = value; } 
        }

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor for Xml serialization.
        /// </summary>
        public IPInfo()
        {
        }

        /// <summary>
        /// Constructs a model from a simple string.
        /// </summary>
        /// <param name="ipAddress">IP address.</param>
        public IPInfo(string ipAddress)
        {
            // Blank or whitespace input is rejected here, although the property setter itself
            // accepts any string, including null.
            if (string.IsNullOrWhiteSpace(ipAddress))
                throw new ArgumentNullOrWhiteSpaceException("ipAddress");
            this.Notation = ipAddress;
        }

        #endregion
    }
}
