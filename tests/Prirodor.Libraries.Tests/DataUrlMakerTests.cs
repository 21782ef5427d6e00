using System.Text;
using Prirodor.Libraries.Web;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    public class DataUrlMakerTests
    {
        [Fact]
        public void MakesADataUrlFromBytesAndAMimeType()
        {
            var maker = new DataUrlMaker { MediaType = "image/png", Source = new byte[] { 1, 2, 3 } };

            Assert.Equal("data:image/png;base64,AQID", maker.Result);

            maker.MediaType = "text/plain";
            maker.Base64 = false;
            maker.Source = Encoding.ASCII.GetBytes("a b");
            Assert.Equal("data:text/plain,a%20b", maker.Result);
        }
    }
}
