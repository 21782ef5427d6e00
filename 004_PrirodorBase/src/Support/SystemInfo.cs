/*
 * Captures a snapshot of operating system, memory, runtime and processor figures as a serializable
 * system element. Each property has an XML element name and a display name taken from resources.
 * ToString renders every property as one localized label-and-value line in a fixed order. The same
 * object can therefore be stored as XML or shown as readable text.
 */
using Common.Res;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Xml.Serialization;

namespace Prirodor.Base.Support {
    [XmlRoot("system")]
    public class SystemInfo {

        [XmlElement("os-name")]
        [Display(Name = "SystemInfo_OsFullName", ResourceType = typeof(CommonResources))]
        public string OsFullName { get; set; }

        [XmlElement("os-version")]
        [Display(Name = "SystemInfo_OsVersion", ResourceType = typeof(CommonResources))]
        public string OsVersion { get; set; }

        [XmlElement("os-service-pack")]
        [Display(Name = "SystemInfo_OsServicePack", ResourceType = typeof(CommonResources))]
        public string OsServicePack { get; set; }

        /// <summary>
        /// The working set is a signed long, while the memory totals below are ulong. Each value is
        /// printed as its raw number, with no unit or scaling.
        /// </summary>
        [XmlElement("working-set")]
        [Display(Name = "SystemInfo_WorkingSet", ResourceType = typeof(CommonResources))]
        public long WorkingSet { get; set; }

        [XmlElement("total-phys-memory")]
        [Display(Name = "SystemInfo_TotalPhysicalMemory", ResourceType = typeof(CommonResources))]
        public ulong TotalPhysicalMemory { get; set; }

        [XmlElement("total-virt-memory")]
        [Display(Name = "SystemInfo_TotalVirtualMemory", ResourceType = typeof(CommonResources))]
        public ulong TotalVirtualMemory { get; set; }

        [XmlElement("available-phys-memory")]
        [Display(Name = "SystemInfo_AvailablePhysicalMemory", ResourceType = typeof(CommonResources))]
        public ulong AvailablePhysicalMemory { get; set; }

        [XmlElement("available-virt-memory")]
        [Display(Name = "SystemInfo_AvailableVirtualMemory", ResourceType = typeof(CommonResources))]
        public ulong AvailableVirtualMemory { get; set; }

        [XmlElement("dot-net")]
        [Display(Name = "SystemInfo_DotNetVersion", ResourceType = typeof(CommonResources))]
        public string DotNetVersion { get; set; }

        /// <summary>
        /// The processor count is a plain int and is printed as given, so a value of 8 appears as
        /// the label, a colon, a space and then 8.
        /// </summary>
        [XmlElement("processors")]
        [Display(Name = "SystemInfo_ProcessorCount", ResourceType = typeof(CommonResources))]
        public int ProcessorCount { get; set; }

        /// <summary>
        /// Each line is the label, a colon, a space and the value. A null string property leaves
        /// nothing after the colon, because string.Format writes null arguments as empty text.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();

            // The lines follow the property order above, from the OS name down to the processor
            // count, one line per property.
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_OsFullName, OsFullName));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_OsVersion, OsVersion));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_OsServicePack, OsServicePack));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_WorkingSet, WorkingSet));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_TotalPhysicalMemory, TotalPhysicalMemory));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_TotalVirtualMemory, TotalVirtualMemory));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_AvailablePhysicalMemory, AvailablePhysicalMemory));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_AvailableVirtualMemory, AvailableVirtualMemory));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_DotNetVersion, DotNetVersion));
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.SystemInfo_ProcessorCount, ProcessorCount));

            // TrimEnd removes the newline left by the last AppendLine, so the text ends on the
            // processor count line.
            return sb.ToString().TrimEnd();
        }

    } // class

} // ns
