/*
 * Holds the metadata record that a saved report setup stores as info.xml: the identifier of the
 * report it belongs to and a timestamp, written under the element names given by the XML
 * attributes.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Prirodor.Base;
using Prirodor.Base.Model;
using Common;
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.Reports
{
    [XmlRoot("info")]
    public sealed class ReportSetupInfo : AppXmlFile
    {
        #region Properties
        /// <summary>
        /// The parameterless constructor keeps this empty string until deserialization sets it.
        /// </summary>
        private string reportId = string.Empty;
        [XmlElement("report-id")]
        public string ReportId
        {
            get
            {
                return reportId;
            }
            set
            {
                reportId = value;
            }
        }

        private DateTime lastUsed;
        [XmlElement("date-time")]
        public DateTime LastUsed
        {
            get
            {
                return lastUsed;
            }
            set
            {
                lastUsed = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ReportSetupInfo() : base()
        {
            // Do nothing
        }

        /// <summary>
        /// Create instance from report identifier
        /// </summary>
        /// <param name="reportId">Report's identifier</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ReportSetupInfo(string reportId) : base()
        {
            ReportId = reportId;
            // DateTime.Now is local time. The parameterless constructor leaves LastUsed at
            // DateTime.MinValue until deserialization fills it.
            LastUsed = DateTime.Now;
        }
        #endregion
    }
}
