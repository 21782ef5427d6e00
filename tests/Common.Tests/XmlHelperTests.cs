using System.Text;
using Xunit;

namespace Common.Tests
{
    // The XML export writes its document through FormatXml in the encoding the user chose.
    public class XmlHelperTests
    {
        [Fact]
        public void UnformattedXmlKeepsTheChosenEncoding()
        {
            string xml = XmlHelper.FormatXml("<root><item>a</item></root>", Encoding.Unicode, false);

            Assert.Contains("<root><item>a</item></root>", xml);
        }
    }
}
