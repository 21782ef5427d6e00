/*
 * Removes the product's per-user data: first the version folder under roaming application data,
 * then the product's whole key under the current user's SOFTWARE. Any exception ends the remaining
 * steps and only its message goes to standard error.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace RemoveAllAction
{
    class Program
    {
        const string ProductName = "Prirodor";
        const string MajorVersion = "2";

        static void Main(string[] args)
        {
            try {
                string applicationDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductName, MajorVersion);

                if (Directory.Exists(applicationDirectory)) {
                    Directory.Delete(applicationDirectory, true);
                }
                using (RegistryKey softwareKey = Registry.CurrentUser.CreateSubKey("SOFTWARE")) {
                    if (softwareKey != null) {
                        // Deletes the key for every version, not only MajorVersion; a missing key
                        // throws.
                        softwareKey.DeleteSubKeyTree(ProductName);
                    }
                }
            }
            catch (Exception e) {
                Console.Error.WriteLine(e.Message);
            }
        }
    }
}
