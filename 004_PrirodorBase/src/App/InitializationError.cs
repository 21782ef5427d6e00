/*
 * Records one startup error, with its source, message, optional file path and creation time, and
 * turns it into a single pipe-delimited text line and back. Serialize writes five fields in a
 * fixed order and Parse reads them back by position, so the two must change together. The public
 * constructor marks an instance as new and stamps it with the current local time. Parsed instances
 * keep their stored time and are not marked new. The attributed properties supply display names
 * and export identifiers.
 */
namespace Prirodor.Base.App
{
    using Prirodor.API;
    using Prirodor.API.Export;
    using Common;
    using Common.WPF.Converters;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    public sealed class InitializationError : IExportable
    {
        public Guid Id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [Display(Name = "InitializationError_Source", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "source")]
        public InitializationSource Source { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Localized display name of Source, worked out again on each read.
        /// </summary>
        public string SourceName =>
            EnumHelper.GetDisplayName(Source);

        [Display(Name = "InitializationError_Message", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty(Identifier = "message")]
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string FilePath { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [Display(Name = "InitializationError_Created", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty(Identifier = "created")]
        public DateTime Created { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool IsNew { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Only Parse uses this constructor, filling the properties through an object initializer,
        /// so IsNew stays false for parsed errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private InitializationError()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializationError(Guid id, InitializationSource source, string message, string filePath = null)
        {
            this.Id = id;
            this.Source = source;
            this.Message = message;
            this.FilePath = filePath;
            this.Created = DateTime.Now;
            this.IsNew = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static InitializationError Parse(string line)
        {
            // Null or blank input gives null rather than an exception.
            if (string.IsNullOrWhiteSpace(line))
            {
                return null;
            }
            try
            {
                string[] fields = line.Split(new[] { '|' });
                if (fields.Length == 0)
                {
                    return null;
                }
                // Fields are read by position: id, numeric source, message, file path, then
                // creation time as a Windows file time. With fewer than five fields, or a bad Guid
                // or number, an exception is raised, which the empty catch turns into a null
                // result.
                return new InitializationError { Id = new Guid(fields[0]), Source = (InitializationSource) MathHelper.IntParse(fields[1]), Message = fields[2], FilePath = fields[3], Created = DateTime.FromFileTime(long.Parse(fields[4], CultureInfo.InvariantCulture)) };
            }
            catch
            {
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Serialize()
        {
            // Source is written as its integer value, so a source whose value is 2 appears as "2".
            // Created is written as a file time, which DateTime.FromFileTime in Parse converts
            // back to local time.
            return $"{this.Id}|{(int) this.Source}|{this.Message}|{this.FilePath}|{this.Created.ToFileTime()}";
        }
    }
}
