/*
 * Builds a DOM tree for the pane's page in a quiet background task on first load, shows it, then
 * navigates to a stream position passed as the second argument. Later arguments navigate directly
 * only once first load has happened; before that, the task's finish callback does the navigating.
 */
using System;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI.Panes;
using Common;
using Common.Res;

namespace Prirodor.UI.DetailedViews
{
  public partial class DomDetailedPane
  {
    private readonly IDomHelper _domHelper;
    private readonly ITaskWorkerFactory _taskWorkerFactory;

    public DomDetailedPane()
    {
      _domHelper = Locator.Instance.GetInstance<IDomHelper>();
      _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();
      InitializeComponent();

      LoadedFirstTime += InitDomTree;
    }

    private void InitDomTree(object sender, EventArgs args)
    {
      // Page is copied into a local, so the work delegate builds from the page as it was when this
      // method ran.
      var p = Page;
      _taskWorkerFactory.Create<Base.Controls.DomNode>(CommonResources.DetailedView_Dom, TaskWorkerAction.None)
        .SetQuiet()
        .DoWork((w, prog) => _domHelper.Create(p))
        .OnFinish(r =>
        {
          _domViewer.Root = r.Result;
          OpenNodeByPageStreamPosition();
        })
        .Run();
    }

    protected override void OnReceiveArguments(params object[] args)
    {
      if (FirstTimeLoaded)
        OpenNodeByPageStreamPosition();
    }

    private void OpenNodeByPageStreamPosition()
    {
      if (Arguments.Length > 1)
      {
        var position = (API.Analysis.StreamPosition)Arguments[1];
        _domViewer.NavigateTo(position);
      }
    }
  }
}
