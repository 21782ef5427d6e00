/*
 * Record serialized as the XML root "data-recovery", with one element each for the project path,
 * whether the project had changed, and a creation time.
 */
using System;
using System.Xml.Serialization;

namespace Prirodor.Logic.Implementations.Analysis
{
    [XmlRoot("data-recovery")]
    public sealed class DataRecoveryInfo
    {
        [XmlElement("project-path")]
        public string ProjectPath { get; set; }

        [XmlElement("project-changed")]
        public bool IsProjectChanged { get; set; }

        [XmlElement("created")]
        public DateTime Created { get; set; }
    }
}
