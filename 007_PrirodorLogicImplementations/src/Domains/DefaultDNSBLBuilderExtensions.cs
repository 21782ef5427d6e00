/*
 * Fluent helpers for building DnsList definitions in code. Each setter assigns fields on the given
 * list and returns that same list, so calls can be chained. The collection Add instead creates a
 * child return-code entry and returns that entry.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;

using Prirodor.Base;
using Prirodor.API.Domains;
using Prirodor.Libraries;
using Prirodor.Libraries.Settings;

#endregion

namespace Prirodor.Logic.Implementations.Domains
{
    /// <summary>
    /// Extensions for DnsList.
    /// </summary>
    internal static class DefaultDNSBLBuilderExtensions
    {
        #region Public Methods

        public static DnsList SetOperator(this DnsList item, string @operator, string operatorUrl)
        {
            item.Operator = @operator;
            item.Website = operatorUrl;

            return item;
        }

        public static DnsList SetNoTxt(this DnsList item)
        {
            item.AllowsTxtRecord = false;

            return item;
        }

        public static DnsList SetType(this DnsList item, DnsListType type)
        {
            item.ListType = type;

            return item;
        }

        public static DnsList AddReturnCodes(this DnsList item, Action<ObservableCollection<DnsList>> fillReturnCodes)
        {
            // The callback fills the list's own ReturnCodes collection. The loop after it then
            // sets Parent on every entry in that collection, including any entry that was already
            // there before this call.
            fillReturnCodes(item.ReturnCodes);

            foreach (var rc in item.ReturnCodes)
                rc.Parent = item;

            return item;
        }

        public static DnsList Add(this ObservableCollection<DnsList> collection, string server, string returnCode, string name)
        {
            // Only Hostname, ReturnCode and Name are set on a return-code entry; its Parent stays
            // unset until AddReturnCodes links it.
            var entry = new DnsList()
            {
                Hostname = server,
                ReturnCode = returnCode,
                Name = name
            };

            collection.Add(entry);

            // This returns the new entry rather than the collection, so a chained call acts on
            // that return code and not on the collection.
            return entry;
        }

        #endregion
    }
}
