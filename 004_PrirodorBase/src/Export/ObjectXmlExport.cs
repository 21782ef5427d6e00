/*
 * Builds an XML document for one object by walking the export property tree recursively and
 * appending elements to a StringBuilder, then reformats the text and encodes it to bytes. Generate
 * writes the declaration and the root element around a single Serialize call. Serialize writes
 * plain properties as elements, recurses into root properties and into collections, and wraps each
 * collection item in an element named by Settings.ItemName.
 */
using Prirodor.API.Export;
using Common;
using System;
using System.Linq;
using System.Text;

namespace Prirodor.Base.Export
{
   internal sealed class ObjectXmlExport : ObjectExport<ObjectXmlExportSettings>
   {
      #region Fields (1)

      /// <summary>
      /// Accumulates the whole document and is never cleared, so a second Generate call on the same
      /// instance appends a second document.
      /// </summary>
      private readonly StringBuilder _sb;

      #endregion

      #region Construction and destruction

      public ObjectXmlExport(ExportInfo exportInfo, object item)
         : base(ExportFormat.Xml, exportInfo, item)
      {
         _sb = new StringBuilder();
      }

      #endregion

      #region Methods (4)

      // Public Methods (1) 

      public override byte[] Generate()
      {
         _sb.AppendFormat(@"<?xml version=""1.0"" encoding=""{0}""?>", Settings.Encoding.WebName);
         _sb.AppendFormat(@"<{0}>", Settings.RootName);

         Serialize(Item, ExportInfo.Properties);

         _sb.AppendFormat(@"</{0}>", Settings.RootName);

         // The declaration names Settings.Encoding and the final bytes use that same encoding, so
         // the two agree.
         string xmlString = XmlHelper.FormatXml(_sb.ToString(), Settings.Encoding, Settings.FormatOutput);
         return Settings.Encoding.GetBytes(xmlString);
      }

      #region Private methods

      private void Serialize(object o, ExportProperty[] properties, ExportProperty p = null)
      {
         if (o == null)
            return;

         // Non-collection properties are written before all collection properties, whatever their
         // order in the list.
         ExportProperty[] pp = properties.Where(i => !i.IsCollection).ToArray();
         ExportProperty[] cp = properties.Where(i => i.IsCollection).ToArray();

         Type type = o.GetType();
         if (!ReflectionHelper.IsNonStringEnumerable(type))
         {
            // An object with no selected properties is written as its own encoded text only when
            // it is a value type or a string; any other object produces no output.
            if (properties.Length != 0)
            {
               foreach (ExportProperty property in pp)
               {
                  object value = GetValue(property, o);

                  if (property.IsRoot)
                     Serialize(value, property.Children, property);
                  else
                     _sb.AppendFormat(@"<{0}>{1}</{0}>", XmlEncode(property.Identifier), XmlEncode((object) property.ConvertValue(value)));
               }

               foreach (ExportProperty property in cp)
               {
                  object value = GetValue(property, o);
                  Serialize(value, property.Children, property);
               }
            }
            else if (type.IsValueType || type == typeof(string))
               _sb.Append(XmlEncode(o));
         }
         else
         {
            // The collection's wrapper element takes the Identifier of the property p that the
            // caller passed for this collection.
            string nodeName = p.Identifier;
            _sb.AppendFormat(@"<{0}>", nodeName);
            foreach (object item in (System.Collections.IEnumerable)o)
            {
               _sb.AppendFormat(@"<{0}>", Settings.ItemName);
               // Each item is serialized against the collection property's children without
               // passing p, so its fields appear directly inside the item element.
               Serialize(item, properties);
               _sb.AppendFormat(@"</{0}>", Settings.ItemName);
            }
            _sb.AppendFormat(@"</{0}>", nodeName);
         }
      }

      private static string XmlEncode(string s)
      {
         return s.StringEncode().Replace("&amp;#x", string.Empty);
      }

      private static string XmlEncode(object o)
      {
         // Values are first turned into text by ToStringValue and then encoded, which is how both
         // property values and bare scalars are written.
         return ToStringValue(o).StringEncode();
      }

      #endregion

      #endregion	
   }
}
