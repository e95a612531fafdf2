/*
 * Pins edge cases of the shared helpers: XmlHelper gives null for a missing or malformed file and
 * round-trips a History through a new subfolder with zbr kept as an attribute. The string
 * extensions fold null and blanks to empty or false, and parse ints with surrounding spaces.
 * SummaryItem trims its Value, and Node.Text falls back to Ref.
 */
using System;
using System.IO;
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using Xunit;

namespace QUANETIX.FT.Tests
{
    public class HelperTests
    {
        [Fact]
        public void XmlHelperReturnsNullForMissingOrBrokenFileAndRoundTrips()
        {
            var dir = AppFolder.NewDir();
            Assert.Null(XmlHelper.DeserializeByPath<History>(Path.Combine(dir, "none.xml")));
            File.WriteAllText(Path.Combine(dir, "broken.xml"), "<History><Nodes>");
            Assert.Null(XmlHelper.DeserializeByPath<History>(Path.Combine(dir, "broken.xml")));

            var history = new History();
            history.Nodes.Add(new HistoryNode { ProjectName = "项目", zbr = "招标人", Extract = "x" });
            // The sub folder does not exist yet; the read that follows shows that SerializerFile
            // creates it.
            XmlHelper.SerializerFile(history, Path.Combine(dir, "sub", "h.xml"));
            var read = XmlHelper.DeserializeByPath<History>(Path.Combine(dir, "sub", "h.xml"));
            Assert.Equal("招标人", read.Nodes[0].zbr);
            Assert.Equal("x", read.Nodes[0].Extract);
            Assert.Contains("zbr=\"招标人\"", File.ReadAllText(Path.Combine(dir, "sub", "h.xml")));
        }

        [Fact]
        public void ExtensionsEdgeCases()
        {
            Assert.Equal("", ((object)null).ToStr());
            // A non-numeric string gives 0 rather than throwing, while " 12 " parses once its
            // spaces are ignored.
            Assert.Equal(0, "abc".ToInt());
            Assert.Equal(12, " 12 ".ToInt());
            Assert.True("  ".IsNull());
            Assert.True(((string)null).IsNull());
            Assert.True("a".IsNotNull());
            // Tabs, carriage returns and newlines are removed along with spaces, not only trimmed
            // at the ends.
            Assert.Equal("ABC", " A\tB\r\nC ".DeleteWhiteSpace());
            Assert.Equal("", ((string)null).DeleteWhiteSpace());
        }

        [Fact]
        public void SummaryItemValueIsTrimmedAndNodeTextFallsBackToRef()
        {
            Assert.Equal("12", new SummaryItem { Value = " 12 " }.Value);
            Assert.Equal("引用", new Node { Ref = "引用" }.Text);
        }
    }
}
