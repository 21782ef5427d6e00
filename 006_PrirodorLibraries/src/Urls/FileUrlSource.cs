/*
 * Describes a URL source backed by a file path, written as the text of a file element. Setting
 * FilePath compares, records the change, stores, notifies and marks the source changed, then
 * recomputes CanLoadUrls, which is true only for a non-blank path. Validation reports the path as
 * required when it is blank.
 */
using System;
using System.Xml.Serialization;
using Prirodor.Base;
using AnalysisBase = Prirodor.Base.AnalysisBase;
using Common.Res;
using System.Runtime.CompilerServices;
using Prirodor.Base.App;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Libraries.Urls
{
    [XmlRoot("file")]
    [XmlType("File")]
    public class FileUrlSource : UrlSourceBase
    {
        #region Props

        /// <summary>
        /// Null by default, so a new instance starts with CanLoadUrls false and a required-field
        /// error on FilePath.
        /// </summary>
        private System.String _filePath = null;
        [Display(Name = "FileUrlSource_FilePath", ResourceType = typeof(CommonResources))]
        [XmlText]
        public string FilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._filePath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this._filePath)
                {
                    this.TrackChange(this._filePath, value, "FilePath");
                    this._filePath = value;
                    this.OnPropertyChanged("FilePath");
                    this.OnChanged();
                    // Called last so the check reads the stored path. Changing null to "" still
                    // passes the inequality test and records a change, but CanLoadUrls stays
                    // false.
                    this.UpdateCanLoadUrls();
                }
            }
        }

        [XmlIgnore]
        public override AnalysisBase.UrlSourceType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return AnalysisBase.UrlSourceType.File;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the localized required message only for FilePath while it is blank, and null for
        /// any other property name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override System.String GetError(System.String propertyName)
        {
            if (propertyName == Common.ReflectionHelper.GetPropertyName(() => this.FilePath)
                && System.String.IsNullOrWhiteSpace(this.FilePath))
                return LocalizationHelper.IsRequired(CommonResources.FileUrlSource_FilePath);

            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCanLoadUrls()
        {
            this.CanLoadUrls = !System.String.IsNullOrWhiteSpace(this.FilePath);
        }
        #endregion
    }
}
