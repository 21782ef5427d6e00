/*
 * Reads property values from WMI class instances through System.Management and keeps each result
 * in a static string field paired with a boolean flag, so a given lookup runs once per process and
 * later calls return the stored value. Each class name, query, property name and comparison string
 * comes from DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG by numeric key, so one key names the same thing
 * wherever it appears; key 39662, for example, is tested in five methods. Failures are swallowed
 * and turn into an empty string rather than an exception. OMDMAPCBJKOLOFLKNBEFIBEOCAHICHGMFPOO and
 * JCNNFPCIKDBMIINIMIMAEBNDABNCHGFPEBHO build their results from the cached readers further down,
 * joined by the separator string for key 24600.
 */
using System;

namespace UvctWdoJZUtpcVp33W {
    internal sealed partial class jhWuqa56irHX3WgVSb {
        /// <summary>
        /// Returns the property 39574 value of the first acceptable instance of class 39540, cut to
        /// the text after its last backslash. An instance is rejected if the value contains the
        /// text for key 39600, if its property 39618 upper-cased contains 39640, or if its property
        /// 39662 equals 39692 or 39702. Example: a value "X\Y\Z7" that passes every test is stored
        /// as "Z7".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string HGPHNNPCFIIONPMACHEKFAMPHMHKIOFENDJP() {
            // The flag is set before any WMI work, so even a run that throws and ends in the catch
            // block is not repeated; later calls just return the stored field.
            if (!KCDMMECEGBGHOHCMMOGOMGFPHPJBAEGGEAEP) {
                KCDMMECEGBGHOHCMMOGOMGFPHPJBAEGGEAEP = true;
                try {
                    string serialNumber = string.Empty;
                    string s = string.Empty;
                    // GetInstances enumerates every instance of the class whose name comes from
                    // key 39540; the same class is read again by
                    // KFANKOJNKHGNNLOLDLLFPPEDIEMCCEFHLFOB.
                    System.Management.ManagementClass dsks = new System.Management.ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39540));
                    System.Management.ManagementObjectCollection number = dsks.GetInstances();
                    foreach (System.Management.ManagementObject dsev in number) {
                        // Any exception while reading one instance is swallowed here, so a single
                        // bad instance only skips to the next one instead of abandoning the whole
                        // scan.
                        try {
                            // serialNumber is always empty on entry to this test, because a
                            // rejected candidate is reset to "" and an accepted one ends the loop
                            // with break.
                            if (serialNumber == string.Empty &&
                                dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39574)] != null &&
                                dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39574)].Value != null) {
                                serialNumber = dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39574)].Value.ToString();
                                // Rejection only clears the candidate; the following tests still
                                // run but can only clear it again, never restore it.
                                if (serialNumber.Length > 0 && serialNumber.IndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39600)) >= 0) serialNumber = "";
                                // Only the property value is upper-cased before the search, so the
                                // match against the text for key 39640 ignores the case of the
                                // property value but not of the search text.
                                if (dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39618)] != null &&
                                   dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39618)].Value != null &&
                                    dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39618)].Value.ToString().ToUpper().IndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39640)) >= 0) serialNumber = "";
                                if (dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)] != null &&
                                    dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].Value != null) {
                                    // These two comparisons are exact, case-sensitive equality
                                    // tests, unlike the substring searches above.
                                    if (dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].Value.ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39692)) serialNumber = "";
                                    if (dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].Value.ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39702)) serialNumber = "";
                                    
                                }
                                // An empty candidate, whether rejected or empty from the start,
                                // lets the loop move to the next instance; the first non-empty one
                                // wins and stops the enumeration.
                                if (serialNumber.Length == 0)
                                    serialNumber = string.Empty;
                                else break;
                            }
                        }
                        catch { }
                    }
                    if (serialNumber == string.Empty) serialNumber = "";
                    IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL = serialNumber;
                    if (IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL.Length > 0) {
                        // Split always returns at least one element, so taking the last one is
                        // defined; a value with no backslash is kept whole, and one ending in a
                        // backslash becomes empty.
                        string[] sp = IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL.Split('\\');
                        IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL = sp[sp.Length - 1];
                    }
                }
                catch { IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL = ""; }
            }
            // On every call after the first this is the only line that runs, returning whatever
            // the first call stored.
            return IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL;
        }

        /// <summary>
        /// Same scan as HGPHNNPCFIIONPMACHEKFAMPHMHKIOFENDJP over class 39540 and property 39574,
        /// but without the property 39618 test, so it can accept an instance that method rejects.
        /// Its result is stored separately under its own flag, and the part after the last
        /// backslash is kept in the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string KFANKOJNKHGNNLOLDLLFPPEDIEMCCEFHLFOB() {
            // As in the method above, the flag is raised first so a failing scan is never retried.
            if (!LDFGJPMDMBJPPNAPHPCIIJBNFCJCDGLFMIAL) {
                LDFGJPMDMBJPPNAPHPCIIJBNFCJCDGLFMIAL = true;
                try {
                    string serialNumber = string.Empty;
                    string s = string.Empty;
                    System.Management.ManagementClass dsks = new System.Management.ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39540));
                    System.Management.ManagementObjectCollection number = dsks.GetInstances();

                        foreach (System.Management.ManagementObject dsev in number) {
                            try {
                                if (serialNumber == string.Empty &&
                                    dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39574)] != null &&
                                    dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39574)].Value != null) {
                                    serialNumber = dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39574)].Value.ToString();
                                    // A value containing the text for key 39600 is discarded, and
                                    // the scan moves on to the next instance.
                                    if (serialNumber.Length > 0 && serialNumber.IndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39600)) >= 0) serialNumber = "";
                                    // Rejects instances whose property 39662 equals either of the
                                    // two strings for keys 39692 and 39702.
                                    if (dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)] != null &&
                                        dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].Value != null) {
                                        if (dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].Value.ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39692)) serialNumber = "";
                                        if (dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].Value.ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39702)) serialNumber = "";
                                    }
                                    // The first instance left with a non-empty value ends the
                                    // loop; rejected or empty ones fall through to the next.
                                    if (serialNumber.Length == 0)
                                        serialNumber = string.Empty;
                                    else break;
                                }
                            }
                            catch { }
                        }
                    
                    if (serialNumber == string.Empty) serialNumber = "";
                    APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE = serialNumber;
                    // Example: "P\Q" is stored as "Q"; an empty result skips the split and stays
                    // empty.
                    if (APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE.Length > 0) {
                        string[] sp = APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE.Split('\\');
                        APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE = sp[sp.Length - 1];
                    }
                }
                catch { APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE = ""; }
            }
            return APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE;
        }

        /// <summary>
        /// Two-pass lookup of property 39830. The first pass runs query 39714 and returns the first
        /// usable 39830 value directly, noting the 39776 value of each candidate that had none. The
        /// second pass runs query 39858 and, for each noted value in order, looks for an object
        /// whose 39928 equals it and takes that object's 39830.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string LLHFNDCJPGOKIIIAGNPGENHEGDLCHBBMDMNL() {
            // The flag is raised before the queries, so even if nothing is found, later calls go
            // straight back to the stored field.
            if (NBBBCEBMLBOLLNBDJBNEEFLKIJLMDMBDJJNL) {
                return PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN;
            }
            NBBBCEBMLBOLLNBDJBNEEFLKIJLMDMBDJJNL = true;
            try {
                System.Collections.ArrayList devices = new System.Collections.ArrayList();
                // The query text comes from key 39714; the same query also drives the first pass
                // of EIKAJBKDEHIPGHIHDBBJCMLNOIHKIOMHIHJJ.
                System.Management.ManagementObjectSearcher disks = new System.Management.ManagementObjectSearcher(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39714));
                foreach (System.Management.ManagementObject disk in disks.Get()) {
                    // A candidate needs a non-null 39776, because that value is added to devices
                    // below, and a non-null 39662 that equals neither of the strings for keys
                    // 39692 and 39702.
                    if (disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39776)] != null &&
                        disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)] != null &&
                         disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].ToString() != MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39692) &&
                        disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].ToString() != MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39702)) {
                        bool vol = true;
                        // Candidates whose 39618 equals the string for key 39796 are dropped
                        // completely: their 39830 is not read and their 39776 is not noted for the
                        // second pass.
                        if (disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39618)] != null && disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39618)].ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39796)) vol = false;
                        if (vol) {
                            if (disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39830)] != null) {
                                object val = disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39830)];
                                // A usable value is non-blank after trimming and does not begin
                                // with the control character of code 31. The first usable value is
                                // trimmed, stored and returned at once, ending both passes.
                                if (val != null && val.ToString().Trim() != string.Empty && val.ToString()[0] != Convert.ToChar(31)) {
                                    PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN = val.ToString().Trim();
                                    return PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN;
                                }
                            }
                            // Reached when 39830 is missing or unusable, so that candidate's 39776
                            // value is tried again against the second query's results.
                            devices.Add(disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39776)].ToString());
                        }
                    }
                }
                // The second query's result collection is fetched once and then enumerated again
                // for each noted device string.
                disks = new System.Management.ManagementObjectSearcher(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39858));
                System.Management.ManagementObjectCollection coll = disks.Get();
                // Device strings are tried in the order the first pass found them, and the first
                // one that yields a usable value wins.
                foreach (string str in devices) {
                    foreach (System.Management.ManagementObject diskp in coll) {
                        if (diskp[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39928)] != null) {
                            string devid = diskp[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39928)].ToString();
                            if (devid == str) {
                                if (diskp[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39830)] != null) {
                                    object val = diskp[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39830)];
                                    // Unlike the first pass, this test does not trim, so a
                                    // whitespace-only value passes and becomes empty after Trim.
                                    // An unusable value breaks the inner loop and moves on to the
                                    // next device string, while a missing 39830 lets the inner
                                    // scan continue.
                                    if (val != null && val.ToString() != string.Empty && val.ToString()[0] != Convert.ToChar(31)) {
                                        // Besides trimming, every occurrence of the text for key
                                        // 6126 is removed; example: with a key 6126 text of "-", a
                                        // value " AB-CD " would be stored as "ABCD".
                                        PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN = val.ToString().Trim().Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6126), "");
                                        return PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN;
                                    }
                                    else break;
                                }
                            }
                        }
                    }
                }
            }
            catch {
                // Any exception from either query or from its enumeration lands here and stores an
                // empty string.
                PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN = "";
            }
            return "";
        }

        /// <summary>
        /// Calls tNjHsWbuJSf1GMGFvC.l2sp2GeQSZ once and stores its result. If that call throws, the
        /// fallback string for key 39938 is stored instead, and the flag, raised before the call,
        /// keeps the attempt from being repeated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string NOOOABOPNGPPJIMOIONBIGLBOJLMJMEDBILB() {
            if (!OHDLLLIPIBAMOGEPKMAGHOCMMMGFEGFGPAKE) {
                OHDLLLIPIBAMOGEPKMAGHOCMMMGFEGFGPAKE = true;
                try {
                    JMEDNBPMEFKBCBJEKOEEEPGOAOKNAGABHCAG = jhWuqa56irHX3WgVSb.tNjHsWbuJSf1GMGFvC.l2sp2GeQSZ();
                }
                catch { JMEDNBPMEFKBCBJEKOEEEPGOAOKNAGABHCAG = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39938); }
            }
            return JMEDNBPMEFKBCBJEKOEEEPGOAOKNAGABHCAG;
        }

        /// <summary>
        /// Same two queries as LLHFNDCJPGOKIIIAGNPGENHEGDLCHBBMDMNL, but the first pass only notes
        /// the 39776 values of qualifying candidates, with no 39618 filter and no direct read of
        /// 39830. The value is therefore always taken from the second query's objects, and it is
        /// trimmed but has no text removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string EIKAJBKDEHIPGHIHDBBJCMLNOIHKIOMHIHJJ() {
            // Once the flag is set, the stored field is returned without running either query.
            if (JPBDGOCKCBMIAELMAACENFBGAJNNDGDNHCBI) {
                return CJLCDPAMFIDBEECCHKFHADGKGIAIHCPAJBOI;
            }
            JPBDGOCKCBMIAELMAACENFBGAJNNDGDNHCBI = true;
            try {
                System.Collections.ArrayList devices = new System.Collections.ArrayList();
                System.Management.ManagementObjectSearcher disks = new System.Management.ManagementObjectSearcher(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39714));
                foreach (System.Management.ManagementObject disk in disks.Get()) {
                    // Qualifying candidates are those with non-null 39776 and 39662 whose 39662
                    // differs from both of the strings for keys 39692 and 39702.
                    if (disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39776)] != null &&
                        disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)] != null &&
                         disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].ToString() != MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39692) &&
                        disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39662)].ToString() != MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39702)) {
                        devices.Add(disk[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39776)].ToString());
                    }
                }
                disks = new System.Management.ManagementObjectSearcher(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39858));
                System.Management.ManagementObjectCollection coll = disks.Get();
                foreach (string str in devices) {
                    foreach (System.Management.ManagementObject diskp in coll) {
                        // Matches a noted device string against each second-query object's 39928
                        // value by exact string equality.
                        if (diskp[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39928)] != null && diskp[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39928)].ToString() == str) {
                            if (diskp[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39830)] != null) {
                                object val = diskp[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39830)];
                                // Same usability rule as the other method: non-empty and not
                                // starting with code 31. An unusable value stops the search for
                                // this device string and moves on to the next.
                                if (val != null && val.ToString() != string.Empty && val.ToString()[0] != Convert.ToChar(31)) {
                                    CJLCDPAMFIDBEECCHKFHADGKGIAIHCPAJBOI = val.ToString().Trim();
                                    return CJLCDPAMFIDBEECCHKFHADGKGIAIHCPAJBOI;
                                }
                                else break;
                            }
                        }
                    }
                }
            }
            catch {
                CJLCDPAMFIDBEECCHKFHADGKGIAIHCPAJBOI = "";
            }
            return "";
        }

        /// <summary>
        /// Returns the first non-empty property 39492 value among the instances of class 39436.
        /// Here the flag is raised only after the scan, but since both catch blocks swallow every
        /// exception it is still reached on the first call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string CIBIIKGPKHNOLDKNLHDGLLBDFALLHFKMANNG() {
            if (!IHEAIHAJNBCPLKLHGPMLMMIPKEKAOGBKJHIF) {
                try {
                    string serialNumber = string.Empty;
                    string s = string.Empty;
                    System.Management.ManagementClass dsks = new
                      System.Management.ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39436));
                    System.Management.ManagementObjectCollection number = dsks.GetInstances();
                    foreach (System.Management.ManagementObject dsev in number) {
                        // After a non-empty value the loop breaks, so this guard only matters when
                        // an earlier instance produced an empty string.
                        if (serialNumber == string.Empty) {
                            try {
                                // A null property Value makes ToString throw a
                                // NullReferenceException, which the inner catch swallows, so that
                                // instance is skipped.
                                serialNumber = dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39492)].
                                  Value.ToString();
                                if (serialNumber.Length == 0)
                                    serialNumber = string.Empty;
                                else break;
                            }
                            catch { }
                        }
                    }
                    // Skipped if creating the class or enumerating it throws; the stored field
                    // then keeps whatever it held before.
                    ICPIGANDDOJMGHEGFIBGCEEHEKDPGJNMDCLD = serialNumber;
                }
                catch {
                }
                IHEAIHAJNBCPLKLHGPMLMMIPKEKAOGBKJHIF = true;
            }
            if (ICPIGANDDOJMGHEGFIBGCEEHEKDPGJNMDCLD == string.Empty) ICPIGANDDOJMGHEGFIBGCEEHEKDPGJNMDCLD = "";
            return ICPIGANDDOJMGHEGFIBGCEEHEKDPGJNMDCLD;
        }

        /// <summary>
        /// Returns the first non-empty property 39830 value among the instances of class 39972. The
        /// field is assigned after the try block, so a failure part-way still stores whatever was
        /// found, which is normally an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string OOGPFCJFOPCFEFLLCBGLBJFCEJGJKEFDPMFF() {
            if (!PNDMMKIIMFDLBNBJABKOHGCLPALMHHMEMLAD) {
                string serialNumber = string.Empty;
                try {
                    if (serialNumber == string.Empty) {
                        System.Management.ManagementClass lprtru = new
                          System.Management.ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39972));
                        System.Management.ManagementObjectCollection math = lprtru.GetInstances(); string s = string.Empty;
                        foreach (System.Management.ManagementObject mo in math) {
                            if (serialNumber == string.Empty) {
                                try {
                                    // An instance without a usable 39830 value throws here and is
                                    // skipped by the inner catch; an empty value simply lets the
                                    // loop continue.
                                    s = mo.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39830)].Value.ToString();
                                    serialNumber = s;
                                    if (serialNumber.Length == 0)
                                        serialNumber = string.Empty;
                                    else break;
                                }
                                catch { }
                            }
                        }
                    }
                }
                catch {
                }
                // Runs whether or not the scan threw, so the first call always stores a string and
                // raises the flag.
                JIOMJBJIPLKPONMLMKINCIPDBOIJNEICBGDG = serialNumber;
                PNDMMKIIMFDLBNBJABKOHGCLPALMHHMEMLAD = true;
            }
            if (JIOMJBJIPLKPONMLMKINCIPDBOIJNEICBGDG == string.Empty) JIOMJBJIPLKPONMLMKINCIPDBOIJNEICBGDG = "";
            return JIOMJBJIPLKPONMLMKINCIPDBOIJNEICBGDG;
        }

        /// <summary>
        /// Returns property 40106 of the first instance of class 40014 whose 40084 is true, with
        /// every occurrence of the text for key 40130 removed. The loop checks the collected value
        /// at the top of each pass, so it stops one iteration after finding a non-empty value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string JNCMPOJOGPKKIDKEPMOCAEICACIEJMOGHMIJ() {
            if (!NLFAOICMGNCMDNEBHJBCLCNKFPCOCDBPANDB) {
                try {
                    string address = string.Empty;
                    System.Management.ManagementClass mc = new System.Management.ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40014));
                    System.Management.ManagementObjectCollection moc = mc.GetInstances();

                    foreach (System.Management.ManagementObject mo in moc) {
                        if (address != string.Empty)
                            break;
                        try {
                            // The unboxing cast to bool throws if 40084 holds some other type; the
                            // per-instance catch then skips that instance.
                            if (mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40084)] != null && (bool)mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40084)]) {
                                if (mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40106)] != null) {
                                    address = mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40106)].ToString();
                                    // Example: with a key 40130 text of ":", "0A:1B" becomes
                                    // "0A1B". If removal leaves nothing, address stays empty and
                                    // the scan continues.
                                    address = address.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40130), "");
                                }
                            }
                        }
                        catch {
                        }
                    }
                    // Runs only if the whole scan completes; an exception from GetInstances leaves
                    // the stored field as it was.
                    PGNEBDMFJKJNNDOLJKPAEOIIOJBGNPPGDKCA = address;
                }
                catch {
                }
                NLFAOICMGNCMDNEBHJBCLCNKFPCOCDBPANDB = true;
            }
            if (PGNEBDMFJKJNNDOLJKPAEOIIOJBGNPPGDKCA == string.Empty) PGNEBDMFJKJNNDOLJKPAEOIIOJBGNPPGDKCA = "";
            return PGNEBDMFJKJNNDOLJKPAEOIIOJBGNPPGDKCA;
        }

        /// <summary>
        /// Uses z2456imrXh1WIKjrtq.xLo7QZqL0W first and scans WMI only when that returns an empty
        /// string. The fallback scan is the same as in JNCMPOJOGPKKIDKEPMOCAEICACIEJMOGHMIJ, but it
        /// requires a non-empty 40106 and upper-cases it before removing the key 40130 text. The
        /// two methods can therefore differ in case for the same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GLDBEFCGHCKJDBGHCBKGMBGIMPEGFMFMJFMO() {
            if (!JOIIECLKFEHABGPMFHEKKLJMHLHKOCAHJHAL) {
                try {
                    string address = jhWuqa56irHX3WgVSb.z2456imrXh1WIKjrtq.xLo7QZqL0W();
                    // address.Length is read directly, so a null return would throw, and the outer
                    // catch would skip the assignment to the stored field.
                    if (address.Length == 0) {
                        address = string.Empty;
                        System.Management.ManagementClass mc = new System.Management.ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40014));
                        System.Management.ManagementObjectCollection moc = mc.GetInstances();

                        foreach (System.Management.ManagementObject mo in moc) {
                            if (address != string.Empty)
                                break;
                            try {
                                if (mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40084)] != null && (bool)mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40084)]) {
                                    if (mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40106)] != null && mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40106)].ToString().Length > 0) {
                                        // Upper-casing happens before the removal, so the search
                                        // for the key 40130 text runs on upper-case input.
                                        address = mo[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40106)].ToString().ToUpper();
                                        address = address.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40130), "");
                                    }
                                }
                            }
                            catch {
                            }
                        }
                    }
                    // Holds either the first call's result or the WMI fallback, whichever produced
                    // the value.
                    JMHCEMDNJKNMBNAALOABEDKICNLHKHHBHGNK = address;
                }
                catch {
                }
                JOIIECLKFEHABGPMFHEKKLJMHLHKOCAHJHAL = true;
            }
            if (JMHCEMDNJKNMBNAALOABEDKICNLHKHHBHGNK == string.Empty) JMHCEMDNJKNMBNAALOABEDKICNLHKHHBHGNK = "";
            return JMHCEMDNJKNMBNAALOABEDKICNLHKHHBHGNK;
        }

        /// <summary>
        /// Concatenates the cached results of AECCBHNLKIMPPAMDLFNGEALFBBCBBOOGCDMM and
        /// NAMEBCOLLCLPMCBPAAAIBBKHJGNAAPCJMJGO around the separator for key 24600. Example: parts
        /// "A1" and "B2" with a separator "|" give "A1|B2". If a part is empty the separator is
        /// still included, so "" and "B2" give "|B2".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string OMDMAPCBJKOLOFLKNBEFIBEOCAHICHGMFPOO() {
            if (!OENJHNGOPHCJDIEMOFCECHDAFILIMHNCHPAD) {
                try {
                    // Both parts come from cached readers whose underlying scans catch their own
                    // errors, so they arrive as strings, empty on failure.
                    DKINGLJDAKKBCLAICHKCIAHEMLNIFNJINKGI = AECCBHNLKIMPPAMDLFNGEALFBBCBBOOGCDMM() + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24600) + NAMEBCOLLCLPMCBPAAAIBBKHJGNAAPCJMJGO();
                }
                catch { }
                OENJHNGOPHCJDIEMOFCECHDAFILIMHNCHPAD = true;
            }
            if (DKINGLJDAKKBCLAICHKCIAHEMLNIFNJINKGI == string.Empty) DKINGLJDAKKBCLAICHKCIAHEMLNIFNJINKGI = "";
            return DKINGLJDAKKBCLAICHKCIAHEMLNIFNJINKGI;
        }

        /// <summary>
        /// Like OMDMAPCBJKOLOFLKNBEFIBEOCAHICHGMFPOO but with a third part from
        /// MDBMMKMMMNKLDIIINBGKBAPPJCFLHPBOJFJD. Example: "A1", "B2" and "C3" with a separator "|"
        /// give "A1|B2|C3". The first two parts share their caches with that method, so both
        /// strings start with the same values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string JCNNFPCIKDBMIINIMIMAEBNDABNCHGFPEBHO() {
            if (!LANMNBMDLBPKOGPHJEOOHJFCOONLKGGKMGGN) {
                try {
                    // If MDBMMKMMMNKLDIIINBGKBAPPJCFLHPBOJFJD throws, the catch leaves the stored
                    // field unchanged, but the flag below is still raised, so the combined value
                    // is not rebuilt.
                    DHHEPPPMDGMJLOHAKGBCBFLLHJMGGGGEFBMO = AECCBHNLKIMPPAMDLFNGEALFBBCBBOOGCDMM() + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24600) + NAMEBCOLLCLPMCBPAAAIBBKHJGNAAPCJMJGO() + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24600) + MDBMMKMMMNKLDIIINBGKBAPPJCFLHPBOJFJD();
                }
                catch { 
                }
                LANMNBMDLBPKOGPHJEOOHJFCOONLKGGKMGGN = true;
            }
            if (DHHEPPPMDGMJLOHAKGBCBFLLHJMGGGGEFBMO == string.Empty) DHHEPPPMDGMJLOHAKGBCBFLLHJMGGGGEFBMO = "";
            return DHHEPPPMDGMJLOHAKGBCBFLLHJMGGGGEFBMO;
        }

        /// <summary>
        /// Caches the result of BDPHGOPGCLADFPOICLMMPLPNGDAMBJCLDDPD. The flag is raised after the
        /// call returns, but that method catches everything, so the first call always completes the
        /// cache.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string AECCBHNLKIMPPAMDLFNGEALFBBCBBOOGCDMM() {
            if (!CEPIACGPDCGCJFJLFJFAIKCNJEMMCHKAAFIH) {
                PMFKIFLHCGPGHFPEIPMMHFIPFPNJDOMOEMDF = BDPHGOPGCLADFPOICLMMPLPNGDAMBJCLDDPD();
                CEPIACGPDCGCJFJLFJFAIKCNJEMMCHKAAFIH = true;
            }
            return PMFKIFLHCGPGHFPEIPMMHFIPFPNJDOMOEMDF;
        }

        /// <summary>
        /// Returns the first non-empty property 40136 value among the instances of class 39388, or
        /// "" if there is none or the scan fails. It has no cache of its own;
        /// AECCBHNLKIMPPAMDLFNGEALFBBCBBOOGCDMM supplies one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string BDPHGOPGCLADFPOICLMMPLPNGDAMBJCLDDPD() {
            try {
                string serialNumber = string.Empty;
                string s = string.Empty;
                System.Management.ManagementClass dsks = new System.Management.ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39388));
                System.Management.ManagementObjectCollection number = dsks.GetInstances();
                foreach (System.Management.ManagementObject dsev in number) {
                    try {
                        // Instances with a missing or null 40136 are passed over, and an exception
                        // while reading one is swallowed so the scan continues.
                        if (dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40136)] != null &&
                            dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40136)].Value != null) {
                            if (serialNumber == string.Empty) {
                                serialNumber = dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40136)].Value.ToString();
                                if (serialNumber.Length == 0)
                                    serialNumber = string.Empty;
                                else break;
                            }
                        }
                    }
                    catch { }
                }
                if (serialNumber == string.Empty) serialNumber = "";
                return serialNumber;
            }
            catch { return ""; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string NAMEBCOLLCLPMCBPAAAIBBKHJGNAAPCJMJGO() {
            if (!NELDNAEPAKDLFPCFAHIHJIAGDJDKIDJBPFJF) {
                ABDJDJAIPLHKGNKOFBPGOGOBPBICDCIDNALK = AIENDOJNHEKBIMEBAGACBGBGOBDBHDKNHNFL();
                NELDNAEPAKDLFPCFAHIHJIAGDJDKIDJBPFJF = true;
            }
            return ABDJDJAIPLHKGNKOFBPGOGOBPBICDCIDNALK;
        }

        /// <summary>
        /// Same scan over class 39388 as BDPHGOPGCLADFPOICLMMPLPNGDAMBJCLDDPD but for property
        /// 39304, returning the first non-empty value or "". It is cached by
        /// NAMEBCOLLCLPMCBPAAAIBBKHJGNAAPCJMJGO.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string AIENDOJNHEKBIMEBAGACBGBGOBDBHDKNHNFL() {
            try {
                string serialNumber = string.Empty;
                string s = string.Empty;
                System.Management.ManagementClass dsks = new System.Management.ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39388));
                System.Management.ManagementObjectCollection number = dsks.GetInstances();
                foreach (System.Management.ManagementObject dsev in number) {
                    try {
                        // Because the loop breaks on the first non-empty value, serialNumber can
                        // only be non-empty here if an earlier value was empty, which the check
                        // below resets anyway.
                        if (serialNumber == string.Empty && dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39304)] != null &&
                            dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39304)].Value != null) {
                            serialNumber = dsev.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39304)].Value.ToString();
                            if (serialNumber.Length == 0)
                                serialNumber = string.Empty;
                            else break;
                        }
                    }
                    catch { }
                }
                if (serialNumber == string.Empty) serialNumber = "";

                return serialNumber;
            }
            catch { return ""; }
        }

        /// <summary>
        /// Caches the result of BKPBPAJHEIIKCGKNPBNKAGDAFHCMIPFGGPBP. This method has no try block
        /// and raises the flag only after the call returns, so if that call throws, the exception
        /// reaches the caller and the next call tries again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string MDBMMKMMMNKLDIIINBGKBAPPJCFLHPBOJFJD() {
            if (!KBALKMEAMBFCBFIAEOEKGJCNLFNNPCBHLFLN) {
                CEDGMFCGIJCEONHBEGDGMPJGJMKAJGOPEFNC = BKPBPAJHEIIKCGKNPBNKAGDAFHCMIPFGGPBP();
                KBALKMEAMBFCBFIAEOEKGJCNLFNNPCBHLFLN = true;
            }
            return CEDGMFCGIJCEONHBEGDGMPJGJMKAJGOPEFNC;
        }
    }
}
