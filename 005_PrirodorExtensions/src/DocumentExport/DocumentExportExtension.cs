using Prirodor.API.Export;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic.Implementations.Analysis;
using Common;
using Common.Res;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
namespace Prirodor.Extensions.DocumentExport
{
    public sealed class DocumentExportExtension : AnalysisExtensionWorker<DocumentExportResult>, IDocumentExportExtension
    {
        
        private ImageSource _icon;
        
        private readonly INavigation _navigation;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DocumentExportExtension(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, INetProvider netProvider, IOptionsManager optionsManager, IResourcesCache resourcesCache, INavigation navigation) : base(appHub, errorsManager, dialogHelper, applicationLog, netProvider, optionsManager, resourcesCache, CommonResources.DocumentExportExtension_Name)
        {
            this._navigation = navigation;
        }
        
        public override string Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return CommonResources.DocumentExportExtension_Description;
            }
        }
        
        public override ImageSource Icon
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._icon == null))
                {
                    this._icon = Prirodor.Base.UI.VectorIcons.ToImageSource(Prirodor.Base.UI.VectorIcon.DocumentExport);
                }
                return this._icon;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override WorkerResult<IAnalyzerExtensionResult[]> DoWork(WorkerStart<AnalyzerExtensionRun, IAnalyzerExtensionResult[]> start)
        {
            DocumentExportSetup setup = (DocumentExportSetup)start.Parameter.Setup;
            List<DocumentExportResult> results = new List<DocumentExportResult>();
            this.SetStart(((setup.PdfUrls.Count + setup.WordUrls.Count) 
                        + setup.ExcelUrls.Count));
            this.Process<DocumentExportResult>(results, start.Parameter.Settings, setup.PdfUrls, DocumentExportResultType.Pdf);
            this.Process<DocumentExportResult>(results, start.Parameter.Settings, setup.WordUrls, DocumentExportResultType.Word);
            this.Process<DocumentExportResult>(results, start.Parameter.Settings, setup.ExcelUrls, DocumentExportResultType.Excel);
            return this.CreateResult(start, results.Cast<IAnalyzerExtensionResult>().ToArray());
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IAnalyzerExtensionSetup Setup(AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled)
        {
            return SetupWindow.OpenDialog(data, setup, out canceled);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ShowResults(IAnalyzerExtensionResult[] results)
        {
            this._navigation.Open(typeof(ResultsPane), null, new object[] {
                        results});
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override T CreateResult<T>(string url, params object[] args)
        {
            return (T)(object)new DocumentExportResult(url, (DocumentExportResultType)args[0]);
        }
    }
}
