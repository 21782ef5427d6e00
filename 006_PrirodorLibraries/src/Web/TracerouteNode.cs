/*
 * Represents one hop of a traceroute result: its position in the route, the responding address, a
 * host name, a time value and the ICMP status of the reply. Each stored property carries an XML
 * element name, a localized display name and an export marker, so the same object feeds XML
 * serialization, display and export. Only Hostname raises PropertyChanged, while the other setters
 * write their fields without notifying listeners.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Common.Res;

namespace Prirodor.Libraries.Web
{
    public class TracerouteNode : IExportable, INotifyPropertyChanged
    {
        private string?         hostname;
        private int             number;
        private IPAddress?      address;
        private long            time;
        private IPStatus        status;

        [Display(Name = "TracerouteNode_Number", ResourceType = typeof(CommonResources))]
        [XmlElement("num")]
        [ExportProperty]
        public int Number
        {
            get => number;
            set => number = value;
        }

        [XmlElement("address")]
        [Display(Name = "TracerouteNode_Address", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public IPAddress? Address
        {
            get => address;
            set => address = value;
        }

        /// <summary>
        /// Computed from Address on every read and null when no address is set. It is excluded from
        /// XML so the address is not written twice.
        /// </summary>
        [XmlIgnore] public string? AddressString => Address?.ToString();

        [XmlElement("hostname")]
        [Display(Name = "TracerouteNode_Hostname", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public string? Hostname
        {
            get => hostname;
            set
            {
                // Assigning the current name again, including null over null, returns early, so
                // listeners only hear about real changes. The string comparison is ordinal and
                // case-sensitive.
                if (value == hostname)
                {
                    return;
                }

                hostname = value;
                OnPropertyChanged();
            }
        }

        [ExportProperty]
        [Display(Name = "TracerouteNode_Time", ResourceType = typeof(CommonResources))]
        [XmlElement("time")]
        public long Time
        {
            get => time;
            set => time = value;
        }

        [XmlElement("status")]
        [Display(Name = "TracerouteNode_Status", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public IPStatus Status
        {
            get => status;
            set => status = value;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <inheritdoc cref="INotifyPropertyChanged.PropertyChanged" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // CallerMemberName supplies the calling property's name, so the call from the Hostname
            // setter raises the event with "Hostname".
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
