/*
 * Location groups passed to the IFileManager and ITaskWorker dialog calls.
 */
using Prirodor.API;

namespace Prirodor.Base.IO
{
	/// <summary>
	/// Values are implicit, from 0 for Project to 30 for Text, and each XmlEnumValue repeats its
	/// member's position. A new member therefore goes at the end, since inserting one earlier would
	/// shift every later implicit value away from its XmlEnumValue number.
	/// </summary>
	public enum LocationGroup
	{
		[XmlEnumValue(0)]
		Project,

		[XmlEnumValue(1)]
		AnalysisData,

		[XmlEnumValue(2)]
		ExportUrls,

		[XmlEnumValue(3)]
		Certificate,

		[XmlEnumValue(4)]
		PluginExport,

		[XmlEnumValue(5)]
		ProjectTemplate,

		[XmlEnumValue(6)]
		Report,

		[XmlEnumValue(7)]
		ReportSetup,

		[XmlEnumValue(8)]
		CssSheet,

		[XmlEnumValue(9)]
		Download,

        [XmlEnumValue(10)]
        SpellcheckSuggestions,

        [XmlEnumValue(11)]
        Sitemap,

        [XmlEnumValue(12)]
        InitializationBackupFile,

        [XmlEnumValue(13)]
        Image,

        [XmlEnumValue(14)]
        Export,

        [XmlEnumValue(15)]
        ExportDir,

        [XmlEnumValue(16)]
        Strings,

        [XmlEnumValue(17)]
        SpellcheckDictionary,

        [XmlEnumValue(18)]
        Plugins,

        [XmlEnumValue(19)]
        Sound,

        [XmlEnumValue(20)]
        Source,

        [XmlEnumValue(21)]
        InputUrlsFile,

        [XmlEnumValue(22)]
        License,

        [XmlEnumValue(23)]
        Settings,

        [XmlEnumValue(24)]
        Logo,

        [XmlEnumValue(25)]
        Whois,

        [XmlEnumValue(26)]
        Minifier,

        [XmlEnumValue(27)]
        Feedback,

        [XmlEnumValue(28)]
        DataUrl,

        [XmlEnumValue(29)]
        Dns,

        [XmlEnumValue(30)]
        Text,
    }
}
