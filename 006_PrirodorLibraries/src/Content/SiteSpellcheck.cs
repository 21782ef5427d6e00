using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.Libraries.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Content
{
    /// <summary>
    /// Gathers every page's findings for one misspelled word, keeps a running total of occurrences,
    /// and holds suggestions fetched once from the dictionaries.
    /// </summary>
    public class SiteSpellcheck
            : ISiteSpellcheck, ISpellcheckSuggestions, INotifyPropertyChanged
    {
        #region methods

        /// <summary>
        /// Adds the specified spellcheck dictionary page and spelling errors in the spellcheck, and performs the roll-up activities.
        /// </summary>
        /// <param name="item">The spellcheck item to add.</param>
        public void Add(PageSpellcheck item)
        {
            // add the item to the collection
            this.Results.Add(item);

            // roll-up the item totals
            this.Occurrences += item.Count;
        }

        /// <summary>
        /// Creates the suggestions for each unique misspelled word.
        /// </summary>
        /// <param name="spellcheckManager">The spellcheck manager.</param>
        /// <param name="dictionaries">The collection of available spelling dictionaries.</param>
        public void CreateSuggestions(ISpellcheckManager spellcheckManager, IEnumerable<SpellcheckDictionaryInfo> dictionaries)
        {
            // Only the manager is checked; dictionaries is passed through as given, null included.
            if (spellcheckManager == null)
            {
                throw new ArgumentNullException("spellcheckManager");
            }

            // A non-empty array means suggestions were already fetched, so they are not fetched
            // again; an empty result lets the next call retry.
            if ((this.Suggestions != null)
                && (this.Suggestions.Length > 0))
            {
                return;
            }

            // Looks up the Text value, so Text should be set first.
            this.Suggestions = spellcheckManager.GetSuggestions(dictionaries, this.Text);
        }

        /// <summary>
        /// Returns the word, which is null for instances made with the parameterless constructor.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }

        #endregion

        private string text;

        [XmlText]
        [ExportProperty(Identifier = "text")]
        [Display(Name = "SiteSpellcheck_Text", ResourceType = typeof(Common.Res.CommonResources))]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        private List<PageSpellcheck> results;

        [XmlArray("results")]
        [XmlArrayItem("i")]
        [ExportProperty]
        [Display(Name = "SiteSpellcheck_Results", ResourceType = typeof(Common.Res.CommonResources))]
        public List<PageSpellcheck> Results
        {
            // The setter lets XmlSerializer or callers replace the list without recomputing
            // Occurrences, so the total can stop matching the items.
            get { return this.results; }
            set { this.results = value; }
        }

        [XmlIgnore]
        IPageSpellcheck[] ISiteSpellcheck.Results
        {
            // Copied into a new array on each read; changes to that array do not reach Results.
            get { return this.Results.Cast<IPageSpellcheck>().ToArray(); }
        }

        /// <summary>
        /// XmlIgnore means suggestions are not persisted; after deserialization the constructor
        /// leaves an empty array and CreateSuggestions must run again.
        /// </summary>
        private SpellcheckSuggestion[] suggestions;

        [XmlIgnore]
        [Display(Name = "SiteSpellcheck_Suggestions", ResourceType = typeof(Common.Res.CommonResources))]
        public SpellcheckSuggestion[] Suggestions
        {
            get { return this.suggestions; }
            private set { this.suggestions = value; }
        }

        /// <summary>
        /// Gets or sets the number of misspelled words detected.
        /// </summary>
        /// <value>
        /// The number of misspelled words detected.
        /// </value>
        [XmlElement("count")]
        [ExportProperty]
        [Display(Name = "SiteSpellcheck_Occurrences", ResourceType = typeof(Common.Res.CommonResources))]
        public int Occurrences { get; set; }

        /// <summary>
        /// Case-sensitive ordinal match, so "Teh" and "teh" are kept as separate site entries.
        /// </summary>
        public bool Matches(PageSpellcheck item)
        {
            return string.Equals(this.Text, item.Text, StringComparison.Ordinal);
        }

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteSpellcheck"/> class.
        /// </summary>
        public SiteSpellcheck()
        {
            // Both collections start non-null so Add and the explicit Results getter work right
            // after construction; the empty array also lets CreateSuggestions run its first fetch.
            this.Results = new List<PageSpellcheck>();
            this.Suggestions = new SpellcheckSuggestion[0];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteSpellcheck"/> class.
        /// </summary>
        /// <param name="text">The text for which to search for spelling errors.</param>
        public SiteSpellcheck(string text)
            : this()
        {
            this.Text = text;
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
