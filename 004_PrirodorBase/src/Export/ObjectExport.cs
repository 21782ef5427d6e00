/*
 * Generic base for exporters of a single object. The constructor checks that the export parameters
 * match the expected format and carry settings of type TSettings, then keeps them together with
 * the item. Subclasses produce the output bytes through Generate.
 */
using System;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Export
{
    #region ObjectExport<TSettings>
    public abstract class ObjectExport<TSettings> : ExportBase where TSettings : ExportFormatSettings
    {
        #region Поля
        private readonly ExportInfo _ExportInfo;
        private readonly TSettings _Settings;
        private readonly object _item;
        #endregion
        #region Свойства
        /// <summary>
        /// Параметры
        /// </summary>
        public ExportInfo ExportInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ExportInfo; }
        }

        public TSettings Settings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Settings; }
        }

        public object Item
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _item; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ObjectExport(ExportFormat format, ExportInfo exportInfo, object item)
        {
            if (exportInfo == null)
                throw new ArgumentNullException("exportInfo");
            // The format is compared before the settings are cast, so a wrong format is reported
            // even when its settings would also fail the cast.
            if (exportInfo.Format != format)
                throw new ArgumentException("Формат экспорта не совпадает.");
            _ExportInfo = exportInfo;
            TSettings settings = exportInfo.FormatSettings as TSettings;
            if (settings == null)
                throw new ArgumentException("Параметры экспорта не совпадают.");
            _Settings = settings;
            // The item is checked last, so a null item is reported only after the format and
            // settings checks pass.
            _item = item ?? throw new ArgumentNullException("item");
        }
        #endregion

        public abstract byte[] Generate();
    }
    #endregion
}
