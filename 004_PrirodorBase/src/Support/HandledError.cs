/*
 * Describes an application error that was handled, adding the URLs and the section it concerns to
 * the base error record, and reads and writes them as XML. Its text form puts the section first,
 * then the URLs when the report asks for them, and then the base text.
 */
using Common;
using Common.Res;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Xml.Serialization;

namespace Prirodor.Base.Support {
    public class HandledError : ApplicationError {

        [XmlArray("urls")]
        [XmlArrayItem("i")]
        [Display(Name = "HandledError_Urls", ResourceType = typeof(CommonResources))]
        public ObservableCollection<string> Urls { get; set; }

        /// <summary>
        /// XmlSerializer writes urls only while this is true. The flag itself is not serialized,
        /// and the constructor sets it to true.
        /// </summary>
        [XmlIgnore()]
        public bool UrlsSpecified { get; set; }

        [XmlElement("section")]
        [Display(Name = "HandledError_Section", ResourceType = typeof(CommonResources))]
        public string Section { get; set; }

        [XmlIgnore()]
        public override string Title { get; set; }

        public HandledError() : base(true) {
            UrlsSpecified = true;
            Urls = new Observable<string>();
        }

        public override string ToString(ApplicationErrorReport report) {
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("{0}: {1}", CommonResources.HandledError_Section, Section));
            // URLs
            if (report.IncludeHandledUrls) {
                sb.AppendLine(string.Format("{0}:", CommonResources.HandledError_Urls));
                if (Urls.Count > 0) {
                    foreach (var i in Urls) {
                        sb.AppendLine(i);
                    }
                }
                else {
                    sb.AppendLine(CommonResources.ApplicationErrorReport_Text_NoData);
                }
            }
            // The base text ends the block. TrimEnd drops the trailing newline that the last
            // AppendLine leaves.
            sb.AppendLine(base.ToString(report));
            return sb.ToString().TrimEnd();
        }

    } // class

} // ns
