/*
 * Describes a spellcheck dictionary read from XML and expands it into one SpellcheckDictionaryInfo
 * per language configuration. Path and Configs are not read from XML and must be set separately.
 * Each info takes its identifier from the config's language code, so one dictionary with several
 * configs yields several entries.
 */
using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Common.Res;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Content
{
	public class SpellcheckDictionary : IExportable, INotifyPropertyChanged
	{
		[XmlIgnore]
		public string Path { get; set; }

		[XmlElement("display-name")]
		[Display(Name = "SpellcheckDictionary_DisplayName", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		public string DisplayName { get; set; }

		[Display(Name = "SpellcheckDictionary_Identifier", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("identifier")]
		public string Identifier { get; set; }

		[XmlElement("version")]
		[ExportProperty]
		[Display(Name = "SpellcheckDictionary_Version", ResourceType = typeof(CommonResources))]
		public string Version { get; set; }

		[XmlElement("publisher-name")]
		[Display(Name = "SpellcheckDictionary_PublisherName", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		public string PublisherName { get; set; }
		[XmlIgnore]
		public SpellcheckDictionaryConfig[] Configs { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;
	}

	public static class SpellcheckExtensions
	{
		/// <summary>
		/// Flattens across dictionaries in input order, e.g. two dictionaries with 2 and 3 configs
		/// give 5 entries; a null element throws ArgumentNullException from CreateInfo.
		/// </summary>
		public static SpellcheckDictionaryInfo[] ToDictionaryInfo(this System.Collections.Generic.IEnumerable<SpellcheckDictionary> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException(nameof(items));
			}

			return items.SelectMany(i => CreateInfo(i)).ToArray();
		}

		public static SpellcheckDictionaryInfo[] ToDictionaryInfo(this SpellcheckDictionary item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			return CreateInfo(item);
		}

		public static SpellcheckDictionaryInfo[] CreateInfo(this SpellcheckDictionary item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			var dest = new System.Collections.Generic.List<SpellcheckDictionaryInfo>();
			// Configs must be set: a null array throws here, and an empty one yields an empty
			// result.
			foreach (var config in item.Configs)
			{
				var info = new SpellcheckDictionaryInfo();
				info.Identifier = config.LanguageCode;
				// Joins the dictionary's display name with the config's name, so the languages of
				// one dictionary can be told apart.
				info.DisplayName = item.DisplayName + " (" + config.Name;
				dest.Add(info);
			}

			return dest.ToArray();
		}
	}
}
