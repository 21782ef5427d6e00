using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace UvctWdoJZUtpcVp33W
{
	internal sealed partial class jhWuqa56irHX3WgVSb
	{
		internal sealed partial class QgeoUjG7FXPoMfGGkj
		{
			/// <summary>
			/// Builds a fresh export document from this object's current field values, in three
			/// sections added in a fixed order; each entry is a name, its text value and an
			/// always-empty third argument. The flags only affect how the kHwdUBkgpW entry is
			/// written: a takes priority over b, and with neither set the object's own ToString is
			/// used.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn tbo2vRehjo(bool a, bool b)
			{
				jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn document = new jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn();
				jhWuqa56irHX3WgVSb.sqdQKCkX48PiOv9LrC section = new jhWuqa56irHX3WgVSb.sqdQKCkX48PiOv9LrC(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44308));
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44344), this.OC4d2Gh61k.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44406), this.xuPddDT3Un.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44462), this.k6wdE52RgC.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44512), this.Ifld8hJ4S4.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44544), this.lOXd4nyTvL.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44584), this.KuddD7mWZu.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44620), this.furdAu8J0I.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44640), this.IDsd92miWy.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44660), this.XuOduD8k7b.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44688), "", "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44756), "", "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44836), this.Ua1dJJeT1D.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44878), this.p4pdHYBwsl.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44918), this.eecdfaBRRU.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(44962), this.Mi5d654hZe.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45000), this.uP5dnRJReg.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45074), this.s8NdFbKE6t.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45124), this.HZRdw1F4Q3.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45162), this.smMdZ8xtws.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45208), this.DVmd5njiLU.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45244), this.TXZdo3LgGv.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45282), this.fandPp3D30.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45328), this.VT2dWSVBYx.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45366), this.XScdNf06iq.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45402), this.qGRdRDL5KT.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45444), this.ihDdytsF7f.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45482), this.pEDdXpewkF.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45526), this.jYUdSl2Nhm.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45558), this.s6ZdT9JhLX.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45590), this.t35dgEs8VY.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45666), this.aJ6dqgWUHI.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45730), this.t8HdmRHF99.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45780), this.enfdLOIVuW.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45844), this.GsEdlX18St.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45908), this.xBndtHvd2a.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(45978), this.aY9dcMFJWS.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46036), this.EdmdeK6lYi.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46082), this.IQldbNFQ6i.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46150), this.ESrdalP7YM.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46230), this.eUQdjGtItk.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46326), this.uPOdKKdy79.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46412), this.NFZdkuvD6p.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46464), this.NKwdxB3IT6.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46516), this.ABhdC8JhtN.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46578), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46640), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46654), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46710), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46722), this.iy8drHwnlI.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46814), this.wi6dhBP6Cx.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46884), this.pQodsHrdr0.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46938), this.EhkdGcIZk5.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(46964), this.lSgdzSQUH1.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47004), this.h1YE1pXqbx.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47044), this.bnAdvlWarg.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47112), this.GUFdVnAO5h.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47162), this.aPCdIqd4qG.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47236), this.pODdQkZ8kx.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47296), this.RTEdM63Ha2.ToString(), "");
				// With a set, the value is built from the array returned by tmapPgbym2, each
				// element formatted with the same format string and appended with no separator, so
				// the element count cannot be recovered from the text unless that format gives
				// every element a fixed width. An empty array yields an empty value rather than
				// omitting the entry.
				if (a)
				{
					string text = "";
					// tmapPgbym2 is called again on every pass and once more for each element, so
					// the array it returns should stay the same for the whole loop.
					for (int i = 0; i < this.kHwdUBkgpW.tmapPgbym2().Length; i++)
					{
						text += this.kHwdUBkgpW.tmapPgbym2()[i].ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40154));
					}
					section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47336), text.ToString(), "");
				}
				else if (b)
				{
					section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47336), this.kHwdUBkgpW.iPqpZ4i3Rv(), "");
				}
				else
				{
					section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47336), this.kHwdUBkgpW.ToString(), "");
				}
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47358), this.UqZdYVO3gs.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47400), this.y25E05IcjL.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47428), this.G1AEOjeZD4.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47462), this.aDMEi9cQ4Y.ToString(), "");
				// Flattens the QbZEksNKBk table into one string of key, separator, value,
				// separator, repeated for each pair. The separator is also escaped inside keys and
				// values first so it cannot be mistaken for a boundary. The pair order is whatever
				// the table's enumerator yields, and an empty table gives an empty value.
				string text2 = "";
				IDictionaryEnumerator enumerator = this.QbZEksNKBk.GetEnumerator();
				while (enumerator.MoveNext())
				{
					// Repeated string concatenation makes this quadratic in the total text length,
					// which only matters for very large tables.
					text2 = string.Concat(new string[]
					{
						text2,
						enumerator.Key.ToString().Replace(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47500), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47506)).Replace(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40968), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47522)),
						btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40968),
						enumerator.Value.ToString().Replace(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47500), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47506)).Replace(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40968), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47522)),
						btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40968)
					});
				}
				// This final Replace runs on the whole joined string, separators included, so it
				// can also act across the boundary between a value and the next key.
				text2 = text2.Replace(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47538), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47544));
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47550), text2, "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47608), this.oiGEryMZOK.ToString(), "");
				// Each section is added to the document as soon as it is complete; the variable is
				// then pointed at a new section, so a finished section is not written to again.
				document.FZVBOdAhQa().G5k3jeK7WJ(section);
				section = new jhWuqa56irHX3WgVSb.sqdQKCkX48PiOv9LrC(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47672));
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47702), this.j7nEBqUZPx.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47752), this.S37E3W2Fdr.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47802), this.mEGE78aLjF.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47854), this.JmSEpAnmGH.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47906), this.DjIE2wQSrB.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47968), this.HUSEyOMpr5.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48036), this.VByEXHvAR2.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48100), this.oKWESoOwTf.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48166), this.iNrEdCv8ia.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48252), this.WNtEE3P9Ob.ToString(), "");
				// This entry is always written as false.ToString() and does not read any field.
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48310), false.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48354), this.T2iEAAmtMb.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48392), this.WcCE9JyQw3.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48430), this.ij4Eu6U0Iq.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48472), this.oDUExj162f.ToString(), "");
				// WNtEE3P9Ob is exported twice, under two different entry names, so both entries
				// always carry the same text.
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48510), this.WNtEE3P9Ob.ToString(), "");
				// Dates are written by joining year, month and day, each formatted with its own
				// format string and with no separator between them. The month and day share one
				// format string, so it should give both a fixed width; otherwise a value such as
				// month 1 day 12 could not be told apart from month 11 day 2. Time of day is
				// dropped.
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48552), this.McKE8BNXHr.Year.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40162)) + this.McKE8BNXHr.Month.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40170)) + this.McKE8BNXHr.Day.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40170)), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48612), this.xqaEFSbejR.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48660), this.ofHEhoB7eS.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48716), this.iKREfVhtv3.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48790), this.xn0EwG7io2.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48834), this.U8vEZcXgZu.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48878), this.fMvE5fDdm1.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48920), this.gLDE6MRsXi.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(48972), this.lQtEnmXrNF.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49040), this.nsgEofrxRd.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49088), this.opEEPW5mQX.ToString(), "");
				// This entry repeats the date from McKE8BNXHr used above, so the two entries
				// always match.
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49146), this.McKE8BNXHr.Year.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40162)) + this.McKE8BNXHr.Month.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40170)) + this.McKE8BNXHr.Day.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40170)), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49190), this.VXuEWCPWcs.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49264), this.h01E4LRMyn.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49350), this.c7jEbQ3UMC.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49412), this.Ko9EaZvWbN.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49484), this.JKNEC4SXyS.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49564), this.eMHEv3qmjF.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49614), this.CIuEqZB5T6.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49668), this.NHYEQuFvVS.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49718), this.QtuEKSYeFl.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49768), this.EPDEJ8O8Xi.ToString(), "");
				// Same year, month, day layout as above, taken from NisEHOUdEh.
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49832), this.NisEHOUdEh.Year.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40162)) + this.NisEHOUdEh.Month.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40170)) + this.NisEHOUdEh.Day.ToString(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(40170)), "");
				document.FZVBOdAhQa().G5k3jeK7WJ(section);
				// The third section mixes plain ToString values with values converted by
				// mIhifrjdJV.
				section = new jhWuqa56irHX3WgVSb.sqdQKCkX48PiOv9LrC(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49882));
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49900), this.SPCENkKBEP.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49934), this.lxRERVQT3q.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(49976), this.K3EETfcUln.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50026), this.mR8EgSOGl9.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50066), this.mtCEmcVMKh.ToString(), "");
				// This entry has an empty value whatever the object's state. The two entries with
				// empty values in the first section behave the same way.
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50116), "", "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50188), this.ifNELVEIEf.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50240), this.VyhEllMeTU.ToString(), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50288), this.p15EtdK8Hj.ToString(), "");
				// tSbEcTraWt and nV7EefGj3i go through mIhifrjdJV rather than their own ToString,
				// so their text form is decided by that helper and may differ from a direct
				// ToString.
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50352), jhWuqa56irHX3WgVSb.hTWYV7P7VJXHUvMv3I.mIhifrjdJV(this.tSbEcTraWt), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50412), jhWuqa56irHX3WgVSb.hTWYV7P7VJXHUvMv3I.mIhifrjdJV(this.nV7EefGj3i), "");
				section.J0Q3RpuFpd(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(50468), this.lMgEVq8fb3.ToString(), "");
				document.FZVBOdAhQa().G5k3jeK7WJ(section);
				// The returned document holds only strings captured at call time; later changes to
				// this object's fields do not show up in it.
				return document;
			}
		}
	}
}
