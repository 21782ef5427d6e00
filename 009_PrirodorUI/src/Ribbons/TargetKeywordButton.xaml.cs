/*
 * Ribbon button that toggles one keyword in the current project's target-keyword list. The Keyword
 * dependency property drives it: each change calls UpdateKeyword, which checks case-insensitively
 * whether the keyword is already a target and switches the header, tooltip and icon between add
 * and remove forms. A click adds or removes the matching entry, refreshes the same visuals and
 * shows a notification. Both services are resolved before InitializeComponent, so they are already
 * set if Keyword changes while the markup loads.
 */
using System;
using System.Linq;
using System.Windows;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base.UI;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Projects;
using Prirodor.Base.Options;
using Common.Res;
using Prirodor.Base.App;
using Common;

namespace Prirodor.UI.Ribbons
{
	public partial class TargetKeywordButton
	{
		public static readonly DependencyProperty KeywordProperty;

		private readonly IAppHub AppHub;

		private readonly ISiteAnalyzer _siteAnalyzer;

		public string Keyword
		{
			get => GetValue(KeywordProperty) as string;
			set => SetValue(KeywordProperty, value);
		}

		private ISiteAnalyzer SiteAnalyzer
		{
			get => _siteAnalyzer;
		}

		public TargetKeywordButton()
		{
			AppHub = Locator.Instance.GetInstance<IAppHub>();
			_siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();

			InitializeComponent();

			Click += TargetKeywordButton_Click;
		}

		static TargetKeywordButton()
		{
			KeywordProperty = DependencyProperty.Register(
				nameof(Keyword),
				typeof(string),
				typeof(TargetKeywordButton),
				new PropertyMetadata(KeywordChanged));
		}

		/// <summary>
		/// The property is registered with this type as owner, so d is a TargetKeywordButton here.
		/// </summary>
		private static void KeywordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as TargetKeywordButton).UpdateKeyword();
		}

		private void UpdateKeyword()
		{
			// A null keyword leaves the current header, tooltip and icon as they were.
			if (Keyword != null)
			{
				// Matching ignores case, so a stored entry "Shoes" makes Keyword "shoes" count as
				// a target.
				var isTarget = SiteAnalyzer.Project.Settings.TargetKeywords.Any((item) => String.Equals(item.Keyword, Keyword, StringComparison.OrdinalIgnoreCase));

				var text = isTarget ? CommonResources.Title_RemoveTargetKeyword : CommonResources.Title_AddTargetKeyword;

				Header = text;
				_toolTip.Header = text;
				_toolTip.Text = isTarget ? CommonResources.Help_RemoveTargetKeyword : CommonResources.Help_AddTargetKeyword;

				Image = VectorIcons.ToImage(isTarget ? VectorIcon.Cancel : VectorIcon.AddCircle, VectorIconSize.S16);
			}
		}

		private void TargetKeywordButton_Click(object sender, RoutedEventArgs e)
		{
			var targetList = SiteAnalyzer.Project.Settings.TargetKeywords;

			// Uses the same case-insensitive rule as UpdateKeyword, so the label shown and the
			// action taken agree.
			var targetKeyword = targetList.FirstOrDefault((item) => String.Equals(item.Keyword, Keyword, StringComparison.OrdinalIgnoreCase));

			// Not found means add, and the new entry keeps the Keyword casing as given.
			if (targetKeyword == null)
				targetList.Add(new TargetKeyword { Keyword = Keyword });
			else
				targetList.Remove(targetKeyword);

			// Refreshing after the change makes the button now offer the opposite action.
			UpdateKeyword();

			// targetKeyword still holds the lookup made before the change, so null here means an
			// add just happened.
			AppHub.ShowNotification(targetKeyword == null ? CommonResources.Notification_AddedTargetKeyword : CommonResources.Notification_RemovedTargetKeyword);
		}
	}
}
