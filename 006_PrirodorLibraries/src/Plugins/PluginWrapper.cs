/*
 * Abstract, exportable and XML-serializable description of a loaded plugin: its metadata, plugin
 * type, enabled flag and optional disable reason. Each of these carries a localized display name
 * from CommonResources. Subclasses supply the plugin instance through GetValue.
 */
using Prirodor.API;
using Prirodor.API.Export;
using Common.Res;
using Common.WPF.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Plugins
{
	public abstract class PluginWrapper : IExportable
    {
        [ExportProperty]
        [XmlElement("metadata")]
        [Display(ResourceType = typeof(CommonResources), Name = "PluginWrapper_Metadata")]
        public PluginMetadata Metadata { get; set; }

        [XmlElement("type")]
        [Display(ResourceType = typeof(CommonResources), Name = "PluginWrapper_Type")]
        [ExportProperty]
        public PluginType Type { get; set; }

        [XmlElement("enabled")]
        [Display(ResourceType = typeof(CommonResources), Name = "PluginWrapper_Enabled")]
        [ExportProperty]
        public bool Enabled { get; set; }

        [XmlElement("disabled-reason")]
        [Display(ResourceType = typeof(CommonResources), Name = "PluginWrapper_DisabledReason")]
        [ExportProperty(typeof(EnumLocalizationConverter), null)]
        public PluginDisableReason? DisabledReason { get; set; }

        /// <summary>
        /// Collects exceptions raised for this plugin. The list is created once in the constructor
        /// and is left out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public List<Exception> Errors
        {
            get;
        }

        protected PluginWrapper()
        {
            Errors = new List<Exception>();
        }

		public abstract APlugin GetValue();
	}
}
