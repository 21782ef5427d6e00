/*
 * Holds the checked inputs of a collection export: the export description, its format settings
 * typed as TSettings, and the data that a subclass turns into bytes through Generate. The
 * constructor checks exportInfo first, then that its Format equals the format the subclass passes,
 * then that its FormatSettings is a TSettings, and last that data is non-null. Any failed check
 * throws, so no instance is ever built from partial input.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Common;

namespace Prirodor.Base.Export
{
    /// <summary>
    /// Базовый класс для экспортов коллекций.
    /// </summary>
    /// <typeparam name="TSettings">Тип настроек экспорта.</typeparam>
    abstract class ACollectionExport<TSettings> : ExportBase where TSettings : ExportFormatSettings
    {
        readonly ExportInfo _exportInfo;
        public ExportInfo ExportInfo { [MethodImpl(MethodImplOptions.NoInlining)] get => _exportInfo; }

        readonly TSettings _settings;
        public TSettings Settings { [MethodImpl(MethodImplOptions.NoInlining)] get => _settings; }

        readonly IEnumerable _data;
        public IEnumerable Data { [MethodImpl(MethodImplOptions.NoInlining)] get => _data; }

        public abstract byte[] Generate();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ACollectionExport(ExportFormat format, ExportInfo exportInfo, IEnumerable data)
        {
            if (exportInfo == null)
            {
                throw new ArgumentNullException(@"exportInfo");
            }
            if (exportInfo.Format != format)
            {
                throw new ArgumentException(@"ExportInfo must have XML format.");
            }
            _exportInfo = exportInfo;
            // The pattern match tests the type and gives the typed settings in one step. A null
            // FormatSettings also fails this test and throws.
            if (!(exportInfo.FormatSettings is TSettings settings))
            {
                throw new ArgumentException(@"ExportInfo.FormatSettings must be XmlExportSettings.");
            }
            _settings = settings;
            _data = data ?? throw new ArgumentNullException(@"items");
        }
    }
}
