/*
 * Tests NG's string helpers: empty fallbacks, XML parsing from text and files, hex dumps, joining
 * and splitting, and extracting text between two markers.
 */
using Xunit;

namespace NG.Tests
{
    public class StringTests
    {
        [Fact]
        public void EmptyOrReplacesNullAndEmpty()
        {
            Assert.Equal(new[] { "x", "x", "a" }, new[] { null, "", "a" }.Select(s => s.EmptyOr("x")));
        }

        [Fact]
        public void ToXmlParsesTextAndEmptyGivesEmptyDocument()
        {
            Assert.Equal("2", "<a><b>1</b><b>2</b></a>".ToXml().SelectNodes("a/b")[1].InnerText);
            Assert.Null("".ToXml().DocumentElement);
        }

        [Fact]
        public void ReadXmlLoadsFileAndMissingFileGivesEmptyDocument()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "<a><b>1</b><b>2</b></a>");
            Assert.Equal(2, path.ReadXml().SelectNodes("a/b").Count);
            File.Delete(path);
            Assert.Null(path.ReadXml().DocumentElement);
        }

        [Fact]
        public void HexDumpRoundTrips()
        {
            var bytes = new byte[] { 0x0A, 0xFF, 0x10 };
            Assert.Equal("0A FF 10", bytes.ToHexString());
            // Parsing ignores case, extra spaces and line breaks: "0a FF", a newline and " 10"
            // give back 0x0A, 0xFF, 0x10.
            Assert.Equal(bytes, ("0a FF " + Environment.NewLine + " 10").StringToHex());
        }

        [Fact]
        public void JionAndSplitLong()
        {
            var values = new[] { "1", "2" };
            Assert.Equal(("1;2", ",1,2,", "1" + Environment.NewLine + "2"), (values.Jion(";"), values.JionClose(), values.JionLine()));
            // Pieces that are empty or not numbers, such as x, are dropped, leaving 1 and 3.
            Assert.Equal(new long[] { 1, 3 }, ",1,x,3,".SplitLong());
        }

        [Fact]
        public void GetFindWithAndWithoutKernel()
        {
            // The ] before any [ is passed over, so "]a[b]c" yields b, or [b] with the markers
            // kept when the last argument is false.
            Assert.Equal(("b", "[b]"), ("]a[b]c".GetFind("[", "]"), "]a[b]c".GetFind("[", "]", false)));
            // Without a closing marker the result is an empty string.
            Assert.Equal("", "a[b".GetFind("[", "]"));
        }
    }
}
