using System;
using System.IO;
using System.Text;
using Xunit;

namespace Common.Tests
{
    // The shared hash algorithms that checksums of pages, plug-in files and resources use.
    public class HashAlgorithmsTests
    {
        static string Hex(byte[] bytes) => BitConverter.ToString(bytes).Replace("-", string.Empty);

        [Fact]
        public void ComputeTheStandardDigests()
        {
            var abc = Encoding.ASCII.GetBytes("abc");
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", Hex(HashAlgorithms.SHA1.ComputeHash(abc)));
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", Hex(HashAlgorithms.SHA256.ComputeHash(abc)));
            Assert.Equal("8EB208F7E05D987A9B044A8E98C6B087F15A0BFC", Hex(HashAlgorithms.RIPEMD160.ComputeHash(abc)));
        }

        [Fact]
        public void ChecksumRejectsMissingInput()
        {
            Assert.Throws<ArgumentNullException>(() => SecurityHelper.CreateChecksum((byte[])null, HashAlgorithms.SHA256));
            Assert.Throws<ArgumentNullOrEmptyException>(() => SecurityHelper.CreateChecksum(string.Empty, HashAlgorithms.SHA256));
            // The file is looked for before the algorithm is checked.
            Assert.Throws<FileNotFoundException>(() => SecurityHelper.CreateFileChecksum(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), null));
        }
    }
}
