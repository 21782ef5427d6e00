/*
 * Edits a sitemap URL source. The control registers its text box for status display and requires
 * the entered value to be a URL or a file path before a run. It also limits clipboard pickup to
 * text ending in .xml, while the run, stop and status flow comes from UrlSourceControl.
 */
using System;
using System.Windows.Controls;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Urls;
using Common;

namespace Prirodor.UI.Urls {
   public partial class SitemapUrlSourceControl : UrlSourceControl {
      /// <summary>
      /// SitemapSource casts InputUrl directly, so a mismatched source type fails with
      /// InvalidCastException.
      /// </summary>
      public override UrlSourceType Type { get { return UrlSourceType.Sitemap; } }
      SitemapUrlSource SitemapSource { get { return (SitemapUrlSource)InputUrl; } }

      public SitemapUrlSourceControl() {
         InitializeComponent();
         // This must run after InitializeComponent, because _urlTextBox exists only then; without
         // it the base control shows no load status.
         Connect(_urlTextBox);
      }

      protected override bool SetupBeforeRun() {
         // Always returns true, so it never cancels Run; it only settles the text box before
         // loading starts.
         _urlTextBox.CancelClipboard();
         _urlTextBox.AddToHistory();
         return true;
      }

      protected override bool ValidateInput(out string error) {
         if (!TextHelper.IsUrl(SitemapSource.SitemapUrl) && !TextHelper.IsFilePath(SitemapSource.SitemapUrl)) {
            error = LocalizationHelper.InvalidUrlOrFilePath(SitemapSource.SitemapUrl);
            return false;
         }

         error = null;
         return true;
      }

      protected override void UrlTextBox_OnClipboardTextValid(object sender, ClipboardTextEventArgs e) {
         base.UrlTextBox_OnClipboardTextValid(sender, e);

         // The base check runs first. For example, "…/sitemap.XML" still passes, because the
         // suffix test ignores case.
         e.IsValid = e.IsValid && e.Text.EndsWith(".xml", StringComparison.OrdinalIgnoreCase);
      }
   }
}
