namespace Prirodor.Libraries.Content
{
  #region using

  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Xml.Serialization;
  using Prirodor.API;
  using Prirodor.API.Content;
  using Prirodor.API.Export;
  using Common.Res;

  #endregion

  /// <summary>
  /// Represents the results of a site data extraction.
  /// </summary>
  public class SiteDataExtraction : ISiteDataExtraction, IExportable, INotifyPropertyChanged {

    #region fields

    DataExtractionDefinition definition;

    List<PageDataExtraction> results;

    #endregion

    #region inquiry

    /// <summary>
    /// Gets or sets the data extraction definition.
    /// </summary>
    [ExportProperty]
    [XmlElement("definition")]
    [Display(Name = "SiteDataExtraction_Definition", ResourceType = typeof(CommonResources))]
    public DataExtractionDefinition Definition {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return definition; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { definition = value; }
    }
    /// <summary>
    /// Hidden from XML so the definition is written once, through the public property.
    /// </summary>
    [XmlIgnore()]
    IDataExtractionDefinition ISiteDataExtraction.Definition {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.Definition; }
    }

    /// <summary>
    /// Gets the results.
    /// </summary>
    [ExportProperty]
    [XmlArray("results")]
    [XmlArrayItem("i")]
    [Display(Name = "SiteDataExtraction_Results", ResourceType = typeof(CommonResources))]
    public List<PageDataExtraction> Results {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return results; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { results = value; }
    }
    /// <summary>
    /// Hidden from XML so the results are written once, through the public list.
    /// </summary>
    [XmlIgnore()]
    IPageDataExtraction[] ISiteDataExtraction.Results {
      // Builds a new array on every read, so changes to it never reach Results; throws if Results
      // was set to null.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.Results.Cast<IPageDataExtraction>().ToArray(); }
    }

    #endregion

    #region events

    /// <summary>
    /// Raised when a property on this object has a new value.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region constructors / destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SiteDataExtraction" /> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SiteDataExtraction() {
      // Results starts as an empty list so Add works without a null check; deserialization fills
      // this list through the property.
      this.Results = new List<PageDataExtraction>();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SiteDataExtraction" /> class.
    /// </summary>
    /// <param name="definition">The definition.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SiteDataExtraction(DataExtractionDefinition definition) : this() { this.Definition = definition; }

    #endregion

    #region methods

    /// <summary>
    /// Determines whether the specified <see cref="PageDataExtraction" /> matches this item.
    /// </summary>
    /// <param name="item">Item.</param>
    /// <returns><c>true</c> if the specified <see cref="PageDataExtraction" /> matches this item; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Matches(PageDataExtraction item) {
      // Throws if Definition or item is null; matching relies on the definition's own Equals,
      // which compares by value for tag definitions.
      return this.Definition.Equals(item.Definition);
    }

    #endregion

  }
}
