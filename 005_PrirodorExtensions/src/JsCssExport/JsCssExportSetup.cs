/*
 * Holds four on/off switches that choose whether in-page and imported CSS and JavaScript are
 * exported, in a form that bound UI can observe and validate. The constructor turns all four on.
 * Each setter stores a new value and raises PropertyChanged only when the value differs, passing
 * the property name from Res. Clone copies the four values into a fresh instance. Validation
 * always reports no errors, and DataOption throws when read.
 */
namespace Prirodor.Extensions.JsCssExport
{
    using Prirodor.Libraries.Extensions;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public sealed class JsCssExportSetup : IAnalyzerExtensionSetup, INotifyPropertyChanged, IDataErrorInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsCssExportSetup()
        {
            // All switches default to on, so a new setup exports every kind of CSS and JavaScript.
            _InPageCss = true;
            _ImportedCss = true;
            _InPageJs = true;
            _ImportedJs = true;
        }

        private bool _InPageCss;
        private bool _ImportedCss;
        private bool _InPageJs;
        private bool _ImportedJs;

        /// <summary>
        /// Values go through the public setters, but the new object has no PropertyChanged
        /// subscribers yet, so no notifications reach anyone; later edits to the copy leave this
        /// instance untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IAnalyzerExtensionSetup Clone() => new JsCssExportSetup {
            InPageCss = InPageCss,
            ImportedCss = ImportedCss,
            InPageJs = InPageJs,
            ImportedJs = ImportedJs
        };

        public DataOption DataOption
        {
            // Every read throws NotSupportedException, so callers must not query this on this
            // setup.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { throw new System.NotSupportedException(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            // The null-conditional call skips raising when no handler is attached.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool InPageCss
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _InPageCss; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writing the same value, such as true over true, raises nothing; the Res name
                // passed below replaces the caller name the default would supply.
                if (value != _InPageCss)
                {
                    _InPageCss = value;
                    OnPropertyChanged(Res.P_InPageCss);
                }
            }
        }

        public bool ImportedCss
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ImportedCss; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _ImportedCss)
                {
                    _ImportedCss = value;
                    OnPropertyChanged(Res.P_ImportedCss);
                }
            }
        }

        public bool InPageJs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _InPageJs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _InPageJs)
                {
                    _InPageJs = value;
                    OnPropertyChanged(Res.P_InPageJs);
                }
            }
        }

        public bool ImportedJs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ImportedJs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _ImportedJs)
                {
                    _ImportedJs = value;
                    OnPropertyChanged(Res.P_ImportedJs);
                }
            }
        }

        public string this[string columnName]
        {
            // Null for every column means no property ever reports a validation error.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public string Error
        {
            // Null means the object as a whole never reports an error.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
    }
}
