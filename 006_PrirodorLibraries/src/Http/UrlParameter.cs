namespace Prirodor.Libraries.Http
{
  using System.ComponentModel.DataAnnotations;
  using System.Diagnostics.CodeAnalysis;
  using System.Xml.Serialization;

  using Prirodor.API;
  using Prirodor.API.Export;

  using Common.Res;

  /// <summary>
  /// A class representing a URL parameter.
  /// </summary>
  public class UrlParameter : IExportable
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UrlParameter"/> class.
    /// </summary>
    public UrlParameter()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UrlParameter"/> class.
    /// </summary>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <param name="value">
    /// The value.
    /// </param>
    public UrlParameter(
      string name,
      string value)
    {
      // Both arguments are stored as given, with no null or empty checks. The parameterless
      // constructor stays for XML deserialization, which fills Name and Value through their
      // setters.
      this._name = name;
      this._value = value;
    }

    /// <summary>
    /// The name.
    /// </summary>
    private string _name;
    /// <summary>
    /// The value.
    /// </summary>
    private string _value;

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    [XmlElement("name")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "UrlParameter_Name")]
    public string Name
    {
      // Name is written as its own XML element, not an attribute, so an empty or null name still
      // yields a well-formed document.
      get { return this._name; }
      set { this._name = value; }
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>
    /// The value.
    /// </value>
    [XmlElement("value")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "UrlParameter_Value")]
    public string Value
    {
      // Value may be null, which is how a parameter written without "=" can be represented.
      get { return this._value; }
      set { this._value = value; }
    }
  }
}
