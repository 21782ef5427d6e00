namespace Prirodor.UI.SettingsControls
{
	/// <summary>
	/// Tags of the application settings nodes, used to open a settings pane by navigation.
	/// </summary>
	public enum Setting
	{
		PublicSuffixList,
		SearchEngines,
		SpellcheckDictionaries,
		DnsLists,
		Plugins,
		InitializationErrors
	}
}
