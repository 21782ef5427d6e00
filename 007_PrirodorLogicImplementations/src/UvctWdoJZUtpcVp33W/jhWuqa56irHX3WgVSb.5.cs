/*
 * Loads license settings into the nested class from encrypted license data, either from a file or
 * from a byte array. Each loader decrypts the bytes with uO60YfeqnF on a new instance of the outer
 * class, parses the result into a b3o82sI3xO4N4RHOHn document, and passes it to qQ52sLqGxN, or in
 * the unsigned branch of KSMdOoeLma to nbd2GE7nNH. nbd2GE7nNH copies the "LiceCache" node into
 * fields one key at a time, with a default for most keys. Signed input is checked against the
 * reference instance's kHwdUBkgpW before its inner payload is loaded. The file also declares
 * sequential structs whose marshalled fixed-size strings and arrays set a native memory layout.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace UvctWdoJZUtpcVp33W
{
    internal sealed partial class jhWuqa56irHX3WgVSb
    {
        #region structures
        internal sealed partial class QgeoUjG7FXPoMfGGkj
        {
            /// <summary>
            /// Reads the "LiceCache" child of the document root into this object's fields. Each key
            /// has its own try block, so one bad value does not stop the rest. Most keys get a
            /// default when the value is missing or does not parse, but Online and Stop_Date keep
            /// their earlier values in some cases. The Device_ID and SignatureData steps are
            /// outside any try, so failures there reach the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void nbd2GE7nNH(jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn licenseDocument)
            {
                sqdQKCkX48PiOv9LrC cacheNode = licenseDocument.FZVBOdAhQa().wt93J26867("LiceCache");

                try
                {
                    // Online is assigned only for a non-null, non-empty value, so a missing or
                    // empty value leaves EPDEJ8O8Xi unchanged. Text that bool.Parse rejects,
                    // anything but "true" or "false" ignoring case and surrounding whitespace,
                    // sets it to false.
                    if (cacheNode.jVh3oriNuy("Online") != null && cacheNode.jVh3oriNuy("Online").Length > 0)
                    {
                        this.EPDEJ8O8Xi = bool.Parse(cacheNode.jVh3oriNuy("Online"));
                    }
                }
                catch
                {
                    this.EPDEJ8O8Xi = false;
                }

                try
                {
                    // Stop_Date is read as yyyyMMdd: characters 0–3 are the year, 4–5 the month
                    // and 6–7 the day, and anything after the eighth character is ignored. A value
                    // shorter than eight characters, non-numeric parts or an impossible date
                    // throws, and the empty catch then leaves NisEHOUdEh unchanged.
                    if (cacheNode.jVh3oriNuy("Stop_Date") != null)
                    {
                        string yea = cacheNode.jVh3oriNuy("Stop_Date");
                        yea = yea.Substring(0, 4);
                        string mont = cacheNode.jVh3oriNuy("Stop_Date").Substring(4, 2);
                        string da = cacheNode.jVh3oriNuy("Stop_Date").Substring(6, 2);

                        this.NisEHOUdEh = new DateTime(Convert.ToInt32(yea), Convert.ToInt32(mont), Convert.ToInt32(da));
                    }
                }
                catch
                {
                }

                // This call has no try around it, so a missing Device_ID value or a null
                // kHwdUBkgpW surfaces as an exception to whoever called the loader.
                kHwdUBkgpW.TBcpF25SVY(cacheNode.jVh3oriNuy("Device_ID"));

                #region

                try
                {
                    // For this key and the next, a missing or unparsable value means false.
                    if (cacheNode.jVh3oriNuy("UseFloatingLicenses") != null)
                    {
                        this.eMHEv3qmjF = bool.Parse(cacheNode.jVh3oriNuy("UseFloatingLicenses"));
                    }
                    else
                    {
                        this.eMHEv3qmjF = false;
                    }
                }
                catch
                {
                    this.eMHEv3qmjF = false;
                }
              

                try
                {
                    if (cacheNode.jVh3oriNuy("Use_Scanning") != null)
                    {
                        this.T2iEAAmtMb = bool.Parse(cacheNode.jVh3oriNuy("Use_Scanning"));
                    }
                    else
                    {
                        this.T2iEAAmtMb = false;
                    }
                }
                catch
                {
                    this.T2iEAAmtMb = false;
                }



                // Unlike the flags above, Use_Name, Use_DocText and Use_FilNameOnName default to
                // true, both when absent and when unparsable.
                try
                {
                    if (cacheNode.jVh3oriNuy("Use_Name") != null)
                    {
                        this.WcCE9JyQw3 = bool.Parse(cacheNode.jVh3oriNuy("Use_Name"));
                    }
                    else
                    {
                        this.WcCE9JyQw3 = true;
                    }
                }
                catch
                {
                    this.WcCE9JyQw3 = true;
                }


                try
                {
                    if (cacheNode.jVh3oriNuy("Use_DocText") != null)
                    {
                        this.ij4Eu6U0Iq = bool.Parse(cacheNode.jVh3oriNuy("Use_DocText"));
                    }
                    else
                    {
                        this.ij4Eu6U0Iq = true;
                    }
                }
                catch
                {
                    this.ij4Eu6U0Iq = true;
                }


                try
                {
                    if (cacheNode.jVh3oriNuy("Use_FilNameOnName") != null)
                    {
                        this.oDUExj162f = bool.Parse(cacheNode.jVh3oriNuy("Use_FilNameOnName"));
                    }
                    else
                    {
                        this.oDUExj162f = true;
                    }
                }
                catch
                {
                    this.oDUExj162f = true;
                }

                try
                {
                    if (cacheNode.jVh3oriNuy("Use_CheckoutBlock") != null)
                    {
                        this.CIuEqZB5T6 = bool.Parse(cacheNode.jVh3oriNuy("Use_CheckoutBlock"));
                    }
                    else
                    {
                        this.CIuEqZB5T6 = false;
                    }
                }
                catch
                {
                    this.CIuEqZB5T6 = false;
                }


                try
                {
                    // Enum.Parse here is case-sensitive and also accepts numeric strings. A number
                    // with no named member still parses without error, so NHYEQuFvVS can hold an
                    // undefined EvaluationType value. Only an unparsable name falls back to
                    // Trial_Days.
                    if (cacheNode.jVh3oriNuy("EvaluationType") != null)
                    {
                        this.NHYEQuFvVS = (License.EvaluationType)Enum.Parse(typeof(License.EvaluationType), cacheNode.jVh3oriNuy("EvaluationType"));
                    }
                    else
                    {
                        this.NHYEQuFvVS = License.EvaluationType.Trial_Days;
                    }
                }
                catch
                {
                    this.NHYEQuFvVS = License.EvaluationType.Trial_Days;
                }

                try
                {
                    // Convert.ToInt32 throws on non-numeric or out-of-range text, and both cases
                    // give 1. Negative numbers are accepted as they are.
                    if (cacheNode.jVh3oriNuy("EvaluationAllowdLogins") != null)
                    {
                        this.QtuEKSYeFl = Convert.ToInt32(cacheNode.jVh3oriNuy("EvaluationAllowdLogins"));
                    }
                    else
                    {
                        this.QtuEKSYeFl = 1;
                    }
                }
                catch
                {
                    this.QtuEKSYeFl = 1;
                }





                #endregion

                #region more license information
                try
                {
                    // IsUserCount defaults to false when missing or unparsable.
                    if (cacheNode.jVh3oriNuy("IsUserCount") != null)
                    {
                        this.c7jEbQ3UMC = bool.Parse(cacheNode.jVh3oriNuy("IsUserCount"));
                    }
                    else
                    {
                        this.c7jEbQ3UMC = false;
                    }
                }
                catch
                {
                    this.c7jEbQ3UMC = false;
                }
                #endregion

                try
                {
                    // HasSignature defaults to true, which then chooses the tmapPgbym2 branch
                    // below.
                    if (cacheNode.jVh3oriNuy("HasSignature") != null)
                    {
                        this.Ko9EaZvWbN = bool.Parse(cacheNode.jVh3oriNuy("HasSignature"));
                    }
                    else
                    {
                        this.Ko9EaZvWbN = true;
                    }
                }
                catch
                {
                    this.Ko9EaZvWbN = true;
                }
                // When HasSignature is false, SignatureData must be present and valid Base64.
                // Convert.FromBase64String throws on null or malformed input, and because no try
                // surrounds this step, the exception reaches the caller.
                if (!this.Ko9EaZvWbN)
                {
                    this.KFYEj6aByB = Convert.FromBase64String(cacheNode.jVh3oriNuy("SignatureData"));
                }
                else
                {
                    // Otherwise the bytes come from tmapPgbym2 on a new M9NDhEax6DmdIyx38T
                    // instance, and any SignatureData key is ignored.
                    this.KFYEj6aByB = new M9NDhEax6DmdIyx38T().tmapPgbym2();
                }

                try
                {
                    // HasNodeCleanup defaults to false.
                    if (cacheNode.jVh3oriNuy("HasNodeCleanup") != null)
                    {
                        this.JKNEC4SXyS = bool.Parse(cacheNode.jVh3oriNuy("HasNodeCleanup"));
                    }
                    else
                    {
                        this.JKNEC4SXyS = false;
                    }
                }
                catch
                {
                    this.JKNEC4SXyS = false;
                }
                try
                {
                    // MaxDokCount defaults to 1 and MaxUser below defaults to 5, both on absence
                    // and on non-numeric or out-of-range text.
                    if (cacheNode.jVh3oriNuy("MaxDokCount") != null)
                    {
                        this.nsgEofrxRd = Convert.ToInt32(cacheNode.jVh3oriNuy("MaxDokCount"));
                    }
                    else
                    {
                        this.nsgEofrxRd = 1;
                    }
                }
                catch
                {
                    this.nsgEofrxRd = 1;
                }
                try
                {
                    if (cacheNode.jVh3oriNuy("MaxUser") != null)
                    {
                        this.opEEPW5mQX = Convert.ToInt32(cacheNode.jVh3oriNuy("MaxUser"));
                    }
                    else
                    {
                        this.opEEPW5mQX = 5;
                    }
                }
                catch
                {
                    this.opEEPW5mQX = 5;
                }

                try
                {
                    // There is no null check, so a missing LicenseText stores whatever jVh3oriNuy
                    // returns for absent keys. The empty string is used only if the lookup itself
                    // throws.
                    this.lMgEVq8fb3 = cacheNode.jVh3oriNuy("LicenseText");
                }
                catch
                {
                    this.lMgEVq8fb3 = "";
                }



                try
                {
                    // Cleared first, so a missing or malformed "3" value leaves WOjEIsYYhp null
                    // instead of a document from an earlier load. The new document is assigned
                    // only as the last step.
                    this.WOjEIsYYhp = null;

                    if (cacheNode.jVh3oriNuy("3") != null)
                    {
                        string tempWasser = cacheNode.jVh3oriNuy("3");

                        // Every three characters are read as one decimal byte, so "007255" gives
                        // the bytes 7 and 255. Integer division drops one or two trailing
                        // characters. A group above 255 or one containing non-digits throws, and
                        // WOjEIsYYhp stays null.
                        byte[] Wasser = new byte[tempWasser.Length / 3];
                        for (int i = 0; i < Wasser.Length; i++)
                        {
                            string h3 = tempWasser.Substring(i * 3, 3);
                            Wasser[i] = Convert.ToByte(h3);
                        }

                        MemoryStream st = new MemoryStream();

                        st.Write(Wasser, 0, Wasser.Length);
                        // The stream is rewound after writing so the document constructor reads
                        // from the first byte.
                        st.Position = 0;
                        this.WOjEIsYYhp = new jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn(st);
                    }

                }
                catch
                {
                }

                try
                {
                    // QbZEksNKBk is cleared before parsing, so a missing "99" value, where Split
                    // fails on null, leaves it empty rather than holding old pairs.
                    this.QbZEksNKBk.Clear();
                    // The '|'-separated items alternate between key and value. For "a|1|b|2|c",
                    // five items give 5/2 = 2 pairs, a→1 and b→2, and the unpaired "c" is dropped.
                    string[] test = cacheNode.jVh3oriNuy("99").Split('|');

                    for (int data = 0; data < test.Length / 2; data++)
                    {


                        // The same two character substitutions are applied to both key and value.
                        // If Add throws partway through, the pairs added so far remain and the
                        // rest are skipped.
                        QbZEksNKBk.Add(test[data * 2].Replace(((char)15).ToString(), ((char)32).ToString()).Replace(((char)803).ToString(), ((char)14).ToString()), test[data * 2 + 1].Replace(((char)15).ToString(), ((char)32).ToString()).Replace(((char)803).ToString(), ((char)14).ToString()));
                    }
                }
                catch
                {
                }
            }

            #region Loading License Data

            /// <summary>
            /// Decrypts a license byte array and applies it through qQ52sLqGxN. No file-name
            /// rewrite of string fields is done here, unlike the file loaders. uO60YfeqnF receives
            /// the stream with its position at the end of the written data.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Vis2zAnBxA(byte[] data)
            {
                MemoryStream inputStream = new MemoryStream();
                inputStream.Write(data, 0, data.Length);


                jhWuqa56irHX3WgVSb decryptor = new jhWuqa56irHX3WgVSb();
                byte[] decrypted = decryptor.uO60YfeqnF(inputStream, true);

                // The decrypted bytes are copied into a second stream and rewound so the document
                // parser starts at offset 0.
                MemoryStream decryptedStream = new MemoryStream(decrypted.Length);

                decryptedStream.Position = 0;
                decryptedStream.Write(decrypted, 0, decrypted.Length);
                decryptedStream.Position = 0;

                jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn document = new jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn(decryptedStream);
                // The stream is closed only after the document constructor has returned, so the
                // constructor must finish reading during construction.
                decryptedStream.Close();

                qQ52sLqGxN(document);
            }

            /// <summary>
            /// Reads the whole file, decrypts and applies it like Vis2zAnBxA, then rewrites six
            /// string fields. The file is closed before decryption starts, so failures after that
            /// point do not hold the file open.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void XT9d1V1VrP(string fileName)
            {

                FileStream FS1 = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                FS1.Position = 0;
                byte[] BinData = new byte[FS1.Length];

                FS1.Read(BinData, 0, BinData.Length);
                FS1.Close();


                byte[] licenseBytes = BinData;

                MemoryStream inputStream = new MemoryStream();
                inputStream.Write(licenseBytes, 0, licenseBytes.Length);


                jhWuqa56irHX3WgVSb decryptor = new jhWuqa56irHX3WgVSb();
                byte[] decrypted = decryptor.uO60YfeqnF(inputStream, true);

                MemoryStream decryptedStream = new MemoryStream(decrypted.Length);

                decryptedStream.Position = 0;
                decryptedStream.Write(decrypted, 0, decrypted.Length);
                decryptedStream.Position = 0;


                jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn document = new jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn(decryptedStream);
                decryptedStream.Close();

                qQ52sLqGxN(document);

                // Each of the six fields is passed through d662U9b1Dw with the file name only when
                // non-empty, so empty values stay empty. Each must be non-null after qQ52sLqGxN,
                // or .Length throws.
                if (this.lSgdzSQUH1.Length>0)
                { this.lSgdzSQUH1 = d662U9b1Dw(fileName, this.lSgdzSQUH1); }

                if (this.KuddD7mWZu.Length>0)
                { this.KuddD7mWZu = d662U9b1Dw(fileName, this.KuddD7mWZu); }

                if (this.furdAu8J0I.Length>0)
                { this.furdAu8J0I = d662U9b1Dw(fileName, this.furdAu8J0I); }

                if (this.IDsd92miWy.Length>0)
                { this.IDsd92miWy = d662U9b1Dw(fileName, this.IDsd92miWy); }


                if (this.bnAdvlWarg.Length>0)
                { this.bnAdvlWarg = d662U9b1Dw(fileName, this.bnAdvlWarg); }

                if (this.GUFdVnAO5h.Length>0)
                { this.GUFdVnAO5h = d662U9b1Dw(fileName, this.GUFdVnAO5h); }

            }

            /// <summary>
            /// Same decrypt-and-apply sequence as Vis2zAnBxA for a byte array.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WtKd0utqa1(byte[] data)
            {
                byte[] licenseBytes = data;

                MemoryStream inputStream = new MemoryStream();
                inputStream.Write(licenseBytes, 0, licenseBytes.Length);


                jhWuqa56irHX3WgVSb decryptor = new jhWuqa56irHX3WgVSb();
                byte[] decrypted = decryptor.uO60YfeqnF(inputStream, true);

                MemoryStream decryptedStream = new MemoryStream(decrypted.Length);

                decryptedStream.Position = 0;
                decryptedStream.Write(decrypted, 0, decrypted.Length);
                decryptedStream.Position = 0;


                jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn document = new jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn(decryptedStream);
                decryptedStream.Close();

                qQ52sLqGxN(document);
            }


            /// <summary>
            /// Loads a license whose bytes may wrap a signature. In the signed case the decrypted
            /// outer document holds a "Signature" node with Base64 "Data" and "Hash". If they
            /// verify, the inner Data bytes are loaded by calling this method again with isSigned
            /// false, which decrypts them a second time and hands the result to nbd2GE7nNH.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void KSMdOoeLma(byte[] data, bool isSigned, QgeoUjG7FXPoMfGGkj reference)
            {
                if (isSigned)
                {
                    MemoryStream encryptedStream = new MemoryStream();
                    encryptedStream.Write(data, 0, data.Length);


                    jhWuqa56irHX3WgVSb decryptor = new jhWuqa56irHX3WgVSb();
                    byte[] decrypted = decryptor.uO60YfeqnF(encryptedStream, true);

                    MemoryStream decryptedStream = new MemoryStream(decrypted.Length);

                    decryptedStream.Position = 0;
                    decryptedStream.Write(decrypted, 0, decrypted.Length);
                    decryptedStream.Position = 0;

                    jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn document = new jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn(decryptedStream);
                    decryptedStream.Close();


                    jhWuqa56irHX3WgVSb.sqdQKCkX48PiOv9LrC signatureNode = document.FZVBOdAhQa().wt93J26867("Signature");
                    byte[] addedbyte = Convert.FromBase64String(signatureNode.jVh3oriNuy("Data")); ;
                    byte[] addedbyteHash = Convert.FromBase64String(signatureNode.jVh3oriNuy("Hash"));

                    // The check uses the key material from reference.kHwdUBkgpW, not this
                    // instance's, so the caller chooses which instance supplies it. reference and
                    // its kHwdUBkgpW must be non-null.
                    if (M9NDhEax6DmdIyx38T.iETpojSebU(reference.kHwdUBkgpW.tNKpSNevYR(), addedbyte, addedbyteHash))
                    {
                        this.KSMdOoeLma(addedbyte, false, reference);
                    }
                    else
                    {
                        // When verification fails, no fields are loaded. The current kHwdUBkgpW
                        // collection is cleared and replaced with a fresh M9NDhEax6DmdIyx38T.
                        if (this.kHwdUBkgpW != null && this.kHwdUBkgpW.tNKpSNevYR() != null)
                        {
                            this.kHwdUBkgpW.tNKpSNevYR().Clear();
                        }
                        this.kHwdUBkgpW = new M9NDhEax6DmdIyx38T();
                    }

                    // This runs after the recursive call, which set the flag to false, so a signed
                    // load always ends with Ifld8hJ4S4 true, even when verification failed.
                    this.Ifld8hJ4S4 = isSigned;
                }
                else
                {
                    MemoryStream encryptedStream = new MemoryStream();
                    encryptedStream.Write(data, 0, data.Length);

                    jhWuqa56irHX3WgVSb decryptor = new jhWuqa56irHX3WgVSb();
                    byte[] decrypted = decryptor.uO60YfeqnF(encryptedStream, true);

                    MemoryStream decryptedStream = new MemoryStream(decrypted.Length);

                    decryptedStream.Position = 0;
                    decryptedStream.Write(decrypted, 0, decrypted.Length);
                    decryptedStream.Position = 0;

                    jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn document = new jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn(decryptedStream);
                    decryptedStream.Close();
                    // The unsigned path fills fields through nbd2GE7nNH, the "LiceCache" reader,
                    // rather than qQ52sLqGxN as the other loaders do.
                    this.nbd2GE7nNH(document);

                    this.Ifld8hJ4S4 = isSigned;
                }
            }

            /// <summary>
            /// Decrypts and parses without applying anything to this object, and returns the
            /// document to the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn U1ydigNU7J(byte[] data)
            {

                MemoryStream encryptedStream = new MemoryStream();
                encryptedStream.Write(data, 0, data.Length);


                jhWuqa56irHX3WgVSb decryptor = new jhWuqa56irHX3WgVSb();
                byte[] decrypted = decryptor.uO60YfeqnF(encryptedStream, true);

                MemoryStream decryptedStream = new MemoryStream(decrypted.Length);

                decryptedStream.Position = 0;
                decryptedStream.Write(decrypted, 0, decrypted.Length);
                decryptedStream.Position = 0;

                jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn document = new jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn(decryptedStream);

                return document;
            }

            /// <summary>
            /// Reads the file and delegates to KSMdOoeLma. Any exception from I/O, decryption,
            /// parsing or a missing signature node is swallowed, and kHwdUBkgpW is reset. Fields
            /// that nbd2GE7nNH had already set before a failure keep their new values.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void rEAd7Ow40A(string fileName, bool isSigned, QgeoUjG7FXPoMfGGkj reference)
            {
                try
                {
                    FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                    fileStream.Position = 0;
                    byte[] fileData = new byte[fileStream.Length];

                    fileStream.Read(fileData, 0, fileData.Length);
                    fileStream.Close();
                    this.KSMdOoeLma(fileData, isSigned, reference);
                }
                catch
                {
                    if (this.kHwdUBkgpW != null && this.kHwdUBkgpW.tNKpSNevYR() != null)
                    {
                        this.kHwdUBkgpW.tNKpSNevYR().Clear();
                    }
                    this.kHwdUBkgpW = new M9NDhEax6DmdIyx38T();
                }
            }


            /// <summary>
            /// Byte-array form of rEAd7Ow40A, with the same catch-and-reset of kHwdUBkgpW.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void pqXdph9WWV(byte[] data, bool isSigned, QgeoUjG7FXPoMfGGkj reference)
            {
                try
                {

                    this.KSMdOoeLma(data, isSigned, reference);
                }
                catch
                {
                    if (this.kHwdUBkgpW != null && this.kHwdUBkgpW.tNKpSNevYR() != null)
                    {
                        this.kHwdUBkgpW.tNKpSNevYR().Clear();
                    }
                    this.kHwdUBkgpW = new M9NDhEax6DmdIyx38T();
                }
            }


            /// <summary>
            /// Reads the whole file and returns the decrypted, parsed document from U1ydigNU7J
            /// without changing any fields. Exceptions are not caught here.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public jhWuqa56irHX3WgVSb.b3o82sI3xO4N4RHOHn KkBdBQBRai(string fileName)
            {

                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                fileStream.Position = 0;
                byte[] fileData = new byte[fileStream.Length];

                fileStream.Read(fileData, 0, fileData.Length);
                fileStream.Close();

                return U1ydigNU7J(fileData);
            }

            #endregion

            /// <summary>
            /// Unlike XT9d1V1VrP, the document is built directly from the file name, with no
            /// uO60YfeqnF step in this method. The same six-field d662U9b1Dw rewrite follows, with
            /// the same non-null requirement.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void qZtd3lRJq1(string fileName)
            {
                this.qQ52sLqGxN(new b3o82sI3xO4N4RHOHn(fileName));
                if (this.lSgdzSQUH1.Length > 0)
                {
                    this.lSgdzSQUH1 = d662U9b1Dw(fileName, this.lSgdzSQUH1);
                }

                if (this.KuddD7mWZu.Length > 0)
                {
                    this.KuddD7mWZu = d662U9b1Dw(fileName, this.KuddD7mWZu);
                }

                if (this.furdAu8J0I.Length > 0)
                {
                    this.furdAu8J0I = d662U9b1Dw(fileName, this.furdAu8J0I);
                }

                if (this.IDsd92miWy.Length > 0)
                {
                    this.IDsd92miWy = d662U9b1Dw(fileName, this.IDsd92miWy);
                }

                if (this.bnAdvlWarg.Length > 0)
                {
                    this.bnAdvlWarg = d662U9b1Dw(fileName, this.bnAdvlWarg);
                }

                if (this.GUFdVnAO5h.Length > 0)
                {
                    this.GUFdVnAO5h = d662U9b1Dw(fileName, this.GUFdVnAO5h);
                }
            }
        }

        #endregion

        #region windows stucts


        #region defines

        /// <summary>
        /// C# structs default to sequential layout, so these fields are marshalled in declaration
        /// order.
        /// </summary>
        private struct EMLEBMJPJBMGKEGAEMOMAOBMANJKEECHFEBO
        {
            public jhWuqa56irHX3WgVSb.PKLGDNIOIDEGGAPGMALNCNODNJIACNJGKJCH ENFAKOOFJBNKBBKCBCNDHFMKKACEIOEHLENP;
            public jhWuqa56irHX3WgVSb.ODPBHGAFMADCFIADBHMOBCIEFMDLDJKBKOAK CJLCFCJPBPGINLCGFBPLMLOOKBDLFLGIPDLG;
            public IntPtr EJGOMCMCAJEHDKHCIGHIPGGHDFFPIGFIPLPK;
        }
        #endregion

        #region generate

        /// <summary>
        /// Holds a pointer, two 16-character inline strings and an int. It is embedded by value
        /// five times in NtyZLASYS3CVHEvIUW, so any change to its layout moves every later field of
        /// that struct.
        /// </summary>
        internal struct NqLwqwT2J4YqEQ3ZBV
        {
            public IntPtr H0G7vKbD6x;

            public jhWuqa56irHX3WgVSb.OQgyutgIWEv1tMtAN2 KCw7I6oTNn;

            public jhWuqa56irHX3WgVSb.OQgyutgIWEv1tMtAN2 m8r7V6WqQo;

            public int KOI7JNiUEK;
        }

        /// <summary>
        /// Fixed-size native record whose field order and SizeConst values set its byte layout.
        /// Reordering or resizing any field shifts all offsets after it.
        /// </summary>
        internal struct NtyZLASYS3CVHEvIUW
        {
            public IntPtr Hau7W4s11i;

            public int a5E7NEFTyM;

            /// <summary>
            /// ByValTStr reserves 260 characters inline, terminator included, so longer strings are
            /// cut to 259 characters when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string Mu87RFywuQ;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string YUG7yJHy1x;

            public uint UQh7XU8mgS;

            /// <summary>
            /// ByValArray places exactly 8 bytes inline, with no pointer to separate memory.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]

            public byte[] VT17SpPqxa;

            public int JEb7T1YRYu;

            public uint a2Y7g2hTjr;

            public uint Adn7mioThZ;

            public IntPtr tFo7LoEWiO;

            public jhWuqa56irHX3WgVSb.NqLwqwT2J4YqEQ3ZBV OnU7lC48Zo;

            public jhWuqa56irHX3WgVSb.NqLwqwT2J4YqEQ3ZBV L6M7t6oGo0;

            public jhWuqa56irHX3WgVSb.NqLwqwT2J4YqEQ3ZBV Gka7c77KOx;

            /// <summary>
            /// A bool field marshals as a 4-byte Win32 BOOL by default, not as a single byte.
            /// </summary>
            public bool yML7eW1TZn;

            public jhWuqa56irHX3WgVSb.NqLwqwT2J4YqEQ3ZBV dwL7baffo4;

            public jhWuqa56irHX3WgVSb.NqLwqwT2J4YqEQ3ZBV jaH7amNILH;

            public int NdJ7jJ13ub;

            public int NZX7CVuPUH;
        }

        /// <summary>
        /// Wraps one 16-character inline string so it can be embedded by value in other structs.
        /// </summary>
        internal struct OQgyutgIWEv1tMtAN2
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string YiG7H0ImX1;
        }

        #endregion

        #region dr.watson

        /// <summary>
        /// Sequential record of unsigned integers, chars, bytes, one nested struct and a pointer.
        /// The marshalled size of the char fields depends on the struct's character set, which is
        /// left at its default.
        /// </summary>
        private struct PMGCNDPMIFHLOMJIHJAMGLHNBBGGFOOCDHPL
        {
            public uint OBHGPJNBCMALLEGCKBMFNDFPEOJNJKHJMNPD;

            public uint BCCLNHHHJNEAAHIGAKBLAAILAIKANMILDFKP;

            public char FHACGAICLNIKOODOCOFJBBOPFDDACOBJJAAF;

            public char NDANBPJEIHICKNBAPOPLJMOFEJPNPGFLOHGA;

            public byte GPMBEAAFMLJFMONDPEAIJJIAJKJCNCMDBFKK;

            public byte HEKEMDCFHDNLOPINFJDKODCHPGFBBFAMDNIJ;

            public uint NAHMLHBJMPDCBGECGMECICDPFLJDECHIPAJH;

            public uint NHGIFJCHLACMOEEBDBMIIKNDFFPJMLAAONMA;

            public uint CEPGHOBLHKPMIGDLAEBGBPKLPMNDHDEACNNJ;

            public uint LPHOMLBJABHKOHMDNGNMBPKNCGIPEBFGFMFD;

            public jhWuqa56irHX3WgVSb.ONEBIABABEJLCCBBEIHCNJFIBIJIHJDKAFOM INNGINMJJPPMEBNFFJDFJEBEKKKLPJHMPKDJ;

            public uint NBILHKEEPNLNOFDINHOODHCLBEOPDENIEMFF;

            public IntPtr KMLBKHOMGLIDMFNIMPHDMKJHLHBHMGMNHJFH;
        }

        #endregion

        #endregion
    }
}
