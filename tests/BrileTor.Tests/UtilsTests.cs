/*
 * Checks that the recursive file listing includes nested files but drops a dot-named file in a
 * subfolder, and that byte sizes print with 1024-based units.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace BrileTor.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void GetFilesSkipsHiddenFilesInSubfolders()
        {
            // A random temp folder name keeps test runs from colliding.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            var sub = dir.CreateSubdirectory("sub");
            File.WriteAllText(Path.Combine(dir.FullName, "a.txt"), "a");
            File.WriteAllText(Path.Combine(sub.FullName, "b.txt"), "b");
            File.WriteAllText(Path.Combine(sub.FullName, ".hidden"), "h");
            // Names are sorted so the assertion does not depend on listing order.
            Assert.Equal(new[] { "a.txt", "b.txt" }, SAUtils.GetFiles(dir.FullName).Select(f => f.Name).OrderBy(n => n));
        }

        [Theory]
        [InlineData(1023, "1023 B")]
        [InlineData(1536, "1.5 KB")]
        [InlineData(10L * 1024 * 1024 * 1024, "10 GB")]
        public void SizeToStringUsesBinaryUnits(long size, string expected)
        {
            Assert.Equal(expected, SAFileInfo.SizeToString(size));
        }
    }
}
