using System.Globalization;
using System.Xml.Serialization;

namespace Prirodor.API
{
	/// <summary>
	/// Declares enum value number as integer.
	/// </summary>
	/// <seealso cref="System.Xml.Serialization.XmlEnumAttribute"/>
	public class XmlEnumValueAttribute : XmlEnumAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlEnumValueAttribute"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		public XmlEnumValueAttribute(int value)
			: base(value.ToString(CultureInfo.InvariantCulture))
		{
		}
	}
}
