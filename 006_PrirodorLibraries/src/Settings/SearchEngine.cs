/*
 * Describes a search engine by id, display name and URL template, saved as an XML document rooted
 * at "search-engine". The id is written as an attribute, the name as a child element and the URL
 * as element text. Setters notify listeners only on an actual change. The string indexer supplies
 * a validation message per property. CreateLink rejects empty search text, calls ThrowOnErrors,
 * URL-encodes the text, substitutes it into the template and wraps the result together with this
 * engine in a GeneratedSearchLink.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.Base.Model;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Settings
{
    /// <summary>
    /// Represents a search engine.
    /// </summary>
    [XmlRoot("search-engine")]
    public class SearchEngine : AppXmlFile, IExportable
    {
        #region Private fields

        Guid _id;

        private string _name;

        private string _url;

        #endregion

        #region Properties

        /// <summary>
        /// ID.
        /// </summary>
        [XmlAttribute("id")]
        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (value != _id)
                {
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        /// <summary>
        /// Name.
        /// </summary>
        [ExportProperty]
        [Display(Name = nameof(CommonResources.SearchEngine_Name), ResourceType = typeof(CommonResources))]
        [XmlElement("name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// URL, with $ for search text.
        /// </summary>
        [ExportProperty(Identifier = "url")]
        [Display(Name = nameof(CommonResources.SearchEngine_Url), ResourceType = typeof(CommonResources))]
        [XmlText]
        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                if (value != _url)
                {
                    _url = value;
                    OnPropertyChanged(nameof(Url));
                }
            }
        }

        [XmlIgnore]
        public override string this[string propertyName]
        {
            // Gives a validation message for the named property, or null when that property is
            // valid.
            get
            {
                if(propertyName == ReflectionHelper.GetPropertyName(() => Name)
                    && string.IsNullOrWhiteSpace(Name))
                {
                    return CommonResources.SearchEngine_Error_EmptyName;
                }

                // The "$" placeholders are removed before the URL check, so a template ending in
                // "?q=$" is checked as if it ended in "?q=" and the placeholder alone does not
                // make it invalid.
                if (propertyName == ReflectionHelper.GetPropertyName(() => Url))
                {
                    if(string.IsNullOrWhiteSpace(Url))
                    {
                        return CommonResources.SearchEngine_Error_EmptyUrl;
                    }
                    else if(!TextHelper.IsUrl(Url.Replace("$", string.Empty)))
                    {
                        return CommonResources.SearchEngine_Error_InvalidUrl;
                    }
                }

                // Null means no error, and it is also the answer for any property name other than
                // Name and Url.
                return null;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Creates a search link with given search text.
        /// </summary>
        /// <param name="searchText">Text to search.</param>
        /// <exception cref="ArgumentNullOrWhiteSpaceException">If search text is empty.</exception>
        /// <returns>The generated link.</returns>
        public GeneratedSearchLink CreateLink(string searchText)
        {
            // The argument check comes before any check of the engine, so whitespace-only search
            // text is reported first even if the engine itself is invalid.
            if(string.IsNullOrWhiteSpace(searchText))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(searchText));
            }

            // The engine's own errors are checked before a link is built, so no link is made from
            // an empty or malformed template.
            this.ThrowOnErrors();

            // The search text is encoded before substitution, so characters such as spaces or
            // ampersands in it are escaped rather than inserted raw into the URL.
            searchText = Common.UrlEncoder.UrlEncode(searchText);

            // The encoded text is substituted into the Url template, where "$" marks the search
            // text.
            string link = TextHelper.StringFormat(Url, searchText);

            return new GeneratedSearchLink(this, link);

        }//CreateLink

        public override string ToString()
        {
            // Shows the display name, which is null until a name has been set.
            return Name;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SearchEngine()
        {
        }

        #endregion

    }// SearchEngine

}// namespace
