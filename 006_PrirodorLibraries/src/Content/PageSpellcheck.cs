/*
 * Holds one piece of page text flagged by the spellchecker, together with its items, and fills in
 * suggestions for it from a spellcheck manager on first request. The text is serialized as the XML
 * element's content and the items as an "items" array of "i" elements. Count, Suggestions and
 * SuggestionsText are left out of XML. Suggestions and SuggestionsText stay empty until
 * CreateSuggestions has run.
 */
using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common.Res;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Content
{
	public class PageSpellcheck : PageItem, IPageSpellcheck, IExportable, ISpellcheckSuggestions
	{
		[Display(Name = "PageSpellcheck_Text", ResourceType = typeof(CommonResources))]
		[XmlText]
		[ExportProperty(Identifier = "text")]
		public string Text { get; set; }

		[ExportProperty]
		[Display(Name = "PageSpellcheck_Items", ResourceType = typeof(CommonResources))]
		[XmlArrayItem("i")]
		[XmlArray("items")]
		public List<PageSpellcheckItem> Items { get; set; }

		/// <summary>
		/// This explicit interface view copies Items into a new array on each get, so changing that
		/// array does not touch the list.
		/// </summary>
		[XmlIgnore]
		IPageSpellcheckItem[] IPageSpellcheck.Items
		{
			get
			{
				return Items.Cast<IPageSpellcheckItem>().ToArray();
			}
		}

		[XmlIgnore]
		[Display(Name = "PageSpellcheck_Count", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "count")]
		public int Count
		{
			get
			{
				return Items.Count;
			}
		}

		[XmlIgnore]
		[Display(Name = "PageSpellcheck_Suggestions", ResourceType = typeof(CommonResources))]
		public SpellcheckSuggestion[] Suggestions { get; private set; }

		[XmlIgnore]
		[Display(Name = "PageSpellcheck_SuggestionsText", ResourceType = typeof(CommonResources))]
		public string SuggestionsText
		{
			get
			{
				// Flattens every dictionary's suggestions into one string, e.g. ["a","b"] and
				// ["c"] give "a, b, c"; it is empty before CreateSuggestions runs.
				return string.Join(", ", Suggestions.SelectMany(i => i.Suggestions));
			}
		}

		public PageSpellcheck()
		{
			Items = new List<PageSpellcheckItem>();
			Suggestions = new SpellcheckSuggestion[0];
		}

		public PageSpellcheck(string text) : this()
		{
			Text = text;
		}

		public void CreateSuggestions(ISpellcheckManager spellcheckManager, IEnumerable<SpellcheckDictionaryInfo> dictionaries)
		{
			if (spellcheckManager == null) throw new ArgumentNullException(nameof(spellcheckManager));

			// Suggestions are computed only once. If the manager returns an empty array, a later
			// call asks it again.
			if (Suggestions != null && Suggestions.Length > 0) return;
			Suggestions = spellcheckManager.GetSuggestions(dictionaries, Text);
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
