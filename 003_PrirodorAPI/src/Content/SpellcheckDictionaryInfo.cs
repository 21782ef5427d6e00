using System;
using System.Xml.Serialization;
using Prirodor.API.Export;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.Content
{
	/// <summary>
	/// Represents the spellcheck dictionary information.
	/// </summary>
	public sealed class SpellcheckDictionaryInfo : IExportable
	{
		#region Public properties

        /// <summary>
        /// Gets the identifier of the dictionary.
        /// </summary>
        [XmlElement("id")]
        [Display(Name = "SpellcheckDictionaryInfo_Identifier", ResourceType = typeof(ApiResources))]
        [ExportProperty]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets the display name of the dictionary.
        /// </summary>
        [XmlElement("name")]
        [Display(Name = "SpellcheckDictionaryInfo_DisplayName", ResourceType = typeof(ApiResources))]
        [ExportProperty]
        public string DisplayName { get; set; }

        #endregion
        
        /// <summary>
		/// String representation.
		/// </summary>
		/// <returns>String representation of the object.</returns>
		public override string ToString()
		{
			// Can return null when DisplayName has not been set.
			return DisplayName;
		}

		/// <summary>
		/// A dictionary is known by its identifier, so the one read from a project stands for the
		/// installed one.
		/// </summary>
		public override bool Equals(object obj) => obj is SpellcheckDictionaryInfo other && other.Identifier == Identifier;

		public override int GetHashCode() => Identifier?.GetHashCode() ?? 0;
	}
}
