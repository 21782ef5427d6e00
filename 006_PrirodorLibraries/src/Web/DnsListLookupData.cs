/*
 * Holds the hostname and IPv4 address lists for a DNS list lookup and checks that they can be
 * used.
 */
using Prirodor.Base;
using Common;
using System.Linq;
using System.Net;

namespace Prirodor.Libraries.Web
{
	public class DnsListLookupData
	{
		#region Properties

		public string[] Hostnames { get; set; }

		public IPAddress[] IPv4Addresses { get; set; }

		#endregion

		/// <summary>
		/// Empty arrays let a new instance pass IsValid.
		/// </summary>
		public DnsListLookupData()
		{
			this.Hostnames = new string[0];
			this.IPv4Addresses = new IPAddress[0];
		}

		/// <summary>
		/// Fails on a null list, a repeated entry, a hostname NetHelper rejects, or an IPv6
		/// address. Empty lists pass.
		/// </summary>
		public bool IsValid()
		{
			if (this.Hostnames == null || this.IPv4Addresses == null)
				return false;

			if (this.Hostnames.FindDuplicates(i => i).Any())
				return false;

			if (this.Hostnames.Any(i => !NetHelper.IsHostname(i)))
				return false;

			if (this.IPv4Addresses.FindDuplicates(i => i).Any())
				return false;

			if (this.IPv4Addresses.Any(i => i.IsIPv6()))
				return false;

			return true;
		}
	}
}
