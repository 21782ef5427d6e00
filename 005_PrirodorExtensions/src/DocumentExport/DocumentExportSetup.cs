using Prirodor.Libraries.Extensions;
using Common;
using Common.Res;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.CodeDom.Compiler;
namespace Prirodor.Extensions.DocumentExport
{
    public sealed class DocumentExportSetup : IAnalyzerExtensionSetup, INotifyPropertyChanged, IDataErrorInfo
    {
        
        private readonly ObservableCollection<string> _pdfUrls;
        
        private readonly ObservableCollection<string> _wordUrls;
        
        private readonly ObservableCollection<string> _excelUrls;
        
        private PropertyChangedEventHandler _propertyChanged;
        
        public ObservableCollection<string> PdfUrls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _pdfUrls;
            }
        }
        
        public ObservableCollection<string> WordUrls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _wordUrls;
            }
        }
        
        public ObservableCollection<string> ExcelUrls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _excelUrls;
            }
        }
        
        public DataOption DataOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                throw new NotSupportedException();
            }
        }
        
        public string this[string columnName]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
        
        public string Error
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current = this._propertyChanged;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, combined, previous);
                }
                while ((current != previous));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current = this._propertyChanged;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler removed = (PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, removed, previous);
                }
                while ((current != previous));
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IAnalyzerExtensionSetup Clone()
        {
            DocumentExportSetup clone = new DocumentExportSetup();
            CollectionsHelper.AddRange<string>(clone.PdfUrls, this.PdfUrls);
            CollectionsHelper.AddRange<string>(clone.WordUrls, this.WordUrls);
            CollectionsHelper.AddRange<string>(clone.ExcelUrls, this.ExcelUrls);
            return clone;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DocumentExportSetup()
        {
            this._pdfUrls = new ObservableCollection<string>();
            this._wordUrls = new ObservableCollection<string>();
            this._excelUrls = new ObservableCollection<string>();
        }
    }
}
