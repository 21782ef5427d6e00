using System;
using System.Collections.ObjectModel;
using Prirodor.Base.Model;
using Prirodor.Libraries.Web.Minification;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Minifies a list of URLs or files one after another.
    /// </summary>
    public interface ICodeMinifierWorker : IWorker<string[], CodeMinifierResult, NoWorkerType>
    {
        ObservableCollection<CodeMinifierResult> Collection { get; }
        bool CanSave();
        void Save(Func<CodeMinifierResult, bool> funcMethod);
    }
}
