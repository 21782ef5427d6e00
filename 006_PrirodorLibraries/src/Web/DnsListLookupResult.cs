/*
 * Holds the outcome of checking one input against one DNS list, shaped for XML serialization and
 * for export through the ExportProperty attributes. Status turns the three-state IsListed and the
 * list's type into display text from the shared resources. QueryTime itself is ignored by the
 * serializer, so QueryTimeTicks carries it as a tick count, for example 1.5 seconds as 15000000
 * ticks.
 */
namespace Prirodor.Libraries.Web
{
  #region Using Directives

  using System;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Runtime.CompilerServices;
  using System.Xml.Serialization;

  using API.Domains;
  using API.Export;
  using Common;
  using Common.Res;

  using Settings;

  #endregion

  public class DnsListLookupResult : IDnsListLookupResult
  {
    #region Constructors and Destructors

    [JetBrains.Annotations.UsedImplicitly]
    public DnsListLookupResult()
    {
      // TXT data starts as an empty array rather than null.
      TxtRecordData = new string[0];
    }

    #endregion

    #region Public Events

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Public Properties

    [Display(Name = "DnsListLookupResult_List", ResourceType = typeof(CommonResources))]
    [XmlElement("list")]
    [ExportProperty]
    public DnsList List { get; set; }

    /// <summary>
    /// Exposes the concrete list through the interface; it is kept out of XML so the list is
    /// written only once, as the list element.
    /// </summary>
    [XmlIgnore]
    IDnsList IDnsListLookupResult.List => List;

    [Display(Name = "DnsListLookupResult_IsListed", ResourceType = typeof(CommonResources))]
    [XmlElement("listed")]
    [ExportProperty]
    public bool? IsListed { get; set; }

    [Display(Name = "DnsListLookupResult_Error", ResourceType = typeof(CommonResources))]
    [XmlElement("error")]
    [ExportProperty]
    public string Error { get; set; }

    [Display(Name = "DnsListLookupResult_Input", ResourceType = typeof(CommonResources))]
    [XmlElement("input")]
    [ExportProperty(FullTextSearch = false)]
    public string Input { get; set; }

    [Display(Name = "DnsListLookupResult_Query", ResourceType = typeof(CommonResources))]
    [XmlElement("query")]
    [ExportProperty(FullTextSearch = false)]
    public string Query { get; set; }

    [Display(Name = "DnsListLookupResult_QueryType", ResourceType = typeof(CommonResources))]
    [XmlElement("query-type")]
    [ExportProperty]
    public DnsListInputType QueryType { get; set; }

    [Display(Name = "DnsListLookupResult_Status", ResourceType = typeof(CommonResources))]
    [XmlIgnore]
    [ExportProperty(Identifier = "status")]
    public string Status
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // A null IsListed marks a lookup whose answer is not known, so the status is empty; for
        // any other value List and its ListType must both be set, because ListType.Value is read
        // below.
        if (IsListed == null)
        {
          // Error (not known)
          return string.Empty;
        }

        if (IsListed == false)
        {
          // Not listed. Include the list type so this message makes sense
          return string.Format(
              CommonResources.DnsListLookupResult_Text_NotListed,
              EnumHelper.GetDisplayName(List.ListType.Value).ToLowerInvariant());
        }

        // Return the message specific to this type
        switch (List.ListType.Value)
        {
          case DnsListType.Blacklist:
            return CommonResources.DnsListLookupResult_Text_Blacklisted;

          case DnsListType.Whitelist:
            return CommonResources.DnsListLookupResult_Text_Whitelisted;

          case DnsListType.Greylist:
            return CommonResources.DnsListLookupResult_Text_Graylisted;

          case DnsListType.Yellowlist:
            return CommonResources.DnsListLookupResult_Text_Yellowlisted;

          case DnsListType.NoBlacklist:
            return CommonResources.DnsListLookupResult_Text_NoBlacklist;

          // A ListType value outside the five named types throws instead of producing text.
          default:
            throw new ArgumentOutOfRangeException();
        }
      }
    }

    /// <summary>
    ///   Entire TXT records from response, of interest according to the DNS list definition in
    ///   <see cref="List" />
    /// </summary>
    [Display(Name = "DnsListLookupResult_TxtRecordData", ResourceType = typeof(CommonResources))]
    [XmlArray("txt-data")]
    [ExportProperty]
    [XmlArrayItem("i")]
    public string[] TxtRecordData { get; set; }

    /// <summary>
    ///   Query time
    /// </summary>
    [Display(Name = "DnsListLookupResult_QueryTime", ResourceType = typeof(CommonResources))]
    [XmlIgnore]
    [ExportProperty(Identifier = "time-timespan")]
    public TimeSpan QueryTime { get; set; }

    /// <summary>Used for XmlSerialization</summary>
    [XmlElement("time")]
    public long QueryTimeTicks { get { return QueryTime.Ticks; } set { QueryTime = TimeSpan.FromTicks(value); } }
    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Shows the nullable listed flag in brackets before the list's own text, so a null flag gives
    /// empty brackets followed by the list.
    /// </summary>
    public override string ToString()
    {
      return $"[{IsListed}] {List}";
    }

    #endregion
  }
}
