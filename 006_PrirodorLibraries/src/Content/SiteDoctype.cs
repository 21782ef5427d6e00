namespace Prirodor.Libraries.Content
{
  #region using

  using System;
  using System.ComponentModel.DataAnnotations;
  using System.Runtime.CompilerServices;
  using System.Xml.Serialization;
  using Prirodor.API;
  using Prirodor.API.Content;
  using Prirodor.API.Export;
  using Prirodor.Libraries.Analysis;
  using Common.Res;

  #endregion

  /// <summary>
  /// Represents a doctype in an analysis.
  /// </summary>
  public class SiteDoctype : SiteItem, ISiteDoctype, IExportable {

    #region fields

    /// <summary>
    /// Serialized as an XML element, so DoctypeDeclaration is written by XmlSerializer
    /// as a complex value.
    /// </summary>
    DoctypeDeclaration doctype;

    #endregion

    #region inquiry

    /// <summary>
    /// Gets the doctype declaration.
    /// </summary>
    [ExportProperty]
    [XmlElement("doctype")]
    [Display(Name = "SiteDoctype_Doctype", ResourceType = typeof(CommonResources))]
    public DoctypeDeclaration Doctype {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return doctype; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { doctype = value; }
    }
    /// <summary>
    /// Hidden from XML so the doctype is written once, through the public property.
    /// </summary>
    [XmlIgnore()]
    IDoctypeDeclaration ISiteDoctype.Doctype {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.Doctype; }
    }

    #endregion

    #region constructors / destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SiteDoctype"/> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SiteDoctype() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="SiteDoctype"/> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SiteDoctype(DoctypeDeclaration doctype) { this.Doctype = doctype; }

    #endregion

    #region methods

    /// <summary>
    /// Determines whether the specified <see cref="DoctypeDeclaration"/> matches this item.
    /// </summary>
    /// <param name="item">Item.</param>
    /// <returns><c>true</c> if the specified <see cref="DoctypeDeclaration" /> matches this item; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Matches(DoctypeDeclaration item) {
      // Declarations compare ordinally ignoring case, so doctypes differing only in letter case
      // count as the same; throws if Doctype or item is null.
      return string.Equals(this.Doctype.Declaration, item.Declaration, StringComparison.OrdinalIgnoreCase);
    }

    #endregion

  }
}
