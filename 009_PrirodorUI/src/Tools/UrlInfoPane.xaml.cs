/*
 * Splits a URL typed by the user into its parts when the Split command runs. The command is
 * enabled only while the URL text box reports valid input. Running it checks the text again, adds
 * it to the box's history and builds a UrlInfo from it. The pane then fills in domain data through
 * the domain helper and publishes the result through ResultUrl for the XAML to display.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;

namespace Prirodor.UI.Tools;

/// <summary>
/// Analyzes URLs.
/// </summary>
public partial class UrlInfoPane {
	/// <summary>
	/// The routed command bound in XAML, with ValidCanExecute deciding whether it is enabled and
	/// SplitExecuted doing the work.
	/// </summary>
	public static readonly RoutedUICommand Split = new("Split", "Split", typeof(UrlInfoPane));
	/// <summary>
	/// Defaults to an empty string, so the input starts empty rather than null.
	/// </summary>
	public static readonly DependencyProperty InputUrlProperty = DependencyProperty.Register(nameof(InputUrl), typeof(string), typeof(UrlInfoPane), new PropertyMetadata(string.Empty));
	public static readonly DependencyProperty ResultUrlProperty = DependencyProperty.Register(nameof(ResultUrl), typeof(UrlInfo), typeof(UrlInfoPane), new PropertyMetadata(null));
	public string InputUrl { [MethodImpl(MethodImplOptions.NoInlining)]get=> GetValue(InputUrlProperty) as string; [MethodImpl(MethodImplOptions.NoInlining)]set=> SetValue(InputUrlProperty, value); }
	/// <summary>
	/// The setter is private, so only SplitExecuted can publish a result, while bindings can only
	/// read it.
	/// </summary>
	public UrlInfo? ResultUrl { [MethodImpl(MethodImplOptions.NoInlining)]get=> GetValue(ResultUrlProperty) as UrlInfo; [MethodImpl(MethodImplOptions.NoInlining)]private set=> SetValue(ResultUrlProperty, value); }
	private readonly IDialogHelper dialog;
	private readonly IDomainHelper helper;
	[MethodImpl(MethodImplOptions.NoInlining)]public UrlInfoPane() {
		dialog = Locator.Instance.GetInstance<IDialogHelper>();
		helper = Locator.Instance.GetInstance<IDomainHelper>();
		InitializeComponent();
		Padding = new Thickness(0);
	}

	/// <summary>
	/// Uses the text box's own validity, so the command is disabled for input the box rejects.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]private void ValidCanExecute(object sender, CanExecuteRoutedEventArgs e) {
		e.CanExecute = _urlTextBox!.IsValid;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]private void SplitExecuted(object sender, ExecutedRoutedEventArgs e) {
		_urlTextBox!.CancelClipboard();
		// A second check with TextHelper guards the Uri constructor, which throws on malformed
		// strings, and stops with a dialog naming the bad input.
		if (!TextHelper.IsUrl(InputUrl)) {
			dialog.ShowStop(LocalizationHelper.InvalidUrl(InputUrl), CommonResources.Title_UrlInfo);
			return;
		}

		// History is recorded only for input that passed the check.
		_urlTextBox.AddToHistory();
		var url = new UrlInfo(new Uri(InputUrl));
		url.UpdateDomain(helper);
		// ResultUrl is assigned after UpdateDomain, so bound views receive the object with its
		// domain data already filled in.
		ResultUrl = url;
	}
}
