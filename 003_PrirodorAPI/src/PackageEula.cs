using System.IO;
using System.Text;

namespace Prirodor.API
{
    /// <summary>
    /// Represents the EULA agreement format and data.
    /// </summary>
    public class PackageEula
    {
        private readonly EulaFormat _format;
        /// <summary>
        /// One stream is shared by every reader; its position moves as it is read, so a second read
        /// must seek back to zero first.
        /// </summary>
        private readonly Stream _stream;

        /// <summary>
        /// Gets the EULA agreement format.
        /// </summary>
        public EulaFormat Format => _format;

        /// <summary>
        /// Gets the EULA agreement as a stream.
        /// </summary>
        public Stream Stream => _stream;

        /// <summary>
        /// Initializes a new instance of the <c>PackageEula</c> class with the specified format and data.
        /// </summary>
        /// <param name="format">The EULA agreement format.</param>
        /// <param name="stream">The EULA agreement in stream form.</param>
        public PackageEula(EulaFormat format, Stream stream)
        {

            // Neither argument is checked, so a null stream is accepted and only fails when a
            // reader uses it.
            _format = format;
            _stream = stream;
        }

        /// <summary>
        /// Initializes a new instance of the <c>PackageEula</c> class from the specified plain text EULA string.
        /// </summary>
        /// <param name="eula">The EULA string in plain text form.</param>
        /// <returns>A new instance of the <c>PackageEula</c> class.</returns>
        public static PackageEula CreateFromText(string eula)
        {
            // Text is stored as UTF-16 little-endian with no byte order mark, so readers must
            // decode it with Encoding.Unicode. A null string throws here.
            return new PackageEula(EulaFormat.Text, new MemoryStream(Encoding.Unicode.GetBytes(eula)));
        }

        /// <summary>
        /// Initializes a new instance of the <c>PackageEula</c> class from the specified Windows RTF array of bytes.
        /// </summary>
        /// <param name="eula">The EULA array of bytes in Windows RTF form.</param>
        /// <returns>A new instance of the <c>PackageEula</c> class.</returns>
        public static PackageEula CreateFromRtf(byte[] eula)
        {
            // The stream wraps the caller's array without copying it, so later changes to that
            // array show up in the EULA.
            return new PackageEula(EulaFormat.Rtf, new MemoryStream(eula));
        }
    }
}
