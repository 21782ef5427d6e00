/*
 * Runs a code minifier tool. A worker taken from the service locator is the data context and reads
 * its input from the URL text box. Its finish event refreshes the two section headers with size
 * figures. A synchronized scrolling object keeps the original and minified viewers in step; it is
 * disposed on disconnection and rebuilt on reconnection.
 */
using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Base.Scrolling;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Minification;
using System;
using System.Windows;

namespace Prirodor.UI.Tools
{
    /// <summary>
    /// Interaction logic for CodeMinifierNormalControl.xaml
    /// </summary>
    public partial class CodeMinifierNormalControl : ContentPaneUserControl
    {
        private readonly ICodeMinifierToolWorker _toolWorker;
        private SynchronizedScrolling scrolling;

        public CodeMinifierNormalControl()
        {
            _toolWorker = Common.Locator.Instance.GetInstance<ICodeMinifierToolWorker>();
            // The worker becomes the data context before InitializeComponent, so markup bindings
            // resolve against it when they are created.
            DataContext = _toolWorker;
            InitializeComponent();

            Padding = new Thickness(0);
            // Connect comes after InitializeComponent because the named text box exists only once
            // the markup has loaded.
            _toolWorker.Connect(_urlTextBox);
            _toolWorker.WorkerFinish += _toolWorker_WorkerFinish;
            CreateScrolling();
        }

        #region Functions

        public override void OnDisconnection()
        {
            scrolling.Dispose();
            scrolling = null;
        }

        public override void OnReconnection()
        {
            CreateScrolling();
        }

        private void CreateScrolling()
        {
            scrolling = new SynchronizedScrolling(
                new SourceCodeViewerScrollingWrapper(_originalViewer),
                new SourceCodeViewerScrollingWrapper(_resultViewer));
        }

        #endregion

        #region Events

        private void _toolWorker_WorkerFinish(object sender, WorkerFinishEventArgs<CodeMinifierResult> e)
        {
            Update();
        }

        #endregion

        #region Functions

        private void Update()
        {
            var result = _toolWorker.Result;
            // Without a successful result, the headers go back to the bare titles, which clears
            // sizes left from an earlier run.
            if (result == null || !result.Success)
            {
                _originalSection.Header = Common.Res.CommonResources.Title_Original;
                _resultSection.Header = Common.Res.CommonResources.Title_Minified;
                return;
            }
            _originalSection.Header = string.Format("{0} ({1})",
                Common.Res.CommonResources.Title_Original,
                Common.TextHelper.ToSizeString(result.OriginalLength.Value));

            // The fraction is scaled to a percent and rounded to a whole number, so a
            // MinifiedPercent of 0.4237 shows as 42.
            _resultSection.Header = string.Format("{0} ({1}% - {2})",
                Common.Res.CommonResources.Title_Minified,
                Math.Round(result.MinifiedPercent.Value * 100, 0),
                Common.TextHelper.ToSizeString(result.MinifiedLength.Value));
        }

        #endregion
    }
}
