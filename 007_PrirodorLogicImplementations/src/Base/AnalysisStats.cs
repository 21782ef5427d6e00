/*
 * Holds the usage counters for one period, running from From to To. XmlSerializer reads and writes
 * them under short element names. Every counter is an int except AnalysisMinutes, which is a
 * double so fractional analysis durations can be summed.
 */
using System;
using System.Xml.Serialization;

namespace Prirodor.Logic.Implementations.Base
{
    public sealed class AnalysisStats
    {
        [XmlElement("from")]
        public DateTime From { get; set; }

        [XmlElement("to")]
        public DateTime To { get; set; }

        [XmlElement("ac")]
        public int AnalysesCount { get; set; }

        [XmlElement("au")]
        public int AnalyzedUrls { get; set; }

        [XmlElement("ru")]
        public int RestrictedUrls { get; set; }

        [XmlElement("er")]
        public int Errors { get; set; }

        [XmlElement("bl")]
        public int BrokenLinks { get; set; }

        [XmlElement("w")]
        public int Warnings { get; set; }

        [XmlElement("st")]
        public int SeoTips { get; set; }

        [XmlElement("ar")]
        public int AllResults { get; set; }

        [XmlElement("as")]
        public int AnalysisStops { get; set; }

        [XmlElement("r")]
        public int Runs { get; set; }
        /// <summary>
        /// Whole minutes of a session, truncated when they are set; AnalysisMinutes keeps
        /// fractions.
        /// </summary>
        [XmlElement("m")]
        public int Minutes { get; set; }
        [XmlElement("am")]
        public double AnalysisMinutes { get; set; }
        [XmlElement("c")]
        public int Crashes { get; set; }

    }
}
