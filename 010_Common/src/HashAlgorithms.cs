using System.Security.Cryptography;
using System;
using System.Runtime.CompilerServices;
namespace Common
{
	/// <summary>
	/// Shared instances are created once, in the static constructor, and used by the whole process.
	/// </summary>
	public static class HashAlgorithms
	{
		public static readonly HashAlgorithm SHA1;
		public static readonly HashAlgorithm SHA256;
		public static readonly HashAlgorithm SHA384;
		public static readonly HashAlgorithm SHA512;
		public static readonly HashAlgorithm RIPEMD160;
		public static readonly Tuple<string, HashAlgorithm>[] Algorithms;
		[MethodImpl(MethodImplOptions.NoInlining)]
		static HashAlgorithms()
		{
			HashAlgorithms.SHA1 = new SHA1Managed();
			HashAlgorithms.SHA256 = new SHA256Managed();
			HashAlgorithms.SHA384 = new SHA384Managed();
			HashAlgorithms.SHA512 = new SHA512Managed();
			HashAlgorithms.RIPEMD160 = new RIPEMD160Managed();
			// Each named entry points at the same instance as the field beside it, in field order.
			// A HashAlgorithm holds state between calls, so callers on different threads must not
			// use one instance at the same time.
			HashAlgorithms.Algorithms = new Tuple<string, HashAlgorithm>[] { new Tuple<string, HashAlgorithm>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3388), HashAlgorithms.SHA1), new Tuple<string, HashAlgorithm>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3400), HashAlgorithms.SHA256), new Tuple<string, HashAlgorithm>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3416), HashAlgorithms.SHA384), new Tuple<string, HashAlgorithm>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3432), HashAlgorithms.SHA512), new Tuple<string, HashAlgorithm>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3448), HashAlgorithms.RIPEMD160) }
				;
		}
	}
}
