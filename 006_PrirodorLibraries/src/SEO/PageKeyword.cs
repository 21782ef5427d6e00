using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Common.Res;

namespace Prirodor.Libraries.SEO
{
    /// <summary>
    /// A keyword found on a page: how often it occurs, its density, the spellings met and where
    /// it stands.
    /// </summary>
    public class PageKeyword : PageItem, IPageKeyword, IKeywordResult, IExportable
    {
        private readonly List<KeywordPosition> items = new List<KeywordPosition>();
        private readonly List<string> variations = new List<string>();

        [ExportProperty(Identifier = "keyword")]
        [Display(Name = nameof(CommonResources.PageKeyword_Keyword), ResourceType = typeof(CommonResources))]
        [XmlElement("keyword")]
        public string Keyword { get; set; }

        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageKeyword_IsTargetKeyword), ResourceType = typeof(CommonResources))]
        [XmlElement("target")]
        public bool IsTargetKeyword { get; set; }

        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageKeyword_Count), ResourceType = typeof(CommonResources))]
        [XmlElement("count")]
        public int Count { get; set; }

        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageKeyword_Density), ResourceType = typeof(CommonResources))]
        [XmlElement("density")]
        public double Density { get; set; }

        [Display(Name = nameof(CommonResources.PageKeyword_Items), ResourceType = typeof(CommonResources))]
        [XmlArray("items")]
        [XmlArrayItem("item")]
        public KeywordPosition[] Items
        {
            get { return items.ToArray(); }
            set
            {
                items.Clear();
                if (value != null) items.AddRange(value);
            }
        }

        [XmlIgnore]
        IKeywordPosition[] IPageKeyword.Items => Items.Cast<IKeywordPosition>().ToArray();

        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageKeyword_Variations), ResourceType = typeof(CommonResources))]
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

        [XmlIgnore]
        public ISourcePosition[] SourcePositions => items.Where(i => i.SourcePosition != null).Select(i => (ISourcePosition)i.SourcePosition).ToArray();

        public PageKeyword()
        {
        }

        public PageKeyword(string keyword)
        {
            Keyword = keyword;
        }

        /// <summary>
        /// Counts <paramref name="count"/> occurrences of <paramref name="word"/> in the text of a
        /// tag and keeps the spelling met there.
        /// </summary>
        internal void Add(TagText text, string word, int count)
        {
            Count += count;
            items.Add(new KeywordPosition(text, word));
            if (!variations.Contains(word))
            {
                variations.Add(word);
            }
        }

        /// <summary>
        /// Counts <paramref name="count"/> occurrences of the keyword in the page URL.
        /// </summary>
        public void AddUrl(int count)
        {
            Count += count;
            items.Add(new KeywordPosition(KeywordSource.Url));
        }

        public override string ToString()
        {
            return Keyword;
        }
    }
}
