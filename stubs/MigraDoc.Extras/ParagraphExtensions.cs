// Stand-in for MigraDoc's Paragraph.AddImage(string), which MigraDocCore lacks: the image is added
// through MigraDocCore with a FileImageSource and keeps its file name, so the DDL that DdlWriter
// writes names the file, as MigraDoc's did.
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Shapes;

namespace MigraDocCore.DocumentObjectModel
{
    public static class ParagraphExtensions
    {
        /// <summary>
        /// Adds the image file to the paragraph. The file is read only when the image is rendered.
        /// </summary>
        public static Image AddImage(this Paragraph paragraph, string fileName)
        {
            FileImageSource.Register();
            var image = paragraph.AddImage(ImageSource.FromFile(fileName));
            image.SetValue("Name", fileName);
            return image;
        }
    }
}
