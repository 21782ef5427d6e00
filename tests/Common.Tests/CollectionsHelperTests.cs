using System.Collections.Generic;
using Xunit;

namespace Common.Tests
{
    // The collection export dialog takes its rows' type from GetItemType when none is given.
    public class CollectionsHelperTests
    {
        [Fact]
        public void ItemTypeOfADictionaryIsItsPairType()
        {
            var items = new Dictionary<string, int> { { "a", 1 } };

            Assert.Equal(typeof(KeyValuePair<string, int>), items.GetItemType());
            Assert.Equal(typeof(string), new List<string>().GetItemType());
        }
    }
}
