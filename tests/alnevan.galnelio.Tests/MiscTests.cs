using alnevan.galnelio.compression;
using Xunit;

namespace alnevan.galnelio.Tests
{
    public class MiscTests
    {
        [Fact]
        public void CompressionRoundTripRestoresTheText()
        {
            var text = "Ünïcode text, repeated text, repeated text";
            var packed = CompressionHelper.Compress(text, CompressionType.GZip);
            Assert.Equal(new byte[] { 0x1f, 0x8b }, new[] { packed[0], packed[1] });
            Assert.Equal(text, CompressionHelper.Uncompress(packed, CompressionType.GZip));
        }
    }
}
