/*
 * Keeps a running occurrence total and a list of distinct URLs for one found item. Each Add call
 * checks its input, raises Count by the given amount, and appends the URL only if it is new. A
 * PropertyChanged event for Count is raised on every Add, and one for Urls only when a URL is
 * appended.
 */
namespace Prirodor.Libraries.Analysis
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using Common;
    using Common.Res;
    using Prirodor.API.Export;

    public abstract class SiteItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Distinct URLs in the order they were first added, so Count can exceed the number of
        /// entries.
        /// </summary>
        private readonly List<string> _urls;
        private int _count;

        /// <summary>
        ///   Occurrences wat <see cref = "Urls" />.
        /// </summary>
        [Display(Name = "SiteItem_Count", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlAttribute("count")]
        public int Count
        {
            get { return _count; }
            set
            {
                _count = value;
                OnPropertyChanged("Count");
            }
        }

        /// <summary>
        ///   Relevant URL's for this link, mailaddress, etc...
        /// </summary>
        [ExportProperty]
        [XmlArray("urls")]
        [XmlArrayItem("i")]
        [Display(Name = "SiteItem_Urls", ResourceType = typeof(CommonResources))]
        public string[] Urls
        {
            // ToArray returns a new array on each call, so callers cannot change the list through
            // it.
            get { return _urls.ToArray(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local means the null check and the call use the same
            // delegate.
            var handler = PropertyChanged;
            if (handler != null) { handler(this, new PropertyChangedEventArgs(propertyName)); }
        }

        public void Add(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) { throw new ArgumentNullOrWhiteSpaceException("url"); }

            Add(url, 1);
        }

        public void Add(string url, int count)
        {
            if (string.IsNullOrWhiteSpace(url)) { throw new ArgumentNullOrWhiteSpaceException("url"); }

            // Zero or negative counts are rejected, so Add never lowers Count.
            if (count <= 0) { throw new System.ArgumentOutOfRangeException("count"); }

            // Example: Add("a", 2) then Add("a", 3) gives Count 5 and one entry in Urls.
            Count += count;

            if (!_urls.Contains(url))
            {
                _urls.Add(url);
                OnPropertyChanged("Urls");
            }
        }

        protected SiteItem()
        {
            _urls = new List<string>();
        }
    }
}
