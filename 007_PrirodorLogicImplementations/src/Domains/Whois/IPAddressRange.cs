/*
 * Holds an inclusive range of IP addresses as a begin and an end address, built from text in CIDR,
 * trailing-asterisk or explicit start-end form. The string constructor turns each form into the
 * two bounds, using Bits to mask address bytes for CIDR. Contains compares an address's bytes
 * against both bounds. The bounds are serialized as strings under the names Begin and End.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Prirodor.Logic.Implementations.Domains.Whois
{
    public class IPAddressRange : ISerializable
    {
        private readonly IPAddress _begin;
        private readonly IPAddress _end;

        public IPAddress Begin => _begin;

        public IPAddress End => _end;

        public IPAddressRange()
        {
            _begin = new IPAddress(0);
            _end = new IPAddress(0);
        }

        protected IPAddressRange(SerializationInfo info, StreamingContext context)
        {
            var names = new List<string>();
            foreach (SerializationEntry entry in info)
            {
                names.Add(entry.Name);
            }

            IPAddress GetIPAddress(string name) =>
                names.Contains(name) ?
                    IPAddress.Parse(info.GetValue(name, typeof(string)).ToString()) :
                    new IPAddress(0);

            _begin = GetIPAddress("Begin");
            _end = GetIPAddress("End");
        }

        public IPAddressRange(string ipRangeString)
        {
            // Semicolons anywhere in the text are removed before any pattern is tried.
            ipRangeString = ipRangeString.Replace(";", "");

            //CIDR 
            var ipRangeStringMatch = Regex.Match(ipRangeString, @"^(?<ip>[0-9a-fA-F\.:]+)/(?<cidr>\d+)");
            if (ipRangeStringMatch.Success)
            {
                var ipCidr = IPAddress.Parse(ipRangeStringMatch.Groups["ip"].Value).GetAddressBytes();
                var bitMask = Bits.GetBitMask(ipCidr.Length,
                    int.Parse(ipRangeStringMatch.Groups["cidr"].Value));
                var ipMin = Bits.And(ipCidr, bitMask);
                _begin = new IPAddress(ipMin);
                _end = new IPAddress(Bits.Or(ipMin, Bits.Not(bitMask)));
            }
            //Asterix
            else if (Regex.Match(ipRangeString, @"^(\d{1,3}\.\d{1,3}\.\d{1,3}\.)\*$").Success)
            {
                _begin = IPAddress.Parse(ipRangeString.Replace("*", "0"));
                _end = IPAddress.Parse(ipRangeString.Replace("*", "255"));
            }
            //Range
            else
            {
                // The pattern is not anchored, so other text may surround the pair, and an IPv6
                // bound must be written as all eight groups of lowercase hex.
                var rangeMatch = Regex.Match(ipRangeString, @"(?<start>(?:[0-9a-f]{1,4}:){7}[0-9a-f]{1,4}|(?:\d{1,3}\.){3}\d{1,3})-(?<end>(?:[0-9a-f]{1,4}:){7}[0-9a-f]{1,4}|(?:\d{1,3}\.){3}\d{1,3})");
                if (!rangeMatch.Success)
                    throw new FormatException("Unknown IP range string.");
                _begin = IPAddress.Parse(rangeMatch.Groups["start"].Value);
                _end = IPAddress.Parse(rangeMatch.Groups["end"].Value);
            }
        }

        public bool Contains(IPAddress ipaddress)
        {
            // An address of another family, such as IPv4 against an IPv6 range, is never inside.
            if (ipaddress.AddressFamily != Begin.AddressFamily)
                return false;

            var ipAddressBytes = ipaddress.GetAddressBytes();
            // Bytes are compared from the most significant, so this is true when Begin <= address
            // <= End, with both bounds included.
            return Bits.GE(Begin.GetAddressBytes(), ipAddressBytes) &&
                   Bits.LE(End.GetAddressBytes(), ipAddressBytes);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Begin", Begin?.ToString() ?? string.Empty);
            info.AddValue("End", End?.ToString() ?? string.Empty);
        }
    }
}
