/*
 * Turns the license settings held by this loader into an XML document and from there into bytes or
 * files. Each Serialize method builds a ConfigSource, either from tbo2vRehjo with a pair of flags
 * or from BuildDocument. It writes the document through a StreamWriter into a MemoryStream and
 * hands the stream to a new LicenseArchive's bv90KLrCuv. SaveAs, SaveCompressed and SaveEncrypted
 * put those bytes on disk. SaveAs first rewrites the stored file paths relative to the target file
 * and restores them afterwards, and ResolvePath turns such relative paths back into absolute ones.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;

namespace App.Licensing
{
    internal sealed partial class LicenseArchive
    {
        internal sealed partial class ConfigLoader
        {
            /// <summary>
            /// Calls tbo2vRehjo with both flags false. SerializeCompact and SerializeEvaluation
            /// differ from this method only in the flags they pass, each setting a different one of
            /// the two flags to true.
            /// </summary>
            public byte[] SerializeCompressed() //get xml binary data
            {
                ConfigSource xmldoc = tbo2vRehjo(false, false);
                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                // IkPpGlsf1G writes the document into sw, and from there into ms. The stream, not
                // a byte array, is then passed on to bv90KLrCuv.
                xmldoc.IkPpGlsf1G(sw);
          
                LicenseArchive xf = new LicenseArchive();
                // The second argument is true in every Serialize method, whereas Encrypt passes
                // false for the same parameter.
                return xf.bv90KLrCuv(ms, true);
            }
            public byte[] SerializeCompact() //get xml binary data
            {
                ConfigSource xmldoc = tbo2vRehjo(true,false);
                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                xmldoc.IkPpGlsf1G(sw);
                
                LicenseArchive xf = new LicenseArchive();
                return xf.bv90KLrCuv(ms,true);
            }
            public byte[] SerializeEvaluation() //get xml binary data
            {
                ConfigSource xmldoc = tbo2vRehjo(false, true);
                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                xmldoc.IkPpGlsf1G(sw);
             
                LicenseArchive xf = new LicenseArchive();
                return xf.bv90KLrCuv(ms,true);
            }
            /// <summary>
            /// Unlike the three methods above, the document comes from BuildDocument. That method
            /// also replaces KeyData each time it runs, so two calls give different bytes.
            /// </summary>
            public byte[] SerializeToBytes() //get xml binary data
            {
                ConfigSource xmldoc = BuildDocument();
                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                xmldoc.IkPpGlsf1G(sw);
         
                LicenseArchive xf = new LicenseArchive();
                return xf.bv90KLrCuv(ms,true);
            }
            /// <summary>
            /// Runs the same write-and-convert pipeline on a document supplied by the caller,
            /// without touching any loader state, which is why it can be static.
            /// </summary>
            public static byte[] SerializeDocument(ConfigSource xmldoc) //get xml binary data
            {
                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                xmldoc.IkPpGlsf1G(sw);

                LicenseArchive xf = new LicenseArchive();
                return xf.bv90KLrCuv(ms, true);
            }
            /// <summary>
            /// Encrypt's output wraps SerializeToBytes' output, so the file holds the wrapper
            /// section rather than the plain license document. FileMode.Create overwrites any
            /// existing file at fpath.
            /// </summary>
            public void SaveEncrypted(string fpath) //serialize keyDefination
            {
                byte[] k1 = SerializeToBytes();
                k1 = Encrypt(k1);
                FileStream fs1 = new FileStream(fpath, FileMode.Create, FileAccess.ReadWrite);
                fs1.Write(k1, 0, k1.Length);
                fs1.Close();
            }
            /// <summary>
            /// Builds a fresh document with a single root section carrying two entries: the input
            /// bytes as Base64 and PublicKey as Base64. That document then goes through the same
            /// writer and bv90KLrCuv step as the Serialize methods, but with false as the second
            /// argument.
            /// </summary>
            public byte[] Encrypt(byte[] tmain) //supply self user data as binary data aling with binary data given.
            {
                ConfigSource xmldoc = new ConfigSource();
                LicenseSection xrootnode = new LicenseSection(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50636));
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50684), Convert.ToBase64String(tmain), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50714), Convert.ToBase64String(PublicKey), "");
                // The section has to be attached to the document through FZVBOdAhQa before
                // IkPpGlsf1G writes it out. Otherwise the written output would not contain it.
                xmldoc.FZVBOdAhQa().G5k3jeK7WJ(xrootnode);

                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                xmldoc.IkPpGlsf1G(sw);

                LicenseArchive xf = new LicenseArchive();
                return xf.bv90KLrCuv(ms, false);
            }
            /// <summary>
            /// Writes SerializeCompressed's bytes as-is, with no Encrypt step and no path
            /// rewriting. FileMode.Create truncates an existing file.
            /// </summary>
            public void SaveCompressed(string fpath) //serialize keyDefination
            {
                byte[] k1 = SerializeCompressed();
                FileStream fs1 = new FileStream(fpath, FileMode.Create, FileAccess.ReadWrite);
                fs1.Write(k1, 0, k1.Length);
                fs1.Close();
            }
            /// <summary>
            /// Returns tpath shortened to be relative to fpath's directory when the check below
            /// finds that directory inside tpath's directory. Otherwise it returns tpath unchanged,
            /// and it also does so on any exception, such as a null argument.
            /// </summary>
            public string MakeRelativePath(string fpath, string tpath) //make path relative
            {
                try
                {
                    // Two tokens are removed from tpath before its directory is taken. The same
                    // suffix is appended to both sides and both are uppercased, so the containment
                    // test ignores case.
                    if ((Path.GetDirectoryName(tpath.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(32712), "").Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8388), "")).ToUpper() + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50752)).IndexOf(("" + Path.GetDirectoryName(fpath) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50752)).ToUpper()) >= 0)
                        return tpath.Substring(Path.GetDirectoryName(fpath).Length).Trim(new char[] { '\\' });
                    else
                        return tpath;
                }
                catch
                {
                    return tpath;
                }
            }
            /// <summary>
            /// Reverses MakeRelativePath. A relative tpath is joined onto fpath's directory, while
            /// a rooted path, or one starting with '&lt;', is returned unchanged.
            /// </summary>
            public string ResolvePath(string fpath, string tpath) //make path absolute
            {
                try
                {
                    // The null test only guards the '<' check. A null tpath then throws at the
                    // Replace below and is returned as null by the catch.
                    if (tpath != null && tpath.Length > 0 && tpath[0] == '<')
                        return tpath;
                    // Rootedness is judged after the same two tokens are stripped as in
                    // MakeRelativePath. The original tpath, tokens included, is what gets joined.
                    // Example: fpath C:\a\lic.x with tpath b\s.png gives C:\a\b\s.png.
                    if (!Path.IsPathRooted(tpath.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(32712), "").Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8388), "")))
                        return Path.GetDirectoryName(fpath) + '\\' + tpath;
                    else
                        return tpath;
                }
                catch
                {
                    return tpath;
                }
            }
            /// <summary>
            /// When funcDef is false, the document from tbo2vRehjo(false, false) is stored through
            /// yW4pzFit6c. Otherwise the bytes from SerializeCompressed are written, which come
            /// from the same tbo2vRehjo call. In both cases the six path fields are relative only
            /// while the save runs.
            /// </summary>
            public void SaveAs(string fpath, bool funcDef) //stor the keydata
            {
                // These locals keep the absolute paths so they can be restored at the end. If an
                // exception escapes before then, the fields stay relative.
                string hamster = SourcePath, owl = SplashPath, rabbit = furdAu8J0I, horse = HelpPath, bat = bnAdvlWarg;
                EulaPath = EulaPath.Trim();
                // The copy is taken after Trim, so the restored EulaPath keeps the trimmed value.
                // This is the one lasting change SaveAs makes to the path fields.
                string oceanSpinachSoup = EulaPath;
                // Empty paths are skipped, so they stay empty instead of going through
                // MakeRelativePath.
                if (SourcePath.Length > 0)
                    SourcePath = MakeRelativePath(fpath, SourcePath);
                if (SplashPath.Length > 0)
                    SplashPath = MakeRelativePath(fpath, SplashPath);
                if (furdAu8J0I.Length > 0)
                    furdAu8J0I = MakeRelativePath(fpath, furdAu8J0I);
                if (HelpPath.Length > 0)
                    HelpPath = MakeRelativePath(fpath, HelpPath);
                if (EulaPath.Length > 0)
                    EulaPath = MakeRelativePath(fpath, EulaPath);
                if (bnAdvlWarg.Length > 0)
                    bnAdvlWarg = MakeRelativePath(fpath, bnAdvlWarg);
                if (!funcDef)
                    tbo2vRehjo(false, false).yW4pzFit6c(fpath);
                else
                {
                    byte[] k1 = SerializeCompressed();
                    FileStream fs1 = new FileStream(fpath, FileMode.Create, FileAccess.ReadWrite);
                    fs1.Write(k1, 0, k1.Length);
                    fs1.Close();
                }

                // Restores every path field from the locals saved at the start, so the loader
                // keeps absolute paths after the save.
                SourcePath = hamster;
                SplashPath = owl;
                bnAdvlWarg = bat;
                EulaPath = oceanSpinachSoup;
                furdAu8J0I = rabbit;
                HelpPath = horse;               
            }
            //xml definition
            public ConfigSource BuildDocument()
            {
                // Collects the loader's fields into one root section, writing each one as a string
                // entry. Booleans and numbers are written with ToString. KeyData, by contrast, is
                // overwritten here with fresh bytes from a new KeyMaterial and then written as
                // Base64.
                ConfigSource xmldoc = new ConfigSource();
                LicenseSection xrootnode = new LicenseSection(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50512));
               
                string yy = "";
                // Key.tmapPgbym2() is called twice per iteration. Each byte is formatted with the
                // same format string that is later used for the serialized Document bytes.
                for (int i = 0; i < Key.tmapPgbym2().Length; i++)
                    yy += Key.tmapPgbym2()[i].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40154));
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47336), yy, "");

                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48510), IsActivated.ToString(), "");
                // Stores the issued date as the year, month and day strings concatenated with no
                // separator. The month and day use one shared format string and the year uses
                // another.
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48552), IssuedDate.Year.ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40162)) + IssuedDate.Month.ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40170)) + IssuedDate.Day.ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40170)), "");             
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49564), IsFullVersion.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48354), IsRegistered.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48392), IsExpired.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48430), IsNetworkEnabled.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48472), IsLocked.ToString(), "");   
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49614), IsUpgradable.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49668), Evaluation.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49718), LicenseCount.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49350), IsDemo.ToString(), "");
                // KeyData is assigned before it is written, so calling BuildDocument changes this
                // loader's state as a side effect.
                KeyData = new KeyMaterial().tmapPgbym2();
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50548), Convert.ToBase64String(KeyData), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49412), IsSigned.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49484), JKNEC4SXyS.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49040), MaxUsers.ToString(), "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49088), ExpireDays.ToString(), "");

                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                // What gets written here is the Document property, not the xmldoc built in this
                // method. Its bytes are then stored as one formatted string entry.
                Document.IkPpGlsf1G(sw);
               
                byte[] mira = ms.ToArray();
                string xx = "";
                for (int i = 0; i < mira.Length; i++)
                    xx += mira[i].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40154));
                // The writer and stream are closed only after ms.ToArray() has copied their
                // contents.
                sw.Close();
                ms.Close();
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50596), xx, "");
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(50468), Comment, "");
                string xaddinkeystatus = "";

                // Flattens Attributes into one string. Each key and each value has two token
                // replacements applied and is followed by the separator token. The final replace
                // then runs over the whole joined string.
                IDictionaryEnumerator IDE = Attributes.GetEnumerator();
                while (IDE.MoveNext())
                    xaddinkeystatus += IDE.Key.ToString().Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47500), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47506)).Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40968), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47522)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40968) + IDE.Value.ToString().Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47500), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47506)).Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40968), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47522)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40968);
                xaddinkeystatus = xaddinkeystatus.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47538), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47544));
                xrootnode.J0Q3RpuFpd(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47550), xaddinkeystatus, "");


                // The section is attached to the document only after all its entries have been
                // added, and that finished document is what the Serialize methods write out.
                xmldoc.FZVBOdAhQa().G5k3jeK7WJ(xrootnode);
                return xmldoc;
            }
        }
    }
}
