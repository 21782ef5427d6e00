using Prirodor.Libraries.Interfaces;
using Common;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Prirodor.Logic.Resources.Dtd;
using System.Text;
using cJxwT5Abi5ieaPFhYb;

namespace Prirodor.Logic.Implementations.Html.Dtd
{
  /// <summary>
  /// Catalogue of bundled XHTML and MathML definitions, keyed by public identifier and by address.
  /// It stays empty until Initialize is called once.
  /// </summary>
  public sealed class DtdFilesCatalog : IDtdFilesCatalog
  {
    /// <summary>
    /// Filled only by Initialize; entries are never removed.
    /// </summary>
    private readonly ObservableCollection<DtdFile> _files;
    private static readonly string[] IgnoredFpis;
    /// <summary>
    /// Returns the shared static array itself, so a change made through it is seen by every
    /// instance.
    /// </summary>
    public string[] IgnoredDoctypeFPI
    {
      get {
        return IgnoredFpis;
      }
    }

    public void Initialize()
    {
      // Initialize may run only once per instance. A second call finds the list already filled and
      // throws instead of adding every entry again.
      if (_files.Count > 0) {
        throw new DuplicateInitializationException();
      }
      // Entries that take an identifier are the top-level definitions a document names in its
      // doctype; ResolveUri can reach only these. Their text is turned into bytes with
      // Encoding.Default, which depends on the machine's ANSI code page.
      _files.Add(new DtdFile(kgbOBx7BanbFa22Hp9.ol99ukmDA(8616), new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(8688)), Encoding.Default.GetBytes(DtdFiles.xhtml1_frameset)));
      _files.Add(new DtdFile(kgbOBx7BanbFa22Hp9.ol99ukmDA(8794), new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(8862)), Encoding.Default.GetBytes(DtdFiles.xhtml1_strict)));
      _files.Add(new DtdFile(kgbOBx7BanbFa22Hp9.ol99ukmDA(8964), new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9044)), Encoding.Default.GetBytes(DtdFiles.xhtml1_transitional)));
      // Entries without an identifier are modules and entity sets that other definitions pull in
      // by address. They can be served by ResolveEntity but never found by ResolveUri.
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9158)), DtdFiles.xhtml_lat1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9254)), DtdFiles.xhtml_special));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9356)), DtdFiles.xhtml_symbol));
      _files.Add(new DtdFile(kgbOBx7BanbFa22Hp9.ol99ukmDA(9456), new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9510)), Encoding.Default.GetBytes(DtdFiles.xhtml11)));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9602)), DtdFiles.xhtml_inlstyle_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9704)), DtdFiles.xhtml11_model_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9804)), DtdFiles.xhtml_framework_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(9908)), DtdFiles.xhtml_text_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10002)), DtdFiles.xhtml_hypertext_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10106)), DtdFiles.xhtml_list_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10200)), DtdFiles.xhtml_edit_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10294)), DtdFiles.xhtml_bdo_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10386)), DtdFiles.xhtml_ruby_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10480)), DtdFiles.xhtml_pres_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10574)), DtdFiles.xhtml_link_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10668)), DtdFiles.xhtml_meta_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10762)), DtdFiles.xhtml_base_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10856)), DtdFiles.xhtml_script_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(10954)), DtdFiles.xhtml_style_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11050)), DtdFiles.xhtml_image_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11146)), DtdFiles.xhtml_csismap_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11246)), DtdFiles.xhtml_ssismap_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11346)), DtdFiles.xhtml_param_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11442)), DtdFiles.xhtml_object_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11540)), DtdFiles.xhtml_table_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11636)), DtdFiles.xhtml_form_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11730)), DtdFiles.xhtml_legacy_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11828)), DtdFiles.xhtml_struct_1));
      _files.Add(new DtdFile(kgbOBx7BanbFa22Hp9.ol99ukmDA(11926), new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(11992)), Encoding.Default.GetBytes(DtdFiles.xhtml_basic11)));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(12096)), DtdFiles.xhtml_basic_table_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(12204)), DtdFiles.xhtml_inputmode_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(12308)), DtdFiles.xhtml_target_1));
      _files.Add(new DtdFile(kgbOBx7BanbFa22Hp9.ol99ukmDA(12406), new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(12462)), Encoding.Default.GetBytes(DtdFiles.mathml2)));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(12558)), DtdFiles.mathml2_qname_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(12670)), DtdFiles.math_20_isoamsa));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(12788)), DtdFiles.math_20_isoamsb));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(12906)), DtdFiles.math_20_isoamsc));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13024)), DtdFiles.math_20_isoamsn));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13142)), DtdFiles.math_20_isoamso));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13260)), DtdFiles.math_20_isoamsr));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13378)), DtdFiles.math_20_isogrk3));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13496)), DtdFiles.math_20_isomfrk));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13614)), DtdFiles.math_20_isomopf));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13732)), DtdFiles.math_20_isomscr));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13850)), DtdFiles.math_20_isotech));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(13968)), DtdFiles.math_20_isobox));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14078)), DtdFiles.math_20_isocyr1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14190)), DtdFiles.math_20_isocyr2));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14302)), DtdFiles.math_20_isodia));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14412)), DtdFiles.math_20_isolat1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14524)), DtdFiles.math_20_isolat2));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14636)), DtdFiles.math_20_isonum));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14746)), DtdFiles.math_20_isopub));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14856)), DtdFiles.math_20_mmlextra));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(14968)), DtdFiles.math_20_mmlalias));
      // This entry has an address but no identifier, yet its text is converted with
      // Encoding.Default like the top-level definitions. So it can be fetched only by address.
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15080)), Encoding.Default.GetBytes(DtdFiles.mathml)));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15174)), DtdFiles.math_101_isoamsa));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15270)), DtdFiles.math_101_isoamsb));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15366)), DtdFiles.math_101_isoamsc));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15462)), DtdFiles.math_101_isoamsn));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15558)), DtdFiles.math_101_isoamso));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15654)), DtdFiles.math_101_isoamsr));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15750)), DtdFiles.math_101_isogrk3));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15846)), DtdFiles.math_101_isogrk4));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(15942)), DtdFiles.math_101_isomfrk));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16038)), DtdFiles.math_101_isomopf));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16134)), DtdFiles.math_101_isomscr));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16230)), DtdFiles.math_101_isotech));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16326)), DtdFiles.math_101_isobox));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16420)), DtdFiles.math_101_isocyr1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16516)), DtdFiles.math_101_isocyr2));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16612)), DtdFiles.math_101_isodia));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16706)), DtdFiles.math_101_isogrk1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16802)), DtdFiles.math_101_isogrk2));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16898)), DtdFiles.math_101_isolat1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(16994)), DtdFiles.math_101_isolat2));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(17090)), DtdFiles.math_101_isonum));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(17184)), DtdFiles.math_101_isopub));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(17278)), DtdFiles.math_101_mmlalias));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(17376)), DtdFiles.math_101_mmlextra));
      _files.Add(new DtdFile(kgbOBx7BanbFa22Hp9.ol99ukmDA(17474), new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(17586)), Encoding.Default.GetBytes(DtdFiles.xhtml_math_svg)));
      _files.Add(new DtdFile(kgbOBx7BanbFa22Hp9.ol99ukmDA(17708), new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(17774)), Encoding.Default.GetBytes(DtdFiles.xhtml_basic10)));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(17878)), DtdFiles.xhtml_basic10_model_1));
      _files.Add(new DtdFile(new Uri(kgbOBx7BanbFa22Hp9.ol99ukmDA(17990)), DtdFiles.xhtml_basic_form_1));
      // Checks that no two entries share an address; the check runs once, after every entry has
      // been added. With 89 entries and one repeated address, Distinct yields 88, the counts
      // differ and Initialize throws. A new entry must therefore use an address not already in the
      // list.
      if (_files.Select(i => i.Uri.ToString()).Distinct().Count() != _files.Count) {
        throw new InitializationException(kgbOBx7BanbFa22Hp9.ol99ukmDA(18096));
      }
    }

    /// <summary>
    /// Maps a public identifier to the address of its bundled definition, or returns null when the
    /// identifier is unknown.
    /// </summary>
    public Uri ResolveUri(string fpi)
    {
      // An empty or whitespace identifier returns null without searching the list. A null result
      // means the identifier is not in the catalogue.
      if (string.IsNullOrWhiteSpace(fpi)) return null;
      // SingleOrDefault throws if two entries carry the same identifier under a case-insensitive
      // comparison. Initialize checks only for duplicate addresses, so identifiers must also be
      // kept unique by hand. Entries built without an identifier are never matched here.
      return _files.SingleOrDefault(i => string.Equals(i.FPI, fpi, StringComparison.OrdinalIgnoreCase))?.Uri;
    }

    /// <summary>
    /// Returns the bundled text for an address, or null when the address is null or not in the
    /// catalogue.
    /// </summary>
    public Stream ResolveEntity(Uri uri)
    {
      if (uri == null) return null;
      // Matching uses Uri equality, so the caller's Uri has to compare equal to the one built in
      // Initialize. Before Initialize has run the list is empty and every lookup returns null.
      DtdFile file = _files.SingleOrDefault(i => i.Uri == uri);
      if (file == null) return null;
      // Each call returns a new stream over the stored bytes. Callers can read and dispose it
      // without affecting later lookups of the same address.
      return new MemoryStream(file.Content);
    }

    public DtdFilesCatalog()
    {
      VGBw0HDkD6ecRxNgrT.JDCPMDPGOJLCCBAHKKIFDNEEKBEGIAEIDFEE();
      // The list starts empty. This lets Initialize tell a first call from a repeated one.
      _files = new ObservableCollection<DtdFile>();
    }

    static DtdFilesCatalog()
    {
      VGBw0HDkD6ecRxNgrT.JDCPMDPGOJLCCBAHKKIFDNEEKBEGIAEIDFEE();
      // Holds three identifiers exposed through IgnoredDoctypeFPI. They are set once per process
      // and shared by all instances.
      IgnoredFpis = new string[] { kgbOBx7BanbFa22Hp9.ol99ukmDA(18144), kgbOBx7BanbFa22Hp9.ol99ukmDA(18216), kgbOBx7BanbFa22Hp9.ol99ukmDA(18270) };
    }
  }
}
