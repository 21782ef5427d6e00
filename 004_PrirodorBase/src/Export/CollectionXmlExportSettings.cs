/*
 * Holds the XML export options: root and item element names, text encoding, and whether output is
 * formatted. Each setter raises PropertyChanged only when the new value differs from the stored
 * one. Encoding is excluded from XML serialization and is saved through EncodingCode as a code
 * page number instead. GetError reports an empty RootName or ItemName, or a null Encoding, and
 * leaves all other properties to the base class.
 */
using Prirodor.Base.App;
using Common;
using Common.Res;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Serialization;

namespace Prirodor.Base.Export
{
    public sealed class CollectionXmlExportSettings : ExportFormatSettings
    {
        private string _rootName;
        private string _itemName;
        private Encoding _encoding;
        private bool _formatOutput;

        [XmlElement("root-name")]
        [Display(Name = "CollectionXmlExportSettings_RootName",
           ResourceType = typeof(CommonResources))]
        public string RootName
        {
            get { return _rootName; }
            set
            {
                if (value != _rootName)
                {
                    _rootName = value;
                    OnPropertyChanged("RootName");
                }
            }
        }

        [XmlElement("item-name")]
        [Display(Name = "CollectionXmlExportSettings_ItemName",
           ResourceType = typeof(CommonResources))]
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                if (value != _itemName)
                {
                    _itemName = value;
                    OnPropertyChanged("ItemName");
                }
            }
        }

        [XmlIgnore]
        [Display(Name = "CollectionXmlExportSettings_Encoding",
           ResourceType = typeof(CommonResources))]
        public Encoding Encoding
        {
            get { return _encoding; }
            set
            {
                // The static object.Equals is used because either side may be null. It returns
                // true when both are null and false when only one is.
                if (!Equals(value, _encoding))
                {
                    _encoding = value;
                    OnPropertyChanged("Encoding");
                }
            }
        }

        [XmlElement("format-output")]
        [Display(Name = "CollectionXmlExportSettings_FormatOutput",
           ResourceType = typeof(CommonResources))]
        public bool FormatOutput
        {
            get { return _formatOutput; }
            set
            {
                if (value != _formatOutput)
                {
                    _formatOutput = value;
                    OnPropertyChanged("FormatOutput");
                }
            }
        }

        /// <summary>
        /// Persists the encoding as its code page, so UTF-8 is stored as 65001. On load, the setter
        /// resolves the number with Encoding.GetEncoding and goes through the Encoding setter,
        /// which raises the change notification.
        /// </summary>
        [XmlElement("encoding")]
        public int EncodingCode
        {
            get { return Encoding.CodePage; }
            set { Encoding = Encoding.GetEncoding(value); }
        }

        /// <summary>
        /// The fields are set directly, so construction raises no notifications. FormatOutput keeps
        /// its default of false.
        /// </summary>
        public CollectionXmlExportSettings() 
            : base(ExportFormat.Xml)
        {
            _rootName = "Root";
            _itemName = "Item";
            _encoding = Encoding.UTF8;
        }

        /// <summary>
        /// Copies the four settings through their setters. The clone refers to the same Encoding
        /// instance.
        /// </summary>
        public override ExportFormatSettings Clone()
        {
            return new CollectionXmlExportSettings { RootName = RootName, ItemName = ItemName, FormatOutput = FormatOutput, Encoding = Encoding };
        }

        protected override string GetError(string propertyName)
        {
            // Each check compares propertyName with a name taken from the property itself, not
            // with a string literal. Only the property being asked about is checked.
            if (propertyName == ReflectionHelper.GetPropertyName(() => RootName))
            {
                if (string.IsNullOrEmpty(RootName)) return LocalizationHelper.IsRequired(CommonResources.CollectionXmlExportSettings_RootName);
            }
            if (propertyName == ReflectionHelper.GetPropertyName(() => ItemName))
            {
                if (string.IsNullOrEmpty(ItemName)) return LocalizationHelper.IsRequired(CommonResources.CollectionXmlExportSettings_ItemName);
            }
            if (propertyName == ReflectionHelper.GetPropertyName(() => Encoding))
            {
                if (Encoding == null) return LocalizationHelper.IsRequired(CommonResources.CollectionXmlExportSettings_Encoding);
            }
            // A property with no error of its own here, or a filled one, falls through to the base
            // validation.
            return base.GetError(propertyName);
        }
    }
}
