/*
 * Enumerates DNS resource record types by their numeric TYPE codes from the DNS standard, so a
 * value casts directly to or from the 16-bit field of a record. Each member carries a Display
 * name, which is the usual uppercase mnemonic, used literally because no ResourceType is given.
 * Each also carries a mixed-case XmlEnum name that fixes how the value is written when serialized.
 * Some members are marked Deprecated.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// The ushort base matches the 16-bit TYPE field. Values are sparse rather than sequential, so
    /// never loop by incrementing from A; use Enum.GetValues or name the members. Enum.IsDefined
    /// returns false for a code with no member, although such a code can still be cast in.
    /// </summary>
    public enum DnsRecordType : ushort
    {
        /// <summary>
        /// A is 1 and no member is zero, so default(DnsRecordType) is a value with no name. Check
        /// for it wherever a record type may be unset.
        /// </summary>
        [Display(Name = "A")]
        [XmlEnum(Name = "A")]
        A = 1,

        [Display(Name = "NS")]
        [XmlEnum(Name = "Ns")]
        Ns = 2,

        [Display(Name = "MD")]
        [XmlEnum(Name = "Md")]
        [Deprecated]
        Md = 3,

        [Display(Name = "MF")]
        [XmlEnum(Name = "Mf")]
        [Deprecated]
        Mf = 4,

        /// <summary>
        /// The XmlEnum name is CName while the Display name is CNAME. Stored XML depends only on
        /// the XmlEnum text, so renaming the member alone keeps old XML readable, but editing that
        /// text does not.
        /// </summary>
        [Display(Name = "CNAME")]
        [XmlEnum(Name = "CName")]
        CName = 5,

        [Display(Name = "SOA")]
        [XmlEnum(Name = "Soa")]
        Soa = 6,

        [Display(Name = "MB")]
        [XmlEnum(Name = "Mb")]
        Mb = 7,

        [Display(Name = "MG")]
        [XmlEnum(Name = "Mg")]
        Mg = 8,

        [Display(Name = "MR")]
        [XmlEnum(Name = "Mr")]
        Mr = 9,

        [Display(Name = "NULL")]
        [XmlEnum(Name = "Null")]
        Null = 10,

        [Display(Name = "WKS")]
        [XmlEnum(Name = "Wks")]
        Wks = 11,

        [Display(Name = "PTR")]
        [XmlEnum(Name = "Ptr")]
        Ptr = 12,

        [Display(Name = "HINFO")]
        [XmlEnum(Name = "HInfo")]
        HInfo = 13,

        [Display(Name = "MINFO")]
        [XmlEnum(Name = "MInfo")]
        MInfo = 14,

        [Display(Name = "MX")]
        [XmlEnum(Name = "Mx")]
        Mx = 15,

        [Display(Name = "TXT")]
        [XmlEnum(Name = "Txt")]
        Txt = 16,

        [Display(Name = "RP")]
        [XmlEnum(Name = "Rp")]
        Rp = 17,

        [Display(Name = "AFSDB")]
        [XmlEnum(Name = "Afsdb")]
        Afsdb = 18,

        [Display(Name = "X25")]
        [XmlEnum(Name = "X25")]
        X25 = 19,

        [Display(Name = "ISDN")]
        [XmlEnum(Name = "Isdn")]
        Isdn = 20,

        [Display(Name = "RT")]
        [XmlEnum(Name = "Rt")]
        Rt = 21,

        [Display(Name = "NSAP")]
        [XmlEnum(Name = "Nsap")]
        Nsap = 22,

        [Display(Name = "NSAPPTR")]
        [XmlEnum(Name = "NsapPtr")]
        NsapPtr = 23,

        [Display(Name = "SIG")]
        [XmlEnum(Name = "Sig")]
        Sig = 24,

        [Display(Name = "KEY")]
        [XmlEnum(Name = "Key")]
        Key = 25,

        [Display(Name = "PX")]
        [XmlEnum(Name = "Px")]
        Px = 26,

        [Display(Name = "GPOS")]
        [XmlEnum(Name = "GPos")]
        GPos = 27,

        /// <summary>
        /// Aaaa holds IPv6 addresses, the counterpart of A for IPv4.
        /// </summary>
        [Display(Name = "AAAA")]
        [XmlEnum(Name = "Aaaa")]
        Aaaa = 28,

        [Display(Name = "LOC")]
        [XmlEnum(Name = "Loc")]
        Loc = 29,

        [Display(Name = "NXT")]
        [XmlEnum(Name = "Nxt")]
        [Deprecated]
        Nxt = 30,

        [Display(Name = "EID")]
        [XmlEnum(Name = "Eid")]
        Eid = 31,

        [Display(Name = "NIMLOC")]
        [XmlEnum(Name = "NimLoc")]
        NimLoc = 32,

        [Display(Name = "SRV")]
        [XmlEnum(Name = "Srv")]
        Srv = 33,

        [Display(Name = "ATMA")]
        [XmlEnum(Name = "AtmA")]
        AtmA = 34,

        [Display(Name = "NAPTR")]
        [XmlEnum(Name = "Naptr")]
        Naptr = 35,

        [Display(Name = "KX")]
        [XmlEnum(Name = "Kx")]
        Kx = 36,

        [Display(Name = "CERT")]
        [XmlEnum(Name = "Cert")]
        Cert = 37,

        [Display(Name = "A6")]
        [XmlEnum(Name = "A6")]
        [Deprecated]
        A6 = 38,

        [Display(Name = "DNAME")]
        [XmlEnum(Name = "DName")]
        DName = 39,

        [Display(Name = "SINK")]
        [XmlEnum(Name = "Sink")]
        Sink = 40,

        /// <summary>
        /// OPT is the EDNS pseudo-record carried in a message's additional section, not a record
        /// stored in a zone.
        /// </summary>
        [Display(Name = "OPT")]
        [XmlEnum(Name = "Opt")]
        Opt = 41,

        [Display(Name = "APL")]
        [XmlEnum(Name = "Apl")]
        Apl = 42,

        [Display(Name = "DS")]
        [XmlEnum(Name = "Ds")]
        Ds = 43,

        [Display(Name = "SSHFP")]
        [XmlEnum(Name = "SshFp")]
        SshFp = 44,

        [Display(Name = "IPSECKEY")]
        [XmlEnum(Name = "IpSecKey")]
        IpSecKey = 45,

        /// <summary>
        /// Ds, RrSig, NSec, DnsKey, NSec3 and NSec3Param are the DNSSEC record types.
        /// </summary>
        [Display(Name = "RRSIG")]
        [XmlEnum(Name = "RrSig")]
        RrSig = 46,

        [Display(Name = "NSEC")]
        [XmlEnum(Name = "NSec")]
        NSec = 47,

        [Display(Name = "DNSKEY")]
        [XmlEnum(Name = "DnsKey")]
        DnsKey = 48,

        [Display(Name = "DHCID")]
        [XmlEnum(Name = "Dhcid")]
        Dhcid = 49,

        [Display(Name = "NSEC3")]
        [XmlEnum(Name = "NSec3")]
        NSec3 = 50,

        [Display(Name = "NSEC3PARAM")]
        [XmlEnum(Name = "NSec3Param")]
        NSec3Param = 51,

        [Display(Name = "TLSA")]
        [XmlEnum(Name = "Tlsa")]
        Tlsa = 52,

        /// <summary>
        /// Codes jump from 52 to 55 here and again from 62 to 99, so no member has a value in those
        /// gaps.
        /// </summary>
        [Display(Name = "HIP")]
        [XmlEnum(Name = "Hip")]
        Hip = 55,

        [Display(Name = "NINFO")]
        [XmlEnum(Name = "NInfo")]
        NInfo = 56,

        [Display(Name = "RKEY")]
        [XmlEnum(Name = "RKey")]
        RKey = 57,

        [Display(Name = "TALINK")]
        [XmlEnum(Name = "TALink")]
        TALink = 58,

        [Display(Name = "CDS")]
        [XmlEnum(Name = "CDs")]
        CDs = 59,

        [Display(Name = "CDNSKEY")]
        [XmlEnum(Name = "CDnsKey")]
        CDnsKey = 60,

        [Display(Name = "OPENPGPKEY")]
        [XmlEnum(Name = "OpenPGPKey")]
        OpenPGPKey = 61,

        [Display(Name = "CSYNC")]
        [XmlEnum(Name = "CSync")]
        CSync = 62,

        /// <summary>
        /// Spf is 99, the first value after the gap that follows CSync at 62.
        /// </summary>
        [Display(Name = "SPF")]
        [XmlEnum(Name = "Spf")]
        [Deprecated]
        Spf = 99,

        [Display(Name = "UINFO")]
        [XmlEnum(Name = "UInfo")]
        UInfo = 100,

        [Display(Name = "UID")]
        [XmlEnum(Name = "UId")]
        UId = 101,

        [Display(Name = "GID")]
        [XmlEnum(Name = "Gid")]
        Gid = 102,

        [Display(Name = "UNSPEC")]
        [XmlEnum(Name = "Unspec")]
        Unspec = 103,

        [Display(Name = "NID")]
        [XmlEnum(Name = "NId")]
        NId = 104,

        [Display(Name = "L32")]
        [XmlEnum(Name = "L32")]
        L32 = 105,

        [Display(Name = "L64")]
        [XmlEnum(Name = "L64")]
        L64 = 106,
        [Display(Name = "LP")]
        [XmlEnum(Name = "LP")]
        LP = 107,

        /// <summary>
        /// 48-bit Extended Unique Identifier
        /// </summary>
        [Display(Name = "EUI48")]
        [XmlEnum(Name = "Eui48")]
        Eui48 = 108,

        /// <summary>
        /// 64-bit Extended Unique Identifier
        /// </summary>
        [Display(Name = "EUI64")]
        [XmlEnum(Name = "Eui64")]
        Eui64 = 109,

        /// <summary>
        /// Codes 249 through 255, TKey through Any, are meta or query types that appear in DNS
        /// messages rather than in zone data.
        /// </summary>
        [Display(Name = "TKEY")]
        [XmlEnum(Name = "TKey")]
        TKey = 249,

        [Display(Name = "TSIG")]
        [XmlEnum(Name = "TSig")]
        TSig = 250,

        [Display(Name = "IXFR")]
        [XmlEnum(Name = "Ixfr")]
        Ixfr = 251,

        [Display(Name = "AXFR")]
        [XmlEnum(Name = "Axfr")]
        Axfr = 252,

        [Display(Name = "MAILB")]
        [XmlEnum(Name = "MailB")]
        MailB = 253,

        [Display(Name = "MAILA")]
        [XmlEnum(Name = "MailA")]
        [Deprecated]
        MailA = 254,

        /// <summary>
        /// Any is 255, the same wildcard number as DnsRecordClass.Any, but each lives in its own
        /// field and enum type.
        /// </summary>
        [Display(Name = "ANY")]
        [XmlEnum(Name = "Any")]
        Any = 255,

        /// <summary>
        /// Uri (256) and CAA (257) exceed 255, so the type cannot be narrowed to a byte.
        /// </summary>
        [Display(Name = "URI")]
        [XmlEnum(Name = "Uri")]
        Uri = 256,

        /// <summary>
        /// CAA keeps an all-uppercase XmlEnum name, unlike most members, so its serialized text is
        /// CAA.
        /// </summary>
        [Display(Name = "CAA")]
        [XmlEnum(Name = "CAA")]
        CAA = 257,

        /// <summary>
        /// DNSSEC Trust Authorities
        /// </summary>
        [Display(Name = "TA")]
        [XmlEnum(Name = "Ta")]
        Ta = 0x8000,
        /// <summary>
        /// DNSSEC Lookaside Validation
        /// </summary>
        [Display(Name = "DLV")]
        [XmlEnum(Name = "Dlv")]
        Dlv = 0x8001,
    }
}
