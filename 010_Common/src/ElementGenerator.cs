using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;

namespace Common
{
	/// <summary>
	/// HTML code generator
	/// </summary>
	internal sealed partial class ElementGenerator
	{
		/// <summary>
		/// Output accumulates here, and ToString returns whatever Generate has written so far.
		/// </summary>
		private readonly System.Text.StringBuilder builder;
		private readonly object source;
		private readonly Type[] excludeTypes;
		private readonly System.Text.Encoding encoding;
		private readonly List<object> processedObjects;

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>String whose value is the same as this instance.</returns>
		public override string ToString()
		{
			return this.builder.ToString();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ElementGenerator"/> class.
		/// </summary>
		/// <param name="source">The object for generating element.</param>
		/// <param name="excludeTypes">The system types should be excluded for generating element.</param>
		internal ElementGenerator(object source, params Type[] excludeTypes)
		{
			this.builder = new System.Text.StringBuilder();
			this.encoding = System.Text.Encoding.UTF8;
			this.processedObjects = new List<object>();
			// source must not be null. excludeTypes is an empty array when no types are passed.
			this.source = source ?? throw new ArgumentNullException("a");
			this.excludeTypes = excludeTypes;
		}

		/// <summary>
		/// Generates a html element for the object which is specified in constructor.
		/// </summary>
		public void Generate()
		{
			//append Provider class
			this.builder.AppendFormat("<provider name=\"{0}\">", this.encoding.WebName);

			//append a class
			string name = this.source.GetType().Name;
			// The item element is named after the runtime type of source, not its declared type.
			this.builder.AppendFormat("<item name=\"{0}\">", name);

			//append item content
			this.AppendItemContent(this.source, null);

			//close item and provider
			this.builder.AppendFormat("</item>", name);
			this.builder.Append("</provider>");
		}

		/// <summary>
		/// Slashes are removed after encoding, so an encoded name never contains "/".
		/// </summary>
		private static string EncodeName(string value) => TextHelper.StringEncode(value).Replace("/", string.Empty);

		private static string EncodeValue(object value) => TextHelper.StringEncode(ElementGenerator.ConvertToString(value));

		/// <summary>
		/// Invariant culture keeps output identical on every machine, so 1.5 never becomes "1,5".
		/// </summary>
		private static string ConvertToString(object value) => (value == null) ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);

		private static object GetPropertyValue(PropertyInfo property, object target) => property.GetValue(target, null);

		private static string ToInvariantString(object value) => (value == null) ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
