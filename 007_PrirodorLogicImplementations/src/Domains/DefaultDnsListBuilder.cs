/*
 * Assembles a fixed set of default DNS list definitions and checks them before they are handed
 * out. Build fills a private collection by calling CreateList once per list, then sets operator
 * text and, for some lists, return codes on the DnsList it gets back. Once filled, Build rejects
 * the set if any definition reports errors or if any Id or hostname repeats. The List property
 * returns whatever has been collected so far. Reading it before Build yields an empty array.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Prirodor.Libraries.Settings;
using Prirodor.API.Domains;

namespace Prirodor.Logic.Implementations.Domains
{
	/// <summary>
	/// Holds the state of one build: the collection can be filled only once per instance, so a new
	/// builder is needed for a fresh set.
	/// </summary>
	internal sealed class DefaultDnsListBuilder
	{
		/// <summary>
		/// Starts empty in the constructor; Build treats any existing entry as proof that it has
		/// already run.
		/// </summary>
		private readonly List<DnsListDefinition> _listDefinitions;

		public DnsListDefinition[] List
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// ToArray gives each caller its own array, so adding or removing array slots does
				// not change the builder's collection.
				return this._listDefinitions.ToArray();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Build()
		{
			// A second call throws here even if the first call failed in its final checks, because
			// the entries added before the failure remain.
			if (this._listDefinitions.Any())
				throw new InvalidOperationException();

			// Shared by the first two lists below, so both carry the same second SetOperator
			// argument.
			var spamRangesNote = "This list should not be used to block incoming connections, its sole purpose is to identify spam heavy IP ranges.";

			// Only this list and the next take IPv6 and IPv4 input under related names; their
			// hostnames still differ, so the later uniqueness check passes.
			this.CreateList(new Guid("be8df4b1-4076-4a66-8b70-792829b737c5"), "ipv6.all.s5h.net", "Streamlined 5-listing History Database (IPv6 for BL.SPAMCOP.NET)", DnsListInputType.IPv6).SetOperator("127.0.0.2", spamRangesNote);
			this.CreateList(new Guid("c15a9f0f-5b0c-4e81-9ff9-24bed799d50a"), "bl.spamcop.net", "SpamCop", DnsListInputType.IPv4).SetOperator("127.0.0.2", spamRangesNote)
				.AddReturnCodes(d =>
				{
					// SpamCop gets a single return code, while the Sorbs list below maps several
					// loopback-style answers to separate meanings.
					d.Add("SpamCop Blocking List", "127.0.0.2", "SpamCop Blocking List");
				});

			var operatorText = "https://www.sorbs.net/";
			var operatorUrlText = "Please see: http://help.sorbs.net/sorbs-dnsbl-spamsources-policy";
			// The two local strings declared just above serve as the operator arguments for this
			// list only; later lines reassign them.
			this.CreateList(new Guid("122fb9d7-6a06-435b-9b9b-fabe5fab7720"), "dnsbl.sorbs.net", "The Sorbs DNSBL Service", DnsListInputType.IPv4).SetOperator(operatorText, operatorUrlText).AddReturnCodes(d =>
			{
				d.Add("SAPMR - Spam Received", "127.0.0.2", "Spam Received See: http://www.sorbs.net/using.shtml");
				d.Add("HTTP - Open HTTP Proxy Server", "127.0.0.3", "Open HTTP Proxy Server See: http://www.sorbs.net/using.shtml");
				d.Add("SOCKS - Open SOCKS Proxy Server", "127.0.0.4", "Open SOCKS Proxy Server See: http://www.sorbs.net/using.shtml");
				d.Add("MISC - Open Proxy Server", "127.0.0.5", "Open Proxy Server See: http://www.sorbs.net/using.shtml");
				d.Add("SMTP - Open SMTP Relay Server", "127.0.0.6", "Open Proxy Server See: http://www.sorbs.net/using.shtml");
				d.Add("SPAM - Spam Sender", "127.0.0.7", "Runs an open mail relay, or spams from own IP(s)");
				d.Add("WEB - Spam017", "127.0.0.8", "Spam Sender (Spam Received Via Web Form)");
				d.Add("BLOCK - Demonstrated Ultra Block List", "127.0.0.9", "Demonstrated Ultra Block List, preconfigured for zero spam tolerance with the IP ranges that are hijacked or are spam support services with which the operators refuse to cease business relations");
				d.Add("ZEN - DNSBL Aggregate Zone", "127.0.0.10", "DNSBL Aggregate Zone");
				d.Add("DUN - Dynamic IP Addresses", "127.0.0.11", "Dynamic IP address really shouldn't be delivering unauthenticated SMTP email to SORBS spam test server.");
				d.Add("NOMAIL - No Email", "127.0.0.12", "No-email abuse contact reported");
				// The answer values skip one step in the sequence, so that value has no entry in
				// this list.
				d.Add("DNSBL Operational Test", "127.0.0.14", "This combination of A and TXT records are returned for operational tests of the DNSBL .");
				d.Add("Test Record", "127.0.0.15", "Test A Record");
			});

			// operatorText and operatorUrlText are reused for each group of entries below; each new
			// assignment only affects the CreateList calls after it.
			operatorText = "http://www.spfbl.net/";
			// The same string is passed as both SetOperator arguments, as on several later lists.
			this.CreateList(new Guid("f1cacdba-e532-433b-9df3-37b325549e88"), "block.spfbl.net", "SPFBL Block", DnsListInputType.IPv4).SetOperator(operatorText, operatorText).AddReturnCodes(d =>
			{
				d.Add("Is whitelisted, not blacklisted", "127.0.0.2", "");
				d.Add("Is blacklisted", "127.0.0.3", "");
				d.Add("Is in black CIDR block", "127.0.0.6", "");
			});

			this.CreateList(new Guid("755c1d3d-f4db-4275-9cfc-0160e7f4c75c"), "list.blogspambl.com", "BlogSpam.net DNSBL", DnsListInputType.IPv4).SetOperator("This zone is used to flag IP addresses that have been causing the wiki spam. ", "To get delisted read http://blogspam.net/delist.html");

			operatorText = "Wrong query. Please see http://www.blocklist.de/en/dns.html";
			operatorUrlText = "Please see http://www.blocklist.de/en/dns.html";

			this.CreateList(new Guid("3b7cb72c-29cf-4504-a372-8e8174325039"), "bl.blocklist.de", "blocklist.de DNSBL", DnsListInputType.IPv4).SetOperator(operatorText, operatorUrlText);

			operatorText = " may be a spam trap";

			this.CreateList(new Guid("bf48b236-88a3-4e49-9126-0cc9177a394d"), "light.dnsbl.brukalai.lt", "dnsbl.brukalai.lt: another blog spam list", DnsListInputType.IPv4).SetOperator(operatorText, operatorText);

			this.CreateList(new Guid("690e1929-0ed2-4e7a-8ac0-a5d43afb05cc"), "fnrbl.fnr.net", "Forged Non-Repudiation Blocklist ", DnsListInputType.IPv4).SetOperator("Does your List Support SUBAUTH Zone and if yes what is the record you return?", "Your list zone returns: \"$lines[2]\" as the TXT field. Please document your return values for users. O(:^)>");

			operatorText = "Sorry, this host has been removed for abuse.";

			this.CreateList(new Guid("56edaa81-8ebf-4be1-89b2-085acd496486"), "bl.nosolicitado.org", "No Solicitado DNS Blacklist", DnsListInputType.IPv4).SetOperator(operatorText, operatorText);
			this.CreateList(new Guid("5b4d8295-35c6-4eef-a886-d100bb1e0b16"), "all.s5h.net", "Spamhaus SBL-XBL", DnsListInputType.IPv4).SetOperator("127.0.0.2", "http://www.spamhaus.org/");

			operatorText = "127.0.0.2";
			operatorUrlText = "An SPF Query Error has been returned by the DNSBL";
			this.CreateList(new Guid("f2200d21-158c-4f33-9653-c9e3b248da46"), "query.senderbase.org", "The SenderBase hostname answering service", DnsListInputType.IPv4).SetOperator(operatorText, operatorUrlText);

			operatorText = "Please see the hosting IP and ASN for URIBL reputation";

			this.CreateList(new Guid("c1acc787-8d63-4686-aba7-79af7ed1c8fe"), "sbl.spamhaus.org.asn.dnsbl.zentrum.net", "Dnsbl.zentrum.net", DnsListInputType.Asn).SetOperator(operatorText, operatorText);
			// Passes DnsListType.Blacklist explicitly, which matches CreateList's default; the
			// other calls rely on the default.
			this.CreateList(new Guid("afe487a6-ca96-48dd-83d9-2ecdf06eb4ce"), "in.dq.spamhaus.net", "Spamhaus Domain Names", DnsListInputType.IPv4, DnsListType.Blacklist).SetOperator("No records are provided in this mode.  Reverse query only.", "No records are provided in this mode.  Reverse query only.");

			// Validation runs only after every list has been added, so one bad definition fails
			// the whole build. The entries stay in the collection after the throw.
			if (this._listDefinitions.Any(d => ReflectionHelper.HasErrors(d)))
				throw new Exception("One of the default DNS list definitions is not valid.");

			// Distinct on Guid values: with 13 definitions, one repeated Id gives 12 distinct
			// values against a count of 13, and the build throws.
			if (this._listDefinitions.Select(d => d.Id).Distinct().Count() != this._listDefinitions.Count)
				throw new Exception("The default DNS list ids are not unique.");

			// Hostnames are compared with the default string equality, which is case-sensitive.
			// Two names that differ only in letter case would therefore both pass.
			if (this._listDefinitions.Select(d => d.List.Hostname).Distinct().Count() != this._listDefinitions.Count)
				throw new Exception("The default DNS list hostnames are not unique.");
		}

		/// <summary>
		/// Adds a definition as a side effect and returns its DnsList rather than the definition,
		/// so callers can chain SetOperator and AddReturnCodes onto it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DnsList CreateList(Guid id, string hostname, string name, DnsListInputType inputType, DnsListType listType = DnsListType.Blacklist)
		{
			var ldef = new DnsListDefinition
			{
				Id = id,
			};

			// AllowsTxtRecord is set to true for every list made here; no caller in this builder
			// can override it.
			var list = new DnsList
			{
				Hostname = hostname,
				Name = name,
				InputType = inputType,
				ListType = listType,
				AllowsTxtRecord = true,
			};

			ldef.List = list;

			_listDefinitions.Add(ldef);

			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultDnsListBuilder()
		{
			_listDefinitions = new List<DnsListDefinition>();
		}
	}
}
