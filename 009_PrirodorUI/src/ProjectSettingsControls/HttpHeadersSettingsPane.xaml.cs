/*
 * Code-behind for a pane that edits the project's outgoing HTTP header settings. It exposes a
 * fixed list of three Accept-Encoding tokens. It appends a blank custom header on demand and
 * removes a header when that header's control raises its remove event. It also keeps the optional
 * Date and If-Modified-Since settings in step with the check state of their date inputs: checking
 * fills a null value with today, and unchecking clears it to null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Prirodor.Base;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Projects;
using Prirodor.UI.Controls;
using Common;
using DevComponents.WpfEditors;

namespace Prirodor.UI.ProjectSettingsControls
{
    public partial class HttpHeadersSettingsPane
    {
        /// <summary>
        /// Accept-Encoding values offered by the pane.
        /// </summary>
        private static class Encodings
        {
            public const string GZip = "gzip";
            public const string Deflate = "deflate";
            public const string Brotli = "br";
        }

        /// <summary>
        /// Shared by every instance of the pane, and ordered gzip, deflate, br.
        /// </summary>
        public static readonly List<string> AcceptEncodingsList = new List<string>
        {
            Encodings.GZip,
            Encodings.Deflate,
            Encodings.Brotli
        };

        public HttpHeadersSettingsPane()
        {
            InitializeComponent();
        }

        private void OnAddHeaderButtonClick(object sender, RoutedEventArgs e)
        {
            // The new header starts blank, so the section is expanded and the pane is scrolled to
            // the end to bring the new row into view.
            SiteAnalyzer.Project.Settings.CustomHeaders.Add(new CustomHeader());

            _customHeaderSection.IsExpanded = true;

            AppHub.ScrollToEnd();

            e.Handled = true;
        }

        private void CustomHeader_OnRemove(object sender, EventArgs e)
        {
            // The sender is cast directly, so any sender other than a CustomHeaderControl throws
            // InvalidCastException.
            CustomHeader header = ((CustomHeaderControl) sender).Header;
            SiteAnalyzer.Project.Settings.CustomHeaders.Remove(header);
        }

        private void OnDateEnabled(object sender, RoutedEventArgs e)
        {
            if (_dateDateTimeInput.LockUpdateChecked)
            {
                // A date that is already set is kept when the box is checked again. Only a null
                // date is filled, with today's local date at midnight.
                if (SiteAnalyzer.Project.Settings.Date == null)
                {
                    SiteAnalyzer.Project.Settings.Date = DateTime.Today;
                }
            }
            else
            {
                SiteAnalyzer.Project.Settings.Date = null;
            }
        }

        private void OnIfModifiedSinceEnabled(object sender, RoutedEventArgs e)
        {
            if (_ifModifiedSinceDateTimeInput.LockUpdateChecked)
            {
                if (SiteAnalyzer.Project.Settings.IfModifiedSince == null)
                {
                    SiteAnalyzer.Project.Settings.IfModifiedSince = DateTime.Today;
                }
            }
            else
            {
                // Unchecking stores null rather than a date, so the setting's checked state and
                // its value stay tied together.
                SiteAnalyzer.Project.Settings.IfModifiedSince = null;
            }
        }
    }
}
