using System.Text;
using Xunit;

namespace Common.Tests
{
    // The page analysis reads inline images and other data URLs through ParseDataUrl.
    public class NetHelperTests
    {
        [Fact]
        public void DecodesBase64DataUrl()
        {
            Assert.True(NetHelper.ParseDataUrl("data:text/plain;base64,SGk=", out var mediaType, out Encoding encoding, out var content));

            Assert.Equal("text/plain", mediaType);
            Assert.Equal(new byte[] { (byte)'H', (byte)'i' }, content);
        }
    }
}
