/*
 * Holds the XML export options: root tag name, item tag name, text encoding and whether the output
 * is formatted. The defaults are "root", "item", UTF-8 and no formatting. Each setter raises a
 * change notification only when the new value differs from the stored one. GetError reports a
 * required-field message for an empty name or a null encoding and hands every other case to the
 * base class. Encoding is left out of XML serialization and is written and read through
 * EncodingCode as a code page number.
 */
using Prirodor.Base.App;
using Common;
using Common.Res;
using System;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Base.Export
{
    /// <summary>
    /// Настройки экспорта в формат XML.
    /// </summary>
    public sealed class ObjectXmlExportSettings : ExportFormatSettings
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ObjectXmlExportSettings() : base(ExportFormat.Xml)
        {
            // FormatOutput is not set here, so it starts as false.
            _rootName = @"root";
            _itemName = @"item";
            _encoding = Encoding.UTF8;
        }

        /// <inheritdoc />
        public override ExportFormatSettings Clone() => new ObjectXmlExportSettings
        {
            RootName = this.RootName,
            ItemName = this.ItemName,
            FormatOutput = this.FormatOutput,
            Encoding = this.Encoding,
        };

        /// <inheritdoc />
        protected override string GetError(string propertyName)
        {
            // Each check applies only when the requested property matches and its value is
            // missing. For both names, null and an empty string count as missing.
            if (propertyName == ReflectionHelper.GetPropertyName(() => this.RootName) && string.IsNullOrEmpty(this.RootName))
            {
                return LocalizationHelper.IsRequired(CommonResources.ObjectXmlExportSettings_RootName);
            }
            if (propertyName == ReflectionHelper.GetPropertyName(() => this.ItemName) && string.IsNullOrEmpty(this.ItemName))
            {
                return LocalizationHelper.IsRequired(CommonResources.ObjectXmlExportSettings_ItemName);
            }
            if (propertyName == ReflectionHelper.GetPropertyName(() => this.Encoding) && this.Encoding == null)
            {
                return LocalizationHelper.IsRequired(CommonResources.ObjectXmlExportSettings_Encoding);
            }
            // A property not caught above, or a required one that is filled in, gets the base
            // class result.
            return base.GetError(propertyName);
        }

        string _rootName;
        /// <summary>
        /// Корневой тэг.
        /// </summary>
        [Display(Name = @"ObjectXmlExportSettings_RootName", ResourceType = typeof(CommonResources))]
        [XmlElement(@"root-name")]
        public string RootName
        {
            get => _rootName;
            set
            {
                if (value != _rootName)
                {
                    _rootName = value;
                    OnPropertyChanged(() => this.RootName);
                }
            }
        }

        string _itemName;
        /// <summary>
        /// Тэг записи в коллекции.
        /// </summary>
        [Display(Name = @"ObjectXmlExportSettings_ItemName", ResourceType = typeof(CommonResources))]
        [XmlElement(@"item-name")]
        public string ItemName
        {
            get => _itemName;
            set
            {
                if (value != _itemName)
                {
                    _itemName = value;
                    OnPropertyChanged(() => this.ItemName);
                }
            }
        }

        System.Text.Encoding _encoding;
        /// <summary>
        /// Кодировка.
        /// </summary>
        [Display(Name = @"ObjectXmlExportSettings_Encoding", ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        public System.Text.Encoding Encoding
        {
            get => _encoding;
            set
            {
                // object.Equals compares through the encoding's own Equals and treats two nulls as
                // equal, so assigning the same encoding again raises no notification.
                if (!object.Equals(value, _encoding))
                {
                    _encoding = value;
                    OnPropertyChanged(() => this.Encoding);
                }
            }
        }

        bool _formatOutput;
        /// <summary>
        /// Форматировать данные на выходе.
        /// </summary>
        [Display(Name = @"ObjectXmlExportSettings_FormatOutput", ResourceType = typeof(CommonResources))]
        [XmlElement(@"format-output")]
        public bool FormatOutput
        {
            get => _formatOutput;
            set
            {
                if (value != _formatOutput)
                {
                    _formatOutput = value;
                    OnPropertyChanged(() => this.FormatOutput);
                }
            }
        }

        /// <summary>
        /// Код кодировки.
        /// </summary>
        [XmlElement(@"encoding")]
        public int EncodingCode
        {
            // The getter needs Encoding to be set. With a null Encoding, reading the code page
            // throws.
            get => this.Encoding.CodePage;
            // Encoding.GetEncoding throws for a code page the runtime does not know. In that case
            // the setter fails and the current encoding stays unchanged.
            set => this.Encoding = System.Text.Encoding.GetEncoding(value);
        }
    }
}
