using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Common.Res;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// Контрольная сумма страницы.
    /// </summary>
    public class PageChecksum : PageItem, Prirodor.API.Load.IPageChecksum, Prirodor.API.IExportable
    {
        /// <summary>
        /// Алгоритм.
        /// </summary>
        private string _Algorithm;
        /// <summary>
        /// Контрольная сумма.
        /// </summary>
        private string _Checksum;


        /// <summary>
        /// Возвращает или устанавливает метод вычисления контрольной суммы страницы.
        /// </summary>
        [Display(Name = "PageChecksum_Algorithm", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("algorithm")]
        public string Algorithm
        {
            // Stored as a child element, while the checksum value itself is the element text, so
            // one item serializes as an "algorithm" element followed by the checksum text.
            get { return this._Algorithm; }
            set { this._Algorithm = value; }
        }

        /// <summary>
        /// Возвращает или устанавливает контрольную сумму страницы.
        /// </summary>
        [ExportProperty(Identifier = "checksum")]
        [Display(Name = "PageChecksum_Checksum", ResourceType = typeof(CommonResources))]
        [XmlText]
        public string Checksum
        {
            // Marked XmlText, so the value is written as the text content of the item element
            // rather than as a child element.
            get { return this._Checksum; }
            set { this._Checksum = value; }
        }

    }
}
