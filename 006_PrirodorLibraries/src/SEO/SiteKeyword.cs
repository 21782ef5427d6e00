using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Common.Res;

namespace Prirodor.Libraries.SEO
{
    /// <summary>
    /// A keyword over the whole site: the pages that use it, with its count and density on each,
    /// summed up by <see cref="RefreshSummary"/>.
    /// </summary>
    public class SiteKeyword : ISiteKeyword, IKeywordResult, IExportable, INotifyPropertyChanged
    {
        private readonly List<UrlKeywordDensity> urls = new List<UrlKeywordDensity>();
        private readonly List<string> variations = new List<string>();

        /// <summary>
        /// The keyword as the pages give it; the summary finds its record by this key.
        /// </summary>
        [XmlIgnore]
        public string Key => Keyword;

        [ExportProperty(Identifier = "keyword")]
        [Display(Name = nameof(CommonResources.SiteKeyword_Keyword), ResourceType = typeof(CommonResources))]
        [XmlElement("keyword")]
        public string Keyword { get; set; }

        [ExportProperty]
        [Display(Name = nameof(CommonResources.SiteKeyword_IsTargetKeyword), ResourceType = typeof(CommonResources))]
        [XmlElement("target")]
        public bool IsTargetKeyword { get; set; }

        [ExportProperty]
        [Display(Name = nameof(CommonResources.SiteKeyword_Variations), ResourceType = typeof(CommonResources))]
        [XmlArray("variations")]
        [XmlArrayItem("variation")]
        public string[] Variations
        {
            get { return variations.ToArray(); }
            set
            {
                variations.Clear();
                if (value != null) variations.AddRange(value);
            }
        }

        [Display(Name = nameof(CommonResources.SiteKeyword_Urls), ResourceType = typeof(CommonResources))]
        [XmlArray("urls")]
        [XmlArrayItem("url")]
        public UrlKeywordDensity[] Urls
        {
            get { return urls.ToArray(); }
            set
            {
                urls.Clear();
                if (value != null) urls.AddRange(value);
            }
        }

        [XmlIgnore]
        IUrlKeywordDensity[] ISiteKeyword.Urls => Urls.Cast<IUrlKeywordDensity>().ToArray();

        [ExportProperty]
        [Display(Name = nameof(CommonResources.SiteKeyword_Density), ResourceType = typeof(CommonResources))]
        [XmlElement("density")]
        public double Density { get; set; }

        [ExportProperty]
        [Display(Name = nameof(CommonResources.SiteKeyword_Count), ResourceType = typeof(CommonResources))]
        [XmlElement("count")]
        public int Count { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public SiteKeyword()
        {
        }

        public SiteKeyword(string keyword, bool isTargetKeyword)
        {
            Keyword = keyword;
            IsTargetKeyword = isTargetKeyword;
        }

        /// <summary>
        /// Adds the keyword as found on one page.
        /// </summary>
        public void Add(SitePage page, PageKeyword keyword)
        {
            urls.Add(new UrlKeywordDensity(page, keyword.Count, keyword.Density));
            foreach (var variation in keyword.Variations)
            {
                if (!variations.Contains(variation))
                {
                    variations.Add(variation);
                }
            }
        }

        /// <summary>
        /// Sums the count over the pages and averages the density over them.
        /// </summary>
        public void RefreshSummary()
        {
            Count = urls.Sum(i => i.Count);
            Density = urls.Count == 0 ? 0.0 : urls.Average(i => i.Density);
            OnPropertyChanged(nameof(Count));
            OnPropertyChanged(nameof(Density));
            OnPropertyChanged(nameof(Urls));
            OnPropertyChanged(nameof(Variations));
        }

        public override string ToString()
        {
            return Keyword;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
