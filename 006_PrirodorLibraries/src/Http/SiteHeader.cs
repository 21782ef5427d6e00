namespace Prirodor.Libraries.Http
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Linq;
  using System.Xml.Serialization;

  using Prirodor.API;
  using Prirodor.API.Export;
  using Prirodor.API.Http;
  using Prirodor.Libraries.Analysis;

  using Common.Res;

  /// <summary>
  /// A <see cref="PageHeader"/> in the context of its complete site.
  /// </summary>
  public class SiteHeader : SiteItem, ISiteHeader, IExportable
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SiteHeader"/> class.
    /// </summary>
    public SiteHeader()
    {
      this._values = new List<string>();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SiteHeader"/> class.
    /// </summary>
    /// <param name="obj">
    /// A page header obj.
    /// </param>
    public SiteHeader(PageHeader obj)
    {
      this._values = new List<string>();
      // Only the key is taken from the page header. Values must be added afterwards through
      // AddValue.
      this.Key = obj.Key;
    }

    private string _key;
    private readonly List<string> _values;

    /// <summary>
    /// Gets or sets the key.
    /// </summary>
    /// <value>
    /// The key.
    /// </value>
    [XmlAttribute("key")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "SiteHeader_Key")]
    public string Key
    {
      get { return this._key; }
      set { this._key = value; }
    }

    /// <summary>
    /// Gets the values.
    /// </summary>
    /// <value>
    /// The values.
    /// </value>
    [XmlArrayItem("i")]
    [XmlArray("values")]
    [Display(ResourceType = typeof (CommonResources), Name = "SiteHeader_Values")]
    [ExportProperty]
    public string[] Values
    {
      // Returns a copy, so changing the array does not touch the stored list. Within this class,
      // AddValue is the only place the list grows.
      get { return this._values.ToArray(); }
    }

    /// <summary>
    /// Gets the number of unique values this header has across all pages.
    /// </summary>
    /// <value>
    /// The number of unique values.
    /// </value>
    [XmlIgnore]
    [Display(ResourceType = typeof (CommonResources), Name = "SiteHeader_UniqueCount")]
    [ExportProperty(Identifier = "unique-count")]
    public int UniqueCount
    {
      // This is the distinct-value count because AddValue rejects duplicates. For example, adding
      // "a", "b", "a" gives 2.
      get { return this._values.Count; }
    }

    /// <summary>
    /// Adds the specified value to this site header if it is not already present.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    public void AddValue(string value)
    {
      // Values are kept distinct with an ordinal, case-sensitive comparison, so "gzip" and "GZIP"
      // are stored as two values. UniqueCount relies on this check.
      if (!this._values.Contains(value, StringComparer.Ordinal))
      {
        this._values.Add(value);
      }
    }

    /// <inheritdoc />
    public bool Matches(PageHeader item)
    {
      // Keys match ordinally and case-sensitively, unlike content types, which ignore case.
      return String.Equals(this.Key, item.Key, StringComparison.Ordinal);
    }
  }
}
