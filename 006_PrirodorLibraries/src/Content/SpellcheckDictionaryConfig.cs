/*
 * Holds a dictionary name and a language code as plain read/write strings with no validation. The
 * parameterless constructor leaves both null.
 */
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.Content
{
	public class SpellcheckDictionaryConfig
	{

		private string name;

		public string Name
		{
			get { return this.name; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.name = value; }
		}

		private string languageCode;

		public string LanguageCode
		{
			get { return this.languageCode; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.languageCode = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpellcheckDictionaryConfig()
		{

		}
	}
}
