/*
 * Declares fields for a nested class: mutable flags, texts, counters, dates, colours, byte arrays,
 * values of License.EvaluationType and a hashtable, with no logic beside them, so callers read and
 * write the state directly. None has an initializer, so before any constructor body runs each
 * holds its type's default: false, zero, or null for strings, arrays and the hashtable.
 */
using System;


namespace UvctWdoJZUtpcVp33W
{
    internal sealed partial class jhWuqa56irHX3WgVSb
    {
        internal sealed partial class QgeoUjG7FXPoMfGGkj
        {
            public bool OC4d2Gh61k;
            public bool xuPddDT3Un;
            public bool k6wdE52RgC;
            public bool Ifld8hJ4S4;
            public bool lOXd4nyTvL;
            public string KuddD7mWZu;
            public string furdAu8J0I;
            public string IDsd92miWy;
            public string XuOduD8k7b;
            public bool NKwdxB3IT6;
            public string wi6dhBP6Cx;
            public bool eecdfaBRRU;
            public bool Mi5d654hZe;
            public bool uP5dnRJReg;
            public bool s8NdFbKE6t;
            public bool HZRdw1F4Q3;
            public bool smMdZ8xtws;
            public bool DVmd5njiLU;
            public bool TXZdo3LgGv;
            public bool fandPp3D30;
            public bool VT2dWSVBYx;
            public bool XScdNf06iq;
            public bool qGRdRDL5KT;
            public bool ihDdytsF7f;
            public bool pEDdXpewkF;
            public bool jYUdSl2Nhm;
            public bool s6ZdT9JhLX;
            public bool t35dgEs8VY;
            public bool t8HdmRHF99;
            public bool enfdLOIVuW;
            public bool GsEdlX18St;
            public bool xBndtHvd2a;
            public bool aY9dcMFJWS;
            public bool EdmdeK6lYi;
            public bool IQldbNFQ6i;
            public int ESrdalP7YM;
            public bool eUQdjGtItk;
            public bool ABhdC8JhtN;
            public string bnAdvlWarg;
            public string aPCdIqd4qG;
            public string GUFdVnAO5h;
            public bool Ua1dJJeT1D;
            public bool p4pdHYBwsl;
            public bool aJ6dqgWUHI;
            public bool pODdQkZ8kx;
            public bool uPOdKKdy79;
            public bool NFZdkuvD6p;
            public bool iy8drHwnlI;
            public bool RTEdM63Ha2;
            /// <summary>
            /// The enclosing classes are internal, so marking this field internal rather than
            /// public gives it the same reach as the public fields around it: code in the same
            /// assembly only.
            /// </summary>
            internal jhWuqa56irHX3WgVSb.M9NDhEax6DmdIyx38T kHwdUBkgpW;
            public string UqZdYVO3gs;
            public string pQodsHrdr0;
            public string EhkdGcIZk5;
            public string lSgdzSQUH1;

            public string h1YE1pXqbx;
            public string y25E05IcjL;
            public string G1AEOjeZD4;
            public string aDMEi9cQ4Y;
            public bool mEGE78aLjF;
            public bool JmSEpAnmGH;
            public bool j7nEBqUZPx;
            public bool S37E3W2Fdr;
            public bool DjIE2wQSrB;
            public bool iNrEdCv8ia;
            public bool WNtEE3P9Ob;
            /// <summary>
            /// Until assigned this holds DateTime.MinValue with an unspecified Kind.
            /// </summary>
            public System.DateTime McKE8BNXHr;
            public string h01E4LRMyn;
            public bool hXQEDvy7EA;
            public bool T2iEAAmtMb;
            public bool WcCE9JyQw3;
            public bool ij4Eu6U0Iq;
            public bool oDUExj162f;
            public bool ofHEhoB7eS;
            public bool iKREfVhtv3;
            public int gLDE6MRsXi;
            public int lQtEnmXrNF;
            public bool xqaEFSbejR;
            public License.EvaluationType xn0EwG7io2;
            public int U8vEZcXgZu;
            public int fMvE5fDdm1;
            public int nsgEofrxRd;
            public int opEEPW5mQX;
            public bool VXuEWCPWcs;
            public string SPCENkKBEP;
            public string lxRERVQT3q;
            public bool HUSEyOMpr5;
            public bool VByEXHvAR2;
            public bool oKWESoOwTf;
            public string K3EETfcUln;
            public string mR8EgSOGl9;
            public string mtCEmcVMKh;
            public string ifNELVEIEf;
            public string VyhEllMeTU;
            public string p15EtdK8Hj;
            /// <summary>
            /// Color is a struct, so until assigned this equals Color.Empty, whose IsEmpty is true
            /// and which does not compare equal to a named colour such as Transparent.
            /// </summary>
            public System.Drawing.Color tSbEcTraWt;
            public System.Drawing.Color nV7EefGj3i;
            public bool c7jEbQ3UMC;
            public bool Ko9EaZvWbN;
            /// <summary>
            /// Null until assigned, so a reader has to test for null before reading Length or
            /// indexing.
            /// </summary>
            public byte[] KFYEj6aByB;
            public bool JKNEC4SXyS;
            public bool eMHEv3qmjF;
            public jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn WOjEIsYYhp;
            public string lMgEVq8fb3;
            public bool EPDEJ8O8Xi;
            public System.DateTime NisEHOUdEh;
            public bool CIuEqZB5T6;
            public License.EvaluationType NHYEQuFvVS;
            public int QtuEKSYeFl;
            /// <summary>
            /// Null until a Hashtable is assigned; once one is, looking up a missing key returns
            /// null rather than throwing.
            /// </summary>
            public System.Collections.Hashtable QbZEksNKBk;
            public bool oiGEryMZOK;
            /// <summary>
            /// Assigning an array here stores only the reference, so changes made through any other
            /// holder of the same array show up here too.
            /// </summary>
            internal byte[] VxkEMnLssb;
        }
    }
}
