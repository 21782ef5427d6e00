/*
 * Holds a DNS list together with an identifying Guid as an XML document rooted at "dns-list", with
 * file handling and change notification coming from AppXmlFile. Each setter raises
 * OnPropertyChanged only when the new value differs from the stored one.
 */
using Prirodor.API.Export;
using Prirodor.Base.Model;
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Common.Res;

namespace Prirodor.Libraries.Settings
{
    /// <summary>
    /// List of busy DNSs.
    /// </summary>
    [XmlRoot("dns-list")]
    public class DnsListDefinition : AppXmlFile
    {
        #region Private fields

        private Guid _id;

        private DnsList _list;

        #endregion

        #region Properties

        [XmlElement("id")]
        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Guid values are compared by value, so assigning the same id again raises no
                // notification.
                if (value != _id)
                {
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        /// <summary>
        /// List of busy DNSs.
        /// </summary>
        [XmlElement("list")]
        public DnsList List
        {
            get
            {
                return _list;
            }
            set
            {
                // object.Equals treats two nulls as equal and otherwise defers to DnsList's own
                // Equals, so only a change under that comparison reaches listeners.
                if (object.Equals(value, _list))
                {
                    return;
                }

                _list = value;
                OnPropertyChanged(nameof(List));
            }
        }

        #endregion

        #region Constuctor

        public DnsListDefinition()
        {
        }

        #endregion

    }// DnsListDefinition

}// namespace
