using System;
using System.Runtime.CompilerServices;

namespace Diagnostics
{
    internal sealed partial class SupportInfo
    {
        internal sealed partial class Collector
        {
            /// <summary>
            /// NoInlining keeps Build as a frame of its own, so it shows up on its own in stack
            /// traces and profiles.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Report Build(bool hexIdentity, bool formattedIdentity)
            {
                // Builds a fresh report each time it is called; nothing is cached between calls,
                // so every call reads the current values again.
                Report t = new Report();
                Section emil = new Section(StringTable.Get(6610));
                emil.AddEntry(StringTable.Get(6646), Value01.ToString(), "");
                emil.AddEntry(StringTable.Get(6708), Value02.ToString(), "");
                emil.AddEntry(StringTable.Get(6764), Value03.ToString(), "");
                emil.AddEntry(StringTable.Get(6814), Value04.ToString(), "");
                emil.AddEntry(StringTable.Get(6846), Value05.ToString(), "");
                emil.AddEntry(StringTable.Get(6886), Value06.ToString(), "");
                emil.AddEntry(StringTable.Get(6922), Value07.ToString(), "");
                emil.AddEntry(StringTable.Get(6942), Value08.ToString(), "");
                emil.AddEntry(StringTable.Get(6962), Value09.ToString(), "");
                // The entries with an empty value still take their place in the section, so the
                // order of entries stays fixed from one report to the next.
                emil.AddEntry(StringTable.Get(6990), "", "");
                emil.AddEntry(StringTable.Get(7058), "", "");
                emil.AddEntry(StringTable.Get(7138), Value10.ToString(), "");
                emil.AddEntry(StringTable.Get(7180), Value11.ToString(), "");
                emil.AddEntry(StringTable.Get(7220), Value12.ToString(), "");
                emil.AddEntry(StringTable.Get(7264), Value13.ToString(), "");
                emil.AddEntry(StringTable.Get(7302), Value14.ToString(), "");
                emil.AddEntry(StringTable.Get(7376), Value15.ToString(), "");
                emil.AddEntry(StringTable.Get(7426), Value16.ToString(), "");
                emil.AddEntry(StringTable.Get(7464), Value17.ToString(), "");
                emil.AddEntry(StringTable.Get(7510), Value18.ToString(), "");
                emil.AddEntry(StringTable.Get(7546), Value19.ToString(), "");
                emil.AddEntry(StringTable.Get(7584), Value20.ToString(), "");
                emil.AddEntry(StringTable.Get(7630), Value21.ToString(), "");
                emil.AddEntry(StringTable.Get(7668), Value22.ToString(), "");
                emil.AddEntry(StringTable.Get(7704), Value23.ToString(), "");
                emil.AddEntry(StringTable.Get(7746), Value24.ToString(), "");
                emil.AddEntry(StringTable.Get(7784), Value25.ToString(), "");
                emil.AddEntry(StringTable.Get(7828), Value26.ToString(), "");
                emil.AddEntry(StringTable.Get(7860), Value27.ToString(), "");
                emil.AddEntry(StringTable.Get(7892), Value28.ToString(), "");
                emil.AddEntry(StringTable.Get(7968), Value29.ToString(), "");
                emil.AddEntry(StringTable.Get(8032), Value30.ToString(), "");
                emil.AddEntry(StringTable.Get(8082), Value31.ToString(), "");
                emil.AddEntry(StringTable.Get(8146), Value32.ToString(), "");
                emil.AddEntry(StringTable.Get(8210), Value33.ToString(), "");
                emil.AddEntry(StringTable.Get(8280), Value34.ToString(), "");
                emil.AddEntry(StringTable.Get(8338), Value35.ToString(), "");
                emil.AddEntry(StringTable.Get(8384), Value36.ToString(), "");
                emil.AddEntry(StringTable.Get(8452), Value37.ToString(), "");
                emil.AddEntry(StringTable.Get(8532), Value38.ToString(), "");
                emil.AddEntry(StringTable.Get(8628), Value39.ToString(), "");
                emil.AddEntry(StringTable.Get(8714), Value40.ToString(), "");
                emil.AddEntry(StringTable.Get(8766), Value41.ToString(), "");
                emil.AddEntry(StringTable.Get(8818), Value42.ToString(), "");
                emil.AddEntry(StringTable.Get(8880), StringTable.Get(8942), "");
                emil.AddEntry(StringTable.Get(8956), StringTable.Get(9012), "");
                emil.AddEntry(StringTable.Get(9024), Value43.ToString(), "");
                emil.AddEntry(StringTable.Get(9116), Value44.ToString(), "");
                emil.AddEntry(StringTable.Get(9186), Value45.ToString(), "");
                emil.AddEntry(StringTable.Get(9240), Value46.ToString(), "");
                emil.AddEntry(StringTable.Get(9266), Value47.ToString(), "");
                emil.AddEntry(StringTable.Get(9306), Value48.ToString(), "");
                emil.AddEntry(StringTable.Get(9346), Value49.ToString(), "");
                emil.AddEntry(StringTable.Get(9414), Value50.ToString(), "");
                emil.AddEntry(StringTable.Get(9464), Value51.ToString(), "");
                emil.AddEntry(StringTable.Get(9538), Value52.ToString(), "");
                emil.AddEntry(StringTable.Get(9598), Value53.ToString(), "");
                string file1;
                int uiqqq;
                // The hex form wins when both flags are set; formattedIdentity is only looked at
                // when hexIdentity is false, and the plain ToString form is the fallback when
                // neither is set.
                if (hexIdentity)
                {
                    file1 = "";
                    // An identity with zero bytes leaves file1 empty, and the entry is still added
                    // with an empty value rather than skipped.
                    for (uiqqq = 0; uiqqq < Identity.GetBytes().Length; uiqqq++)
                    {
                        // Identity.GetBytes() is called once per iteration here and once more in
                        // the loop condition, so each byte costs two calls; the string is also
                        // rebuilt on every pass, so the total work grows with the square of the
                        // byte count.
                        file1 += Identity.GetBytes()[uiqqq].ToString(StringTable.Get(2428));
                    }
                    emil.AddEntry(StringTable.Get(9638), file1.ToString(), "");
                }
                else if (formattedIdentity)
                {
                    emil.AddEntry(StringTable.Get(9638), Identity.ToFormattedString(), "");
                }
                else
                {
                    emil.AddEntry(StringTable.Get(9638), Identity.ToString(), "");
                }
                emil.AddEntry(StringTable.Get(9660), Value54.ToString(), "");
                emil.AddEntry(StringTable.Get(9702), Value55.ToString(), "");
                emil.AddEntry(StringTable.Get(9730), Value56.ToString(), "");
                emil.AddEntry(StringTable.Get(9764), Value57.ToString(), "");
                string supersynty = "";
                System.Collections.IDictionaryEnumerator elsuper;
                // Entries come out in whatever order the Properties enumerator yields them, so the
                // text is only as stable as that order; with no properties the entry is still
                // added with an empty value.
                for (elsuper = Properties.GetEnumerator(); elsuper.MoveNext();)
                {
                    // Keys and values go through the same two replacements before being joined,
                    // and each of them is followed by the separator from StringTable.Get(3256), so
                    // a non-empty dump always ends with that separator. The second Replace on each
                    // part swaps that same separator text for another, so a key or value cannot
                    // bring in its own separator.
                    supersynty = supersynty + elsuper.Key.ToString().Replace(StringTable.Get(9802), StringTable.Get(9808)).Replace(StringTable.Get(3256), StringTable.Get(9824)) + StringTable.Get(3256) + elsuper.Value.ToString().Replace(StringTable.Get(9802), StringTable.Get(9808)).Replace(StringTable.Get(3256), StringTable.Get(9824)) + StringTable.Get(3256);
                }
                // This replacement runs once over the whole joined text after the loop, so it can
                // also match text that spans the join between a key and its value.
                supersynty = supersynty.Replace(StringTable.Get(9840), StringTable.Get(9846));
                emil.AddEntry(StringTable.Get(9852), supersynty, "");
                emil.AddEntry(StringTable.Get(9910), Value58.ToString(), "");
                // Each section is added to the report only after all of its entries are in place,
                // so the sections appear in the order they are built. If any ToString call above
                // throws, Build returns no report at all, not a partial one.
                t.Sections().Add(emil);
                Section emil1 = new Section(StringTable.Get(9974));
                emil1.AddEntry(StringTable.Get(10004), Value59.ToString(), "");
                emil1.AddEntry(StringTable.Get(10054), Value60.ToString(), "");
                emil1.AddEntry(StringTable.Get(10104), Value61.ToString(), "");
                emil1.AddEntry(StringTable.Get(10156), Value62.ToString(), "");
                emil1.AddEntry(StringTable.Get(10208), Value63.ToString(), "");
                emil1.AddEntry(StringTable.Get(10270), Value64.ToString(), "");
                emil1.AddEntry(StringTable.Get(10338), Value65.ToString(), "");
                emil1.AddEntry(StringTable.Get(10402), Value66.ToString(), "");
                emil1.AddEntry(StringTable.Get(10468), Value67.ToString(), "");
                emil1.AddEntry(StringTable.Get(10554), Value68.ToString(), "");
                // This entry is always the text of false, whatever the state; note that
                // bool.ToString() gives "False" with a capital letter.
                emil1.AddEntry(StringTable.Get(10612), false.ToString(), "");
                emil1.AddEntry(StringTable.Get(10656), Value69.ToString(), "");
                emil1.AddEntry(StringTable.Get(10694), Value70.ToString(), "");
                emil1.AddEntry(StringTable.Get(10732), Value71.ToString(), "");
                emil1.AddEntry(StringTable.Get(10774), Value72.ToString(), "");
                // Value68 is written a second time here under a different name; it is also the
                // value for the entry above the false literal.
                emil1.AddEntry(StringTable.Get(10812), Value68.ToString(), "");
                // The year and the month and day use two different format strings from the string
                // table, and the three parts are joined with no separator between them.
                emil1.AddEntry(StringTable.Get(10854), FirstDate.Year.ToString(StringTable.Get(2436)) + FirstDate.Month.ToString(StringTable.Get(2444)) + FirstDate.Day.ToString(StringTable.Get(2444)), "");
                emil1.AddEntry(StringTable.Get(10914), Value73.ToString(), "");
                emil1.AddEntry(StringTable.Get(10962), Value74.ToString(), "");
                emil1.AddEntry(StringTable.Get(11018), Value75.ToString(), "");
                emil1.AddEntry(StringTable.Get(11092), Value76.ToString(), "");
                emil1.AddEntry(StringTable.Get(11136), Value77.ToString(), "");
                emil1.AddEntry(StringTable.Get(11180), Value78.ToString(), "");
                emil1.AddEntry(StringTable.Get(11222), Value79.ToString(), "");
                emil1.AddEntry(StringTable.Get(11274), Value80.ToString(), "");
                emil1.AddEntry(StringTable.Get(11342), Value81.ToString(), "");
                emil1.AddEntry(StringTable.Get(11390), Value82.ToString(), "");
                // This entry is built from FirstDate exactly as the entry above is, so both show
                // the same date; the next date entry in this section is the one that reads
                // SecondDate.
                emil1.AddEntry(StringTable.Get(11448), FirstDate.Year.ToString(StringTable.Get(2436)) + FirstDate.Month.ToString(StringTable.Get(2444)) + FirstDate.Day.ToString(StringTable.Get(2444)), "");
                emil1.AddEntry(StringTable.Get(11492), Value83.ToString(), "");
                emil1.AddEntry(StringTable.Get(11566), Value84.ToString(), "");
                emil1.AddEntry(StringTable.Get(11652), Value85.ToString(), "");
                emil1.AddEntry(StringTable.Get(11714), Value86.ToString(), "");
                emil1.AddEntry(StringTable.Get(11786), Value87.ToString(), "");
                emil1.AddEntry(StringTable.Get(11866), Value88.ToString(), "");
                emil1.AddEntry(StringTable.Get(11916), Value89.ToString(), "");
                emil1.AddEntry(StringTable.Get(11970), Value90.ToString(), "");
                emil1.AddEntry(StringTable.Get(12020), Value91.ToString(), "");
                emil1.AddEntry(StringTable.Get(12070), Value92.ToString(), "");
                emil1.AddEntry(StringTable.Get(12134), SecondDate.Year.ToString(StringTable.Get(2436)) + SecondDate.Month.ToString(StringTable.Get(2444)) + SecondDate.Day.ToString(StringTable.Get(2444)), "");
                t.Sections().Add(emil1);
                // The emil1 variable is reused for the third section; this is fine because the
                // second section was already added to the report before the variable was
                // reassigned.
                emil1 = new Section(StringTable.Get(12184));
                emil1.AddEntry(StringTable.Get(12202), Value93.ToString(), "");
                emil1.AddEntry(StringTable.Get(12236), Value94.ToString(), "");
                emil1.AddEntry(StringTable.Get(12278), Value95.ToString(), "");
                emil1.AddEntry(StringTable.Get(12328), Value96.ToString(), "");
                emil1.AddEntry(StringTable.Get(12368), Value97.ToString(), "");
                emil1.AddEntry(StringTable.Get(12418), "", "");
                emil1.AddEntry(StringTable.Get(12490), Value98.ToString(), "");
                emil1.AddEntry(StringTable.Get(12542), Value99.ToString(), "");
                emil1.AddEntry(StringTable.Get(12590), Value100.ToString(), "");
                // These two values go through SupportInfo.ValueFormatter.Format instead of
                // ToString, so their text follows that formatter's rules.
                emil1.AddEntry(StringTable.Get(12654), SupportInfo.ValueFormatter.Format(Value101), "");
                emil1.AddEntry(StringTable.Get(12714), SupportInfo.ValueFormatter.Format(Value102), "");
                emil1.AddEntry(StringTable.Get(12770), Value103.ToString(), "");
                t.Sections().Add(emil1);
                return t;
            }
        }
    }
}
