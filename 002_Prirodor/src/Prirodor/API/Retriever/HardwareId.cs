/*
 * Builds a machine fingerprint string from up to four local values, each fetched once and cached
 * in the static flag/value pairs declared below. GetHardwareId turns each enabled value into
 * UTF-16 bytes, hashes them with Protection.ProtectionHelper.ComputeHash, and appends two chosen
 * hash bytes formatted with the string that DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG returns for key
 * 1792, then a separator string from key 1786. Three of the WMI and helper lookups are
 * GetInstanceValue, GetInstanceValueUnfiltered and GetDeviceSerial. The fourth lookup,
 * GetNestedIdentifier, uses the nested class. When a slot is disabled, its segment is derived from
 * a hash of the string built so far instead, except the first slot, which appends a fixed string.
 * The lookups catch their own exceptions and cache an empty or fallback string in place of a
 * failure. A last pair of bytes from a hash of the whole string closes the id.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Management;


namespace Prirodor.API.Retriever
{
    sealed partial class HardwareId
    {
        /// <summary>
        /// Segment order is part of the result: each fallback hashes the text accumulated so far,
        /// so moving a block or changing an earlier segment changes every later fallback segment
        /// and the final pair. With all four flags true the shape is four segments of two formatted
        /// bytes plus separator, then two more formatted bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetHardwareId(bool useFirst, bool useSecond, bool useThird, bool useSerial)
        {
            string result = "";
            // This is a process-wide static: from here on every RSACryptoServiceProvider created
            // in the process uses the machine key store. It has no effect on the string built
            // below.
            System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = true;
            if (useFirst)
            {
                // An empty lookup result still produces a hash (of zero bytes), so the segment is
                // appended either way. Bytes 3 and 11 are taken, which needs a hash of at least 12
                // bytes.
                byte[] firstHash = Protection.ProtectionHelper.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetInstanceValue()));
                result += firstHash[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                result += firstHash[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
	    // The separator closes each segment, so segments stay distinguishable when concatenated.
	    result += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                // Unlike the other disabled slots, the first one appends only this fixed string,
                // with no hash bytes and no separator of its own.
                result += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1800);
            }
            if (useSecond)
            {
                // Same WMI class as the first slot but read by the variant without the key-1892
                // filter, so on many machines both slots can hash the same text.
                byte[] secondHash = Protection.ProtectionHelper.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetInstanceValueUnfiltered()));
                result += secondHash[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                result += secondHash[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
	    result += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                // The fallback hashes the text built so far, so its value depends on the first
                // slot. Indexes 15 and 7 assume a hash of at least 16 bytes.
                byte[] secondFallbackHash = Protection.ProtectionHelper.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
                result += secondFallbackHash[15].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                result += secondFallbackHash[7].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
	    result += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            if (useThird)
            {
                // The result of GetNestedIdentifier is cached after the first call, including its
                // fallback string.
                byte[] thirdHash = Protection.ProtectionHelper.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetNestedIdentifier()));
                result += thirdHash[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                result += thirdHash[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
	    result += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                // Uses bytes 2 and 14 of a hash over everything appended so far, including the
                // second slot's segment.
                byte[] thirdFallbackHash = Protection.ProtectionHelper.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
                result += thirdFallbackHash[2].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                result += thirdFallbackHash[14].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
	    result += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            if (useSerial)
            {
                // GetDeviceSerial yields an empty string when nothing qualifies, which still
                // hashes to a fixed segment.
                byte[] serialHash = Protection.ProtectionHelper.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetDeviceSerial()));
                result += serialHash[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                result += serialHash[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
	    result += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                // Bytes 1 and 9 of a hash over the first three segments stand in for the serial
                // segment.
                byte[] serialFallbackHash = Protection.ProtectionHelper.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
                result += serialFallbackHash[1].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                result += serialFallbackHash[9].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
	    result += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            // The trailing pair is computed over the complete string, so any change to any segment
            // changes these two bytes too. No separator follows them.
            byte[] finalHash = Protection.ProtectionHelper.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
            result += finalHash[1].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
	    result += finalHash[9].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
            return result;
        }

        /// <summary>
        /// Reads one property from the first WMI instance that passes all rejection tests, caching
        /// the outcome. The flag is set before the query runs, so the query runs at most once per
        /// process even if it fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string GetInstanceValue()
        {
            if (KCDMMECEGBGHOHCMMOGOMGFPHPJBAEGGEAEP)
            {
                return IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL;
            }
            KCDMMECEGBGHOHCMMOGOMGFPHPJBAEGGEAEP = true;
            string value = string.Empty;
            try
            {
                // The WMI class path comes from key 1814. GetInstances enumerates every instance
                // of that class on the local machine.
                ManagementClass managementClass =
                    new ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1814));
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject instance in instances)
                {
                    try
                    {
                        // Once a value has been accepted the remaining instances are skipped. An
                        // exception thrown after value was assigned leaves it non-empty, so it is
                        // kept without the later tests.
                        if (value == String.Empty)
                        {
                            // Property 1848 is the candidate. Instances lacking it or holding null
                            // are passed over.
                            if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1848)] != null &&
                                instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1848)].Value != null)
                            {
                                value =
                                    instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1848)].Value.ToString();
                                // Three independent tests can reject a candidate. These are: it
                                // contains the key-1874 text, or the uppercased key-1892 property
                                // contains the key-1914 text, or property 1936 equals the key-1966
                                // or key-1976 text. Rejection clears value so the loop moves to
                                // the next instance.
                                if (value.Length > 0)
                                { if (value.IndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1874)) >= 0)
                                    {
                                        value = "";                                        
                                    }
                                    if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1892)] != null
                                        && instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1892)].Value != null
                                        && instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1892)].Value.ToString().ToUpper().IndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1914)) >= 0)
                                    {
                                        value = "";
                                    }
                                    if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)] != null &&
                                        instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)].Value != null
                                    )
                                    {
                                        if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)].Value.ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1966))
                                        {
                                            value = "";
                                        }
                                        if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)].Value.ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1976))
                                        {
                                            value = "";
                                        }
                                    }
                                }
                                // A rejected or empty candidate leaves value empty and the loop
                                // continues. The first non-empty survivor ends the loop.
                                if (value.Length == 0)
                                {
                                    value = String.Empty;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                }
                if (value == String.Empty)
                {
                    value = "";
                }
                IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL = value;
                if (IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL.Length > 0)
                {
                    // Only the text after the last backslash is kept. For example, "A\B\C" becomes
                    // "C", and a value with no backslash is kept whole.
                    string[] parts = IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL.Split(new char[] { '\\' });
                    IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL = parts[parts.Length - 1];
                }
            }
            catch
            {
                // Any failure creating or enumerating the class caches an empty string, and later
                // calls get it too.
                IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL = "";
            }
            return IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL;
        }
        /// <summary>
        /// Same lookup as GetInstanceValue over the same class and property, minus the
        /// key-1892/1914 test, with its own cache pair. An instance rejected above may be accepted
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string GetInstanceValueUnfiltered()
        {
            if (LDFGJPMDMBJPPNAPHPCIIJBNFCJCDGLFMIAL)
            {
                return APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE;
            }
            // Set before the query, so a failing query is not retried.
            LDFGJPMDMBJPPNAPHPCIIJBNFCJCDGLFMIAL = true;
            string value = string.Empty;
            try
            {
                ManagementClass managementClass =
               new ManagementClass(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1814));
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject instance in instances)
                {
                    try
                    {
                        if (value == String.Empty)
                        {
                            if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1848)] != null &&
                                instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1848)].Value != null)
                            {
                                value =
                                    instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1848)].Value.ToString();
                                if (value.Length > 0)
                                {
                                    // Only the key-1874 text and the key-1936 comparisons can
                                    // reject here.
                                    if (value.IndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1874)) >= 0)
                                    {
                                        value = "";
                                    }
                                    if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)] != null &&
                                        instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)].Value != null
                                    )
                                    {
                                        if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)].Value.ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1966))
                                        {
                                            value = "";
                                        }
                                        if (instance.Properties[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)].Value.ToString() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1976))
                                        {
                                            value = "";
                                        }
                                    }
                                }
                                if (value.Length == 0)
                                {
                                    value = String.Empty;
                                }
                                else
                                {
                                    // The first non-empty survivor ends the loop, as in
                                    // GetInstanceValue.
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                }
                if (value == String.Empty)
                {
                    value = "";
                }
                APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE = value;
                if (APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE.Length > 0)
                {
                    string[] parts = APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE.Split(new char[] { '\\' });
                    // Keeps the segment after the last backslash, matching GetInstanceValue's
                    // trimming.
                    APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE = parts[parts.Length - 1];
                }
            }
            catch
            {
                // A failure caches an empty string for all later calls.
                APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE = "";
            }
            return APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE;
        }
        /// <summary>
        /// Two passes over WMI results: a direct read from the first query's objects, then a join
        /// against a second query by matching keys. The first usable value is cached and returned.
        /// If neither pass yields one, an empty string is cached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string GetDeviceSerial()
        {
            if (NBBBCEBMLBOLLNBDJBNEEFLKIJLMDMBDJJNL)
            {
                return PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN;
            }
            NBBBCEBMLBOLLNBDJBNEEFLKIJLMDMBDJJNL = true;
            try
            {
                System.Collections.ArrayList deviceKeys = 
                    new System.Collections.ArrayList();
                // The query text comes from key 1988. Each returned object is filtered on
                // properties 2050, 1936 and 1892 before use.
                ManagementObjectSearcher searcher = 
                    new ManagementObjectSearcher(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1988));
                foreach (ManagementObject share in searcher.Get())
                {
                    // An object qualifies only with a non-null key-2050 property and a key-1936
                    // property present and equal to neither the key-1966 nor the key-1976 text.
                    if (share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2050)] != null 
                        && share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)] != null
                        && share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)].ToString() != MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1966)
                        && share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1936)].ToString()
                        != MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1976))
                    {
                        bool accepted = true;
                        // A key-1892 property equal to the key-2070 text excludes the object from
                        // both the direct read and the join list.
                        if (share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1892)] != null
                            && share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1892)].ToString() 
                            == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2070))
                        {
                            accepted = false;
                        }

                        if (accepted)
                        {
                            if (share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)] != null)
                            {
                                if (share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)] != null)
                                {
                                    if (share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)].ToString().Trim() != String.Empty)
                                    {
                                        // The first character of the untrimmed text must not be
                                        // U+001F. A blank or U+001F-led value falls through to the
                                        // join list instead of returning.
                                        if (share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)].ToString()[0] 
                                            != System.Convert.ToChar(31))
                                        {
                                            // Stored before returning, so with the flag already
                                            // set later calls get this trimmed value.
                                            PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN =
                                                share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)].ToString().Trim();
                                            return PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN;
                                        }
                                    }
                                }
                            }
                            // The key-2050 value is recorded for the second pass only when the
                            // direct read gave nothing usable.
                            deviceKeys.Add(share[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2050)].ToString());
                        }
                    }
                }

                // The second query (key 2132) is run once, and its results are scanned again for
                // each recorded key, in the order the keys were added.
                searcher = new ManagementObjectSearcher(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2132));
                ManagementObjectCollection media = searcher.Get();
                foreach (String deviceKey in deviceKeys)
                {
                    foreach (ManagementObject medium in media)
                    {

                        // Objects are matched on property 2202 equal to a recorded key, and
                        // property 2104 is read from the match.
                        if (medium[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2202)] != null)
                        {
                            String mediumKey = medium[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2202)].ToString();
                            if (mediumKey == deviceKey)
                            {
                                if (medium[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)] != null)
                                {
                                    // An empty or U+001F-led value ends the scan for this key
                                    // only, and the next recorded key is tried.
                                    if (medium[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)].ToString() == String.Empty)
                                    {
                                        break;
                                    }

                                    if (medium[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)].ToString()[0] 
                                      == System.Convert.ToChar(31))
                                    {
                                        break;
                                    }
                                    // Unlike the direct read, this value is trimmed and every
                                    // occurrence of the key-1104 text is removed before caching.
                                    PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN =
                                        medium[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2104)].ToString().Trim().Replace(
                                            MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1104), "");
                                    return PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN = "";
            }
            // Reached after an exception or when no candidate qualified. Either way an empty
            // string is cached and returned.
            PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN = "";
            return "";
        }
        /// <summary>
        /// Caches the nested class's result. If that call throws, it caches the key-2212 string
        /// instead, so the third slot always gets some text once this runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string GetNestedIdentifier()
        {
            if (OHDLLLIPIBAMOGEPKMAGHOCMMMGFEGFGPAKE)
            {
                return JMEDNBPMEFKBCBJEKOEEEPGOAOKNAGABHCAG;
            }
            OHDLLLIPIBAMOGEPKMAGHOCMMMGFEGFGPAKE = true;
                try
                {
                    JMEDNBPMEFKBCBJEKOEEEPGOAOKNAGABHCAG = HardwareId.FBNFEOJAKHFIOOELGFOPKJHEDFBJPNEMFPBG.HHBHCMJDPBPDLJMGBCLKFJNEPNPBFAAEMCLO();
                }
                catch
                {
                    // HHBHCMJDPBPDLJMGBCLKFJNEPNPBFAAEMCLO throws NotSupportedException, so this
                    // fallback is the value GetHardwareId hashes for the third slot.
                    JMEDNBPMEFKBCBJEKOEEEPGOAOKNAGABHCAG = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2212);
                }
            return JMEDNBPMEFKBCBJEKOEEEPGOAOKNAGABHCAG;
        }

        // Cache flag and value of each lookup above: the flag is set once the lookup has run.
        static bool KCDMMECEGBGHOHCMMOGOMGFPHPJBAEGGEAEP;
        /// <summary>
        /// Value cached by GetInstanceValue, paired with the flag above. It holds the text after
        /// the last backslash, or an empty string.
        /// </summary>
        static string IPDIPDMBCCIAEGPCHBNIFEGJDMLFHMCOGJJL;
        /// <summary>
        /// Flag and value cached by GetInstanceValueUnfiltered.
        /// </summary>
        static bool LDFGJPMDMBJPPNAPHPCIIJBNFCJCDGLFMIAL;
        static string APJGEKHAPMFDJOHNCOMLKJHECNGNMEIMMLNE;
        /// <summary>
        /// Flag and value cached by GetDeviceSerial. The value holds a trimmed property, or an
        /// empty string when nothing matched.
        /// </summary>
        static bool NBBBCEBMLBOLLNBDJBNEEFLKIJLMDMBDJJNL;
        static string PCOGPEJANAGBFLMIAJIKHPIGMPBGPDCPDNLN;
        /// <summary>
        /// Flag and value cached by GetNestedIdentifier. On the shown path the value is always the
        /// key-2212 fallback.
        /// </summary>
        static bool OHDLLLIPIBAMOGEPKMAGHOCMMMGFEGFGPAKE;
        static string JMEDNBPMEFKBCBJEKOEEEPGOAOKNAGABHCAG;

        /// <summary>
        /// Stand-in for the protection runtime's source of the nested identifier: there is none
        /// here, so it fails and GetNestedIdentifier takes its fallback value.
        /// </summary>
        static class FBNFEOJAKHFIOOELGFOPKJHEDFBJPNEMFPBG
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string HHBHCMJDPBPDLJMGBCLKFJNEPNPBFAAEMCLO()
            {
                // The exception is caught in GetNestedIdentifier, which never lets it reach
                // GetHardwareId.
                throw new NotSupportedException();
            }
        }
    }
}
