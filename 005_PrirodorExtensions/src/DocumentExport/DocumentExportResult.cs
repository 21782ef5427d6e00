using Prirodor.API.Export;
using Prirodor.Libraries.Extensions;
using Common;
using Common.Res;
using System;
using System.ComponentModel.DataAnnotations;
namespace Prirodor.Extensions.DocumentExport
{
    public sealed class DocumentExportResult : DownloadAnalyzerExtensionResult
    {
        
        private readonly DocumentExportResultType _type;
        
        [ExportProperty(Identifier="type")]
        [Display(Name="DocumentExportResult_Type", ResourceType=typeof(CommonResources))]
        public DocumentExportResultType Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _type;
            }
        }
        
        public override string Extension
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                switch (Type)
                {
                    case DocumentExportResultType.Pdf:
                        return "pdf";
                    case DocumentExportResultType.Word:
                        return "docx";
                    case DocumentExportResultType.Excel:
                        return "xlsx";
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DocumentExportResult(string url, DocumentExportResultType type)
        {
            this.Url = url;
            this.Uri = new Uri(url);
            this._type = type;
        }
    }
}
