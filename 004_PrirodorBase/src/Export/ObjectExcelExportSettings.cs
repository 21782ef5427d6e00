/*
 * Excel-specific export options that serialize as XML elements and take localized display names
 * from the common resource set. They notify listeners only when a value actually changes, and
 * Clone copies both options into a fresh instance.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Common.Res;

namespace Prirodor.Base.Export
{
    #region ObjectExcelExportSettings
    public sealed class ObjectExcelExportSettings : ExportFormatSettings
    {
        /// <summary>
        /// Сгенерировать заголовки
        /// </summary>
        [XmlElement("generate-headers"), Display(Name = "ObjectExcelExportSettings_GenerateHeaders", ResourceType = typeof(CommonResources))]
        public bool GenerateHeaders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _GenerateHeaders; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Returning early on an equal value keeps listeners from being notified when
                // nothing changed.
                if (value == _GenerateHeaders)
                    return;
                _GenerateHeaders = value;
                OnPropertyChanged("GenerateHeaders");
            }
        }
        private bool _GenerateHeaders;

        /// <summary>
        /// Помещать коллекции на отдельный лист
        /// </summary>
        [XmlElement("separate-collections"), Display(Name = "ObjectExcelExportSettings_PutCollectionsIntoSeparateSheets", ResourceType = typeof(CommonResources))]
        public bool PutCollectionsIntoSeparateSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PutCollectionsIntoSeparateSheets; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _PutCollectionsIntoSeparateSheets)
                    return;
                _PutCollectionsIntoSeparateSheets = value;
                OnPropertyChanged("PutCollectionsIntoSeparateSheets");
            }
        }
        private bool _PutCollectionsIntoSeparateSheets;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectExcelExportSettings()
            : base(ExportFormat.Excel)
        {
            // Headers are on by default, while separate sheets for collections are off. The field
            // is set directly, so no change notification fires during construction.
            _GenerateHeaders = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExportFormatSettings Clone()
        {
            // Only the two options are copied, and the new instance gets the Excel format from its
            // own constructor. Setting GenerateHeaders through the property raises a notification
            // on the new object only when the copied value is false, since the default is true.
            return new ObjectExcelExportSettings
                {
                    GenerateHeaders = GenerateHeaders,
                    PutCollectionsIntoSeparateSheets = PutCollectionsIntoSeparateSheets
                };
        }
    }
    #endregion
}
