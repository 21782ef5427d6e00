/*
 * Hosts a browser that shows a site page and can highlight a stream position in it. On first load
 * it highlights when a second argument is present; otherwise it renders the stored source, or it
 * navigates to the page address when that source is blank. Later argument deliveries only
 * re-highlight, and closing the panel disposes the browser.
 */
using System;
using Prirodor.API.Analysis;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.UI.Browsers;
using MoreLinq;

namespace Prirodor.UI.DetailedViews
{
	/// <summary>
	/// Interaction logic for BrowserDetailedPane.xaml
	/// </summary>
	public partial class BrowserDetailedPane
    {

		public BrowserDetailedPane()
		{
			this.InitializeComponent();
			this.LoadedFirstTime += this.Pane_OnLoaded;
		}

        protected override void OnReceiveArguments(params object[] args)
        {
            // Arguments that arrive before the first load are not dropped, because Pane_OnLoaded
            // reads them when it runs.
            if (this.FirstTimeLoaded)
            {
                this.Highlight();
            }
        }

        private void Pane_OnLoaded(object sender, EventArgs eventArgs)
        {
            if (this.Arguments.Length > 1)
            {
                this.Highlight();
            }
            else if (!string.IsNullOrWhiteSpace(this.Page.SourceCode))
            {
                this._browser.LoadHtml(this.Page.SourceCode, this.Page.Url);
            }
            else
            {
                this._browser.Url = this.Page.Uri.ToString();
                this._browser.Go();
            }
        }

	    private void Highlight()
	    {
	        if (this.Arguments.Length > 1)
	        {
	            var arg = (StreamPosition)this.Arguments[1];
	            this._browser.Highlight(this.Page, arg);
	        }
	    }


	    protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
	    {
	        this._browser.Dispose();
	    }
    }
}
