/*
 * Holds one HTTP header as a name and value pair; both are plain settable properties, exported
 * with localized display names and serialized as the XML attributes "key" and "value".
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Http;

using Common;


namespace Prirodor.Libraries.LinksChecking
{
    /// <summary>
    /// HTTP header.
    /// </summary>
    public sealed class LinkCheckHeader

        : ILinkCheckHeader, IExportable, IHeader, INotifyPropertyChanged

    {
        /// <summary>
        /// Key (header name).
        /// </summary>
        /// <value>Key.</value>
        [Display(Name = "LinkCheckHeader_Key", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty()]
        [XmlAttribute("key")]
        public string Key { get; set; }

        /// <summary>
        /// Value.
        /// </summary>
        /// <value>Value.</value>
        [Display(Name = "LinkCheckHeader_Value", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty()]
        [XmlAttribute("value")]
        public string Value { get; set; }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild headers when reading
        /// XML; Key and Value stay null until they are set.
        /// </summary>
        public LinkCheckHeader()
        {

        }

        /// <summary>
        /// Stores the pair exactly as given, with no checks, so a null or empty name or value is
        /// kept unchanged.
        /// </summary>
        public LinkCheckHeader(string key, string value)
        {
            Key = key;
            Value = value;
        }

    }
}
