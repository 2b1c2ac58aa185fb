/*
 * Tests NG's object-copy helpers: property copying by name with an exclude list and an include
 * list, and a copy made through JSON.
 */
using Xunit;

namespace NG.Tests
{
    public class ObjectTests
    {
        public class From
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public int Count { get; set; }
            public List<int> Items { get; set; } = new List<int>();
        }

        public class To
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public long Count { get; set; }
        }

        [Fact]
        public void CopyToExcludeSkipsExcludedNamesAndOtherTypes()
        {
            var to = new From { Id = 1, Name = "a", Count = 5 }.CopyToExclude(new To(), "Name");
            // Count is skipped because int and long differ, so it stays 0L; Name is excluded and
            // stays null.
            Assert.Equal((1, null, 0L), (to.Id, to.Name, to.Count));
            // A null source must throw exactly Exception, not a subtype, for this assertion to
            // pass.
            Assert.Throws<Exception>(() => ((From)null).CopyToExclude(new To()));
        }

        [Fact]
        public void CopyToContainsCopiesOnlyListedNames()
        {
            var to = new From { Id = 1, Name = "a" }.CopyToContains(new To(), "Name", "Missing");
            // Id is not listed so it stays 0, and the unknown name Missing is passed without an
            // error.
            Assert.Equal((0, "a"), (to.Id, to.Name));
        }

        [Fact]
        public void CopyWithJsonIsADeepCopy()
        {
            var from = new From { Id = 1, Items = { 1, 2 } };
            var copy = from.CopyWithJson();
            copy.Items.Add(3);
            Assert.Equal(1, copy.Id);
            Assert.Equal(new[] { 1, 2 }, from.Items);
        }
    }
}
