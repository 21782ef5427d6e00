/*
 * Static helpers that read the permission attributes declared on a type, flatten a permission's
 * XML form into name/value pairs, turn strings to and from SecureString, and hash streams, byte
 * arrays, text or files into a hex string. The hashing overloads share one lock on SyncRoot, so
 * checksum calls from different threads run one at a time and a shared HashAlgorithm instance is
 * never used by two of them at once. Both static fields are set in the static constructor before
 * any member runs.
 */
namespace Common {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Xml;
	public static class SecurityHelper {
		/// <summary>
		/// Attribute names that GetPermissionDescription leaves out of its result, matched by
		/// exact, case-sensitive name.
		/// </summary>
		private static readonly string[] ExcludedAttributeNames;
		private static readonly object SyncRoot;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static System.Security.IPermission[] GetRequiredPermissions(System.Type type) {
			if (type == (System.Type)null) {
				throw new System.ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(656));
			}
			// Passing true also collects attributes declared on base classes; a type with none
			// yields an empty array, not null.
			object[] attributes = type.GetCustomAttributes(typeof(System.Security.Permissions.CodeAccessSecurityAttribute), true);
			System.Collections.Generic.List<System.Security.IPermission> permissions = new System.Collections.Generic.List<System.Security.IPermission>();
			foreach (System.Security.Permissions.CodeAccessSecurityAttribute attribute in attributes) {
				permissions.Add(attribute.CreatePermission());
			}
			return permissions.ToArray();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static System.Collections.Generic.IDictionary<string, string> GetPermissionDescription(System.Security.IPermission permission) {
			if ((object)permission == null) {
				throw new System.ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9184));
			}
			// For code access permissions, ToString gives the permission's XML form, which is
			// parsed here.
			string xml = permission.ToString();
			System.Xml.XmlDocument document = new System.Xml.XmlDocument();
			// With no resolver, external resources referenced by the XML are not fetched while
			// loading.
			document.XmlResolver = null;
			document.LoadXml(xml);
			// The indexer returns the first child element with this name, or null if the top
			// element has another name.
			System.Xml.XmlElement root = document[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9208)];
			System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();
			// XML forbids duplicate attribute names on one element, so Add cannot meet an existing
			// key here.
			foreach (System.Xml.XmlAttribute attribute in root.Attributes) {
				bool excluded = System.Linq.Enumerable.Contains<string>((System.Collections.Generic.IEnumerable<string>)ExcludedAttributeNames, attribute.Name);
				if (!excluded) {
					result.Add(attribute.Name, attribute.Value);
				}
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CreateChecksum(System.IO.Stream inputStream, System.Security.Cryptography.HashAlgorithm algorithm)
{
			if (inputStream == null) {
				throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9234));
			}
			if (algorithm == null) {
				throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9260));
			}
			// The same lock guards every checksum overload.
			lock (SyncRoot) {
				// ComputeHash reads from the stream's current position to its end and does not
				// rewind it. BitConverter.ToString writes each byte as two uppercase hex digits
				// joined by hyphens, e.g. 0x0A, 0xFF gives "0A-FF", before the Replace runs.
				return BitConverter.ToString(algorithm.ComputeHash(inputStream)).Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1534), string.Empty);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CreateChecksum(System.Byte[] bytes, System.Security.Cryptography.HashAlgorithm algorithm)
{
			// An empty array is accepted and hashed, unlike the string overload, which rejects
			// empty text.
			if (bytes == null) {
				throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4378));
			}
			if (algorithm == null) {
				throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9260));
			}
			lock (SyncRoot) {
				return BitConverter.ToString(algorithm.ComputeHash(bytes)).Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1534), string.Empty);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CreateChecksum(string content, System.Security.Cryptography.HashAlgorithm algorithm) {
			if (string.IsNullOrEmpty(content)) {
				throw new ArgumentNullOrEmptyException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9282));
			}
			if (algorithm == null) {
				throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9260));
			}
			lock (SyncRoot) {
				// UTF-8 encodes every character distinctly, so texts differing only in non-ASCII
				// characters give different checksums.
				using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content))) {
					return BitConverter.ToString(algorithm.ComputeHash(stream)).Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1534), string.Empty);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CreateFileChecksum(string filePath, System.Security.Cryptography.HashAlgorithm algorithm) {
			if (string.IsNullOrWhiteSpace(filePath)) {
				throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9300));
			}
			// This check runs before the algorithm check, so a missing file is reported even when
			// algorithm is also null; OpenRead can still fail if the file changes in between.
			if (!System.IO.File.Exists(filePath)) {
				throw new System.IO.FileNotFoundException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2746), filePath);
			}
			if (algorithm == null) {
				throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9260));
			}
			lock (SyncRoot) {
				// The file is read through a 100000-byte buffer and closed when the using block
				// ends, even if hashing throws.
				using (System.IO.BufferedStream stream = new System.IO.BufferedStream(System.IO.File.OpenRead(filePath), 100000)) {
					return BitConverter.ToString(algorithm.ComputeHash(stream)).Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1534), string.Empty);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static System.Security.SecureString ToSecureString(this System.String source) {
			// Null and empty input both give null rather than an empty SecureString, so callers
			// must allow for a null result.
			if (string.IsNullOrEmpty(source)) {
				return null;
			} else {
				var result = new System.Security.SecureString();
				foreach (char character in source) {
					result.AppendChar(character);
				}
				return result;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string SecureToString(this System.Security.SecureString secureString) {
			if (secureString == null) {
				throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9320));
			}
			// The BSTR holds the secret as unmanaged memory; the finally block frees it whether or
			// not the copy into a managed string succeeds.
			System.IntPtr bstr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(secureString);
			try {
				return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(bstr);
			} finally {
				System.Runtime.InteropServices.Marshal.FreeBSTR(bstr);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static SecurityHelper()
{
			// Built once per application domain, before any member of the class is first used.
			ExcludedAttributeNames = new System.String[] {
				MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9348),
				MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9362)
			};
			SyncRoot = new object();
		}
	}
}
