/*
 * Holds one URL as a plain data object that is serialized to XML with the URL as a "url"
 * attribute. Its display label comes from the shared resource class.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Common.Res;

namespace Prirodor.Libraries.Projects
{
    public class AnalysisWarningException
    {
        private string url;

        [Display(Name = nameof(CommonResources.AnalysisWarningException_Url), ResourceType = typeof(CommonResources))]
        [XmlAttribute("url")]
        public string Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.url;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.url = value;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// fills in Url.
        /// </summary>
        public AnalysisWarningException()
        {
        }

        public AnalysisWarningException(string url)
        {
            this.Url = url;
        }

        public override string ToString()
        {
            // Returns null when no URL has been set.
            return this.Url;
        }
    }
}
