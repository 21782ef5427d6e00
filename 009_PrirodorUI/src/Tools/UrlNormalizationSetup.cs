/*
 * Holds the URL normalizer's options in a bindable form: a settings value plus two text fields for
 * directory indexes and excluded parameters. Each setter raises PropertyChanged only when the
 * value actually changes. CreateNormalization turns both text fields into lists and passes them,
 * with the settings, to a new UrlNormalization.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Urls;
using Common;
using JetBrains.Annotations;

namespace Prirodor.UI.Tools;

public sealed class UrlNormalizationSetup : INotifyPropertyChanged {
	private UrlNormalizationSettings mSettings;
	private string? mDirectoryIndexes;
	private string? mExcludeParameters;
	/// <summary>
	/// The inequality check stops setting an equal value from raising a change notification.
	/// </summary>
	public UrlNormalizationSettings Settings { [MethodImpl(MethodImplOptions.NoInlining)]get=> mSettings; [MethodImpl(MethodImplOptions.NoInlining)]set { if (value != mSettings) { mSettings = value; Notify(); } } }
	public string? DirectoryIndexes { [MethodImpl(MethodImplOptions.NoInlining)]get=> mDirectoryIndexes; [MethodImpl(MethodImplOptions.NoInlining)]set { if (value != mDirectoryIndexes) { mDirectoryIndexes = value; Notify(); } } }
	public string? ExcludeParameters { [MethodImpl(MethodImplOptions.NoInlining)]get=> mExcludeParameters; [MethodImpl(MethodImplOptions.NoInlining)]set { if (value != mExcludeParameters) { mExcludeParameters = value; Notify(); } } }
	public event PropertyChangedEventHandler? PropertyChanged;
	[MethodImpl(MethodImplOptions.NoInlining)]public UrlNormalization CreateNormalization() {
		// The argument order is excluded parameters first and then directory indexes, the reverse
		// of the order the fields are declared.
		return new UrlNormalization(Settings, TextHelper.DeserializeList(ExcludeParameters!), TextHelper.DeserializeList(DirectoryIndexes!));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[NotifyPropertyChangedInvocator]
	private void Notify([CallerMemberName] string? propertyName = null) {
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
