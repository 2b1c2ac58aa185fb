/*
 * Tests NG's struct-to-bytes helpers: a packed struct round trip read back from an offset, and the
 * default value plus a log entry for too short an array.
 */
using System.Runtime.InteropServices;
using Xunit;

namespace NG.Tests
{
    public class StructTests
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Point
        {
            public int X;
            public short Y;
        }

        [Fact]
        public void Object2ArrayThenArray2ObjectRoundTrips()
        {
            var point = new Point { X = 1, Y = 2 };
            var bytes = new byte[] { 9 }.Concat(point.Object2Array()).ToArray();
            // Pack = 1 leaves no padding, so 4 bytes of X and 2 of Y plus the leading 9 make 7.
            Assert.Equal(7, bytes.Length);
            Assert.Equal(point, bytes.Array2Object<Point>(1));
        }

        [Fact]
        public void Array2ObjectOnShortArrayGivesDefaultAndLogs()
        {
            Assert.Equal(default, new byte[] { 1, 2 }.Array2Object<Point>());
            var log = Path.Combine(AppContext.BaseDirectory, "Logs", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            Assert.Contains("Array2Object", File.ReadAllText(log));
        }
    }
}
