/*
 * Turns a collection into XML bytes. It writes tags into one StringBuilder, passes the finished
 * text through XmlHelper.FormatXml, and encodes it with the configured Encoding. Generate writes
 * the declaration and the root element, wraps each data item in an ItemName element, and hands the
 * item to AppendNode together with ExportInfo.Properties. AppendNode recurses: plain properties
 * become elements named by their identifier, while root and collection properties descend into
 * their Children. An enumerable value becomes a wrapper element holding one ItemName element per
 * entry. The builder is a field shared by Generate and every level of that recursion.
 */
using Prirodor.API;
using Prirodor.API.Export;
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Prirodor.Base.Export
{
    internal sealed class CollectionXmlExport : ACollectionExport<CollectionXmlExportSettings>
    {
        private readonly StringBuilder _builder;

        public CollectionXmlExport(ExportInfo exportInfo, IEnumerable data) 
            : base(ExportFormat.Xml, exportInfo, data)
        {
            _builder = new StringBuilder();
        }

        public override byte[] Generate()
        {
            // Both the declaration and the final GetBytes use Settings.Encoding, so the encoding
            // named in the header matches the bytes returned.
            _builder.AppendFormat("<?xml version=\"1.0\" encoding=\"{0}\"?>", Settings.Encoding.WebName);
            _builder.AppendFormat("<{0}>", Settings.RootName);

            foreach (var current in Data)
            {
                _builder.AppendFormat("<{0}>", Settings.ItemName);
                AppendNode(current, ExportInfo.Properties);
                _builder.AppendFormat("</{0}>", Settings.ItemName);
            }
            _builder.AppendFormat("</{0}>", Settings.RootName);

            var output = XmlHelper.FormatXml(_builder.ToString(), Settings.Encoding, Settings.FormatOutput);

            return Settings.Encoding.GetBytes(output);
        }

        /// <summary>
        /// A null value writes nothing. So a null item, a null root property or a null collection
        /// property leaves no element at all, not even an empty wrapper.
        /// </summary>
        private void AppendNode(object value, ExportProperty[] properties, ExportProperty property = null)
        {
            if (value == null) return;

            // Root properties fall into basic. Since basic is written before collection,
            // collection elements always follow the plain ones, whatever their order in the array.
            var basic = properties.Where(x => !x.IsCollection).ToArray();
            var collection = properties.Where(x => x.IsCollection).ToArray();

            var type = value.GetType();

            if (!ReflectionHelper.IsNonStringEnumerable(type))
            {
                if (properties.Length > 0)
                {
                    foreach (var current in basic)
                    {
                        var content = GetValue(current, value);

                        if (current.IsRoot)
                        {
                            AppendNode(content, current.Children, current);
                        }
                        else
                        {
                            // A plain property always gets an element, even when its value is
                            // null. In that case ConvertValue receives null and decides the text.
                            _builder.AppendFormat("<{0}>{1}</{0}>", XmlEncode(current.Identifier), XmlStringEncode(current.ConvertValue(content)));
                        }
                    }
                    foreach (var current in collection)
                    {
                        var content = GetValue(current, value);
                        AppendNode(content, current.Children, current);
                    }
                }
                else if (type.IsValueType || type == typeof(string))
                {
                    _builder.Append(XmlStringEncode(value));
                }
            }
            else
            {
                // An enumerable reached without a property, such as a data item that is itself a
                // list, uses ItemName. For a top-level list holding "a", that gives
                // <Item><Item><Item>a</Item></Item></Item>.
                var name = property != null ? XmlEncode(property.Identifier) : Settings.ItemName;
                
                _builder.AppendFormat("<{0}>", name);
                foreach (var current in (IEnumerable) value)
                {
                    _builder.AppendFormat("<{0}>", Settings.ItemName);
                    // Entries recurse with the same properties but no property. An entry that is
                    // itself enumerable is therefore wrapped in ItemName again.
                    AppendNode(current, properties);
                    _builder.AppendFormat("</{0}>", Settings.ItemName);
                }
                _builder.AppendFormat("</{0}>", name);
            }
        }

        /// <summary>
        /// Spaces are stripped so that an identifier such as "Order Date" yields the element name
        /// OrderDate.
        /// </summary>
        private static string XmlEncode(string value)
        {
            return TextHelper.StringEncode(value).Replace(" ", string.Empty);
        }

        private static string XmlStringEncode(object value)
        {
            return TextHelper.StringEncode(ExportBase.ToStringValue(value));
        }
    }
}
