/*
 * Turns a comma-separated subject string such as "CN=host,O=Acme,C=US" into an object with six
 * named fields. The static Parse method is the only code that fills those fields, because every
 * setter is private. The static constructor builds the separator regex before Parse can run. The
 * Display and ExportProperty attributes attach a resource key and a short export identifier to
 * each field.
 */
using Common;
using Common.Res;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Http;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Prirodor.Libraries.Http
{
	public class CertificateName : ICertificateName, IExportable, INotifyPropertyChanged
	{
		/// <summary>
		/// Matches a comma that has no backslash before it and no whitespace after it, so "O=Acme,
		/// Inc" stays in one piece while "CN=a,O=b" splits in two.
		/// </summary>
		private static readonly Regex SeparatorRegex;

		private string commonName;

		private string organization;

		private string organizationUnit;

		private string country;

		private string state;

		private string locality;

		/// <summary>
		/// Backing delegate for PropertyChanged, updated only through the lock-free add and remove
		/// loops below.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;

		[Display(Name = "CertificateName_CommonName", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "cn")]
		public string CommonName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return commonName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				commonName = value;
			}
		}

		[Display(Name = "CertificateName_Organization", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "o")]
		public string Organization
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return organization;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				organization = value;
			}
		}

		[Display(Name = "CertificateName_OrganizationUnit", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "ou")]
		public string OrganizationUnit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return organizationUnit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				organizationUnit = value;
			}
		}

		[Display(Name = "CertificateName_Country", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "c")]
		public string Country
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return country;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				country = value;
			}
		}

		[Display(Name = "CertificateName_State", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "st")]
		public string State
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return state;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				state = value;
			}
		}

		[Display(Name = "CertificateName_Locality", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "l")]
		public string Locality
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return locality;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				locality = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Compare-and-swap loop: combine against a snapshot and store the result only if
				// no other thread changed the field in the meantime, otherwise retry with the
				// newer value, so no concurrent subscription is lost.
				PropertyChangedEventHandler current = propertyChanged;
				PropertyChangedEventHandler previous;
				do
				{
					previous = current;
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, combined, previous);
				}
				while ((object)current != previous);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Same retry loop as add, but removes the handler from the snapshot before
				// swapping it in.
				PropertyChangedEventHandler current = propertyChanged;
				PropertyChangedEventHandler previous;
				do
				{
					previous = current;
					PropertyChangedEventHandler removed = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, removed, previous);
				}
				while ((object)current != previous);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CertificateName Parse(string name)
		{
			// Null or empty input yields null rather than an empty name.
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			// Example: "CN=host,OU=Dev,OU=Ops, Berlin" splits into "CN=host", "OU=Dev" and
			// "OU=Ops, Berlin"; the comma before " Berlin" is followed by a space, so it does not
			// split.
			string[] parts = SeparatorRegex.Split(name);
			if (parts.Length == 0)
			{
				return null;
			}
			CertificateName certificateName = new CertificateName();
			foreach (string part in parts)
			{
				// Prefixes are matched case-sensitively after trimming, and parts with an unknown
				// key are skipped. "CN=" and "OU=" never start with "C=" or "O=", so the order of
				// these tests does not matter.
				string text = part.Trim();
				if (text.StartsWith("C="))
				{
					// Cuts off the "C=" prefix and passes the rest to
					// TextHelper.RemoveSurroundingQuotations. A repeated key overwrites the
					// earlier value, which holds for every key except OU.
					certificateName.Country = TextHelper.RemoveSurroundingQuotations(text.Substring(2, text.Length - 2));
				}
				else if (text.StartsWith("ST="))
				{
					certificateName.State = TextHelper.RemoveSurroundingQuotations(text.Substring(3, text.Length - 3));
				}
				else if (text.StartsWith("L="))
				{
					certificateName.Locality = TextHelper.RemoveSurroundingQuotations(text.Substring(2, text.Length - 2));
				}
				else if (text.StartsWith("CN="))
				{
					certificateName.CommonName = TextHelper.RemoveSurroundingQuotations(text.Substring(3, text.Length - 3));
				}
				else if (text.StartsWith("O="))
				{
					certificateName.Organization = TextHelper.RemoveSurroundingQuotations(text.Substring(2, text.Length - 2));
				}
				else if (text.StartsWith("OU="))
				{
					// OU values add up instead of overwriting: "OU=Dev" then "OU=Ops" gives "Dev,
					// Ops".
					string unit = TextHelper.RemoveSurroundingQuotations(text.Substring(3, text.Length - 3));
					if (string.IsNullOrEmpty(certificateName.OrganizationUnit))
					{
						certificateName.OrganizationUnit = unit;
					}
					else
					{
						certificateName.OrganizationUnit = certificateName.OrganizationUnit + ", " + unit;
					}
				}
			}
			return certificateName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CertificateName()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CertificateName()
		{
			SeparatorRegex = new Regex("(?<!\\\\),(?!\\s)", RegexOptions.Compiled);
		}
	}
}
