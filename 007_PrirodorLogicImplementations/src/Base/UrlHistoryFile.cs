/*
 * Keeps the in-memory URL list for one history group, most recent first. Every change replaces the
 * array with a new one rather than editing it in place.
 */
using System.Linq;
using Prirodor.Base.Controls;

namespace Prirodor.Logic.Implementations.Base
{
    public sealed class UrlHistoryFile
    {
        private readonly UrlHistoryGroup _group;
        private string[] _urls;

        public UrlHistoryGroup Group => _group;

        public string[] Urls
        {
            get { return _urls; }
            set {
                _urls = value;
            }
        }

        public UrlHistoryFile(UrlHistoryGroup group)
        {
            _group = group;
            Urls = new string[0];
        }

        public void AddOrUpdate(string url)
        {
            // Moves or inserts the URL at the front. For example, ["a","b","c"] with "b" becomes
            // ["b","a","c"]. Except also drops repeated entries, so the result holds distinct
            // values.
            Urls = new[] { url }.Concat(Urls.Except(new[] { url })).ToArray();
        }

        public void Remove(string url)
        {
            // Removes every occurrence, and the remaining entries also come out without
            // duplicates.
            Urls = Urls.Except(new[] { url }).ToArray();
        }

        public void Clear()
        {
            Urls = new string[0];
        }
    }
}
