using System.IO;
using System.Xml.Serialization;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.LinksChecking;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    // The summary keeps one image record per address: a page's image finds the record it was
    // filed under, by its absolute address or, when none was resolved, by its own.
    public class SummaryTests
    {
        [Fact]
        public void ImageWithoutAbsoluteUrlFindsItsRecord()
        {
            var image = new PageImage { Url = "http://cdn.example.com/logo.png", Link = new Link() };
            var record = new SiteImage(image.Link.AbsoluteUrl ?? image.Url, null);

            Assert.True(record.Matches(image));
            Assert.False(record.Matches(new PageImage { Url = "http://cdn.example.com/other.png", Link = new Link() }));
        }

        [Fact]
        public void DoctypeRecordIsSavedAndLoadedBack()
        {
            var serializer = new XmlSerializer(typeof(SiteDoctype));
            var writer = new StringWriter();
            serializer.Serialize(writer, new SiteDoctype(new DoctypeDeclaration("<!DOCTYPE html>")));

            var loaded = (SiteDoctype)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal("<!DOCTYPE html>", loaded.Doctype.Declaration);
        }
    }
}
