using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Diagnostics
{
    /// <summary>
    /// The rest of SupportInfo that Collector.Build uses: the report with its sections, the
    /// formatter for the two formatted values, and the values the collector reports.
    /// </summary>
    internal sealed partial class SupportInfo
    {
        internal sealed class Report
        {
            private readonly List<Section> sections = new List<Section>();

            public List<Section> Sections()
            {
                return sections;
            }
        }

        internal sealed class Section
        {
            private readonly List<string[]> entries = new List<string[]>();

            public Section(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public List<string[]> Entries
            {
                get { return entries; }
            }

            public void AddEntry(string name, string value, string description)
            {
                entries.Add(new[] { name, value, description });
            }
        }

        internal sealed class Identifier
        {
            private readonly byte[] bytes;

            public Identifier(byte[] bytes)
            {
                this.bytes = bytes ?? new byte[0];
            }

            public byte[] GetBytes()
            {
                return bytes;
            }

            public string ToFormattedString()
            {
                return BitConverter.ToString(bytes);
            }
        }

        internal static class ValueFormatter
        {
            public static string Format(object value)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            }
        }

        internal sealed partial class Collector
        {
            internal Identifier Identity = new Identifier(new byte[0]);
            internal Hashtable Properties = new Hashtable();
            internal DateTime FirstDate;
            internal DateTime SecondDate;
            internal object Value01, Value02, Value03, Value04, Value05, Value06, Value07, Value08, Value09, Value10, Value11, Value12, Value13, Value14, Value15, Value16, Value17, Value18, Value19, Value20, Value21, Value22, Value23, Value24, Value25, Value26, Value27, Value28, Value29, Value30, Value31, Value32, Value33, Value34, Value35, Value36, Value37, Value38, Value39, Value40, Value41, Value42, Value43, Value44, Value45, Value46, Value47, Value48, Value49, Value50, Value51, Value52, Value53, Value54, Value55, Value56, Value57, Value58, Value59, Value60, Value61, Value62, Value63, Value64, Value65, Value66, Value67, Value68, Value69, Value70, Value71, Value72, Value73, Value74, Value75, Value76, Value77, Value78, Value79, Value80, Value81, Value82, Value83, Value84, Value85, Value86, Value87, Value88, Value89, Value90, Value91, Value92, Value93, Value94, Value95, Value96, Value97, Value98, Value99, Value100, Value101, Value102, Value103;
        }
    }
}
