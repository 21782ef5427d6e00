/*
 * Pairs one dictionary's info with the suggestion words it produced, or marks that dictionary as
 * not installed; the dictionary is fixed at construction and Suggestions starts empty.
 */
using Prirodor.API.Content;
using System.ComponentModel;

namespace Prirodor.Libraries.Content
{
	public class SpellcheckSuggestion : INotifyPropertyChanged
	{
		private readonly SpellcheckDictionaryInfo _dictionary;

		public SpellcheckDictionaryInfo Dictionary
		{
			get
			{
				return _dictionary;
			}
		}

		public string[] Suggestions { get; set; }

		public bool NotInstalled { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		public SpellcheckSuggestion(SpellcheckDictionaryInfo dictionary)
		{
			_dictionary = dictionary;
			Suggestions = new string[0];
		}
	}
}
