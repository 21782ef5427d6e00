using System.Linq;
using System.Reflection;
using Prirodor.Base.Options;
using Xunit;

namespace Prirodor.Base.Tests
{
    // Every option page and the proxy set-up read their keys from ApplicationOptions: its keys
    // must load, each under an id of its own, or options stored under one key answer for another.
    public class OptionsTests
    {
        [Fact]
        public void ApplicationOptionKeysLoadWithDistinctIds()
        {
            var ids = typeof(ApplicationOptions).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(OptionKey))
                .Select(f => ((OptionKey)f.GetValue(null)).KeyId)
                .ToArray();

            Assert.Contains(ApplicationOptions.WebProxyHostSettingKey.KeyId, ids);
            Assert.Equal(ids.Length, ids.Distinct().Count());
        }
    }
}
