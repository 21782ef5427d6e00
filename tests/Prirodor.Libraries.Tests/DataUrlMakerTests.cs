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

        [Fact]
        public void ParametersKeepTheirSemicolonWithoutAMediaType()
        {
            var maker = new DataUrlMaker { MediaType = "text/plain", ShowMediaType = false, Source = Encoding.ASCII.GetBytes("a b") };

            Assert.Equal("data:;base64,YSBi", maker.Result);

            maker.Base64 = false;
            maker.Encoding = Encoding.UTF8.CodePage;
            Assert.Equal("data:;charset=utf-8,a%20b", maker.Result);
        }
    }
}
