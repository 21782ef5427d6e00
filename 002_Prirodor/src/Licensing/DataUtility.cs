/*
 * Builds a text value tied to this machine's hardware from WMI readings of the processor, memory
 * modules, disk drives and network adapters. Each enabled source is read as text and hashed with
 * ProtectionHelper.ComputeHash over its UTF-16 bytes, and two chosen bytes of that hash are
 * formatted and appended as one section. A disabled source instead adds bytes from a hash of the
 * text built so far, so those sections depend on earlier ones and the section order matters. The
 * two salt methods run the same steps and differ only in which network property they read, and
 * every WMI read goes through one helper that swallows failures.
 */
namespace Licensing
{
    using System;
    using System.Management;
    using System.Security.Cryptography;
    using System.Text;
    using Protection;

    internal sealed partial class DataUtility
    {
        /// <summary>
        /// Returns four sections plus a two-byte tail. Each section is two hash bytes rendered with
        /// the format string from code 1792, followed by the separator from code 1786. With every
        /// flag false no hardware is read: the text starts from the fixed value of code 1800 and
        /// each later section is hashed from it, so the result does not depend on the machine.
        /// Flipping a flag changes that section, every disabled-source section after it, and the
        /// tail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetHardwareSalt(Boolean system, Boolean memoryBytes, Boolean diskDrives, Boolean networkInterfaces)
        {
            // Holds the sections as they are appended. Before any section is built, the method
            // sets a process-wide static flag, so RSACryptoServiceProvider instances created
            // afterwards without explicit CSP parameters use the machine key store.
            var salt = "";

            //; RSA Machine Key
            System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = true;

            //; Add System Info
            if (system)
            {
                // Only bytes 3 and 11 of the processor hash are kept. Two processor texts whose
                // hashes agree at those two positions therefore give the same section.
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(GetSystemInfo()));
                salt += diskData[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + diskData[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                // This assigns rather than appends, though salt is still empty at this point. The
                // fixed value seeds the chained hashes of any disabled sources that follow.
                salt = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1800);
            }

            //; Add Memory Info
            if (memoryBytes)
            {
                // The capacities of all modules are joined into one text. Adding, removing or
                // reordering modules changes this section.
                var memoryData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(GetMemoryInfo()));
                salt += memoryData[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + memoryData[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                // With memory off, this section comes from hashing the text so far and uses bytes
                // 15 and 7, not the 3 and 11 used for read sources. For example, with system on
                // and memory off, this section depends only on the processor section.
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(salt));
                salt += diskData[15].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + diskData[7].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }

            //; Add Disk Info
            if (diskDrives)
            {
                // Serials of all drives are joined in WMI enumeration order, so adding a drive or
                // a change in that order changes this section.
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(GetDiskInfo()));
                salt += diskData[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + diskData[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                // A disabled disk source uses bytes 2 and 14 of the hash of the text so far. These
                // positions differ from those of the other fallback sections.
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(salt));
                salt += diskData[2].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + diskData[14].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }

            //; Add Network Info
            if (networkInterfaces)
            {
                // Reads the adapter descriptions of IP-enabled adapters. The section has the same
                // shape as the others, byte 3 then byte 11 then the separator, written across two
                // statements.
                var networkData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(GetNetworkInfo()));
                salt += networkData[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                salt += networkData[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                // A disabled network source takes bytes 1 and 9 of the hash of the running text.
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(salt));
                salt += diskData[1].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                salt += diskData[9].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }

            // The tail hashes the full four-section text and appends bytes 1 and 9 with no
            // separator. A change to any section therefore also changes the tail.
            var randomData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(salt));
            salt += randomData[1].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
            salt += randomData[9].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));

            return salt;
        }

        /// <summary>
        /// Matches GetHardwareSalt step for step, except that an enabled network section hashes MAC
        /// addresses instead of adapter descriptions. With networkInterfaces false, both methods
        /// return the same text for the same flags. With it true, the results differ, so a value
        /// must be rebuilt with the same method to match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetHardwareSaltV2(Boolean system, Boolean memoryBytes, Boolean diskDrives, Boolean networkInterfaces)
        {
            var sa = "";

            //; RSA Machine Key
            System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = true;

            //; Add System Info
            if (system)
            {
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(GetSystemInfo()));
                sa += diskData[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + diskData[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                sa = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1800);
            }

            //; Add Memory Info
            if (memoryBytes)
            {
                var memoryData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(GetMemoryInfo()));
                sa += memoryData[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + memoryData[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(sa));
                sa += diskData[15].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + diskData[7].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }

            //; Add Disk Info
            if (diskDrives)
            {
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(GetDiskInfo()));
                sa += diskData[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + diskData[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(sa));
                sa += diskData[2].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + diskData[14].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }

            //; Add Network Info
            if (networkInterfaces)
            {
                // Hashes MAC address text. Replacing an adapter, or a change in which adapters are
                // IP-enabled, changes this section.
                var networkData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(GetNetworkAddressInfo()));
                sa += networkData[3].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                sa += networkData[11].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }
            else
            {
                var diskData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(sa));
                sa += diskData[1].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
                sa += diskData[9].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792)) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1786);
            }

            // Same tail as the first method: bytes 1 and 9 of the hash of all four sections, with
            // no separator.
            var randomData = ProtectionHelper.ComputeHash(Encoding.Unicode.GetBytes(sa));
            sa += randomData[1].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));
            sa += randomData[9].ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1792));

            return sa;
        }

        // The hardware sources hashed above, each read from WMI. A source that cannot be read
        // gives empty text, which still hashes to a stable section.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetSystemInfo()
        {
            return ReadManagementValues("SELECT ProcessorId FROM Win32_Processor", "ProcessorId");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetMemoryInfo()
        {
            return ReadManagementValues("SELECT Capacity FROM Win32_PhysicalMemory", "Capacity");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDiskInfo()
        {
            return ReadManagementValues("SELECT SerialNumber FROM Win32_DiskDrive", "SerialNumber");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetNetworkInfo()
        {
            return ReadManagementValues("SELECT Description FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = TRUE", "Description");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetNetworkAddressInfo()
        {
            return ReadManagementValues("SELECT MACAddress FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = TRUE", "MACAddress");
        }

        /// <summary>
        /// Runs a WMI query and joins the trimmed text of one property from every returned object,
        /// in enumeration order and with no separator. For example, two drives with serials "A "
        /// and " B" give "AB". A null property value adds nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ReadManagementValues(string query, string property)
        {
            var values = new StringBuilder();
            // Any failure here is swallowed, such as WMI being unavailable or a query being
            // rejected. Text appended before the failure is kept, so a read that breaks partway
            // returns partial text rather than empty text.
            try
            {
                // The using block disposes the searcher even when enumeration throws, before the
                // catch runs.
                using (var searcher = new ManagementObjectSearcher(query))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        // Convert.ToString turns a null property value into empty text, so the
                        // null-conditional Trim never sees null. Appending empty text leaves the
                        // builder unchanged.
                        values.Append(Convert.ToString(item[property])?.Trim());
                    }
                }
            }
            catch
            {
            }

            // The result is empty when no objects match or when the first read fails. The callers
            // still hash that empty text into a fixed section.
            return values.ToString();
        }
    }
}
