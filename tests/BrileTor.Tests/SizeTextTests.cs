using BrileTor;
using Xunit;

namespace BrileTor.Tests
{
    public class SizeTextTests
    {
        [Theory]
        [InlineData(0, "0 B")]
        [InlineData(1023, "1023 B")]
        [InlineData(1536, "1.5 KB")]
        [InlineData(10L * 1024 * 1024 * 1024, "10 GB")]
        public void SizeToStringUsesBinaryUnits(long size, string expected)
        {
            Assert.Equal(expected, SAFileInfo.SizeToString(size));
        }
    }
}
