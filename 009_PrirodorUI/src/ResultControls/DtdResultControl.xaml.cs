/*
 * Shows the page source at a DTD validation result's source position each time the control's data
 * context changes.
 */
using Prirodor.Base;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using System.Windows;

namespace Prirodor.UI.ResultControls
{
    public partial class DtdResultControl 
    {
        private DtdValidationResult Item => DataContext as DtdValidationResult;

        public DtdResultControl()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }
        
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null or non-matching data context empties the viewer instead of leaving source
            // from the previous result on screen.
            _sourceCodeViewer.SourceCode = Item != null ? Item.Page.GetSourceCode(Item.SourcePosition) : string.Empty;
        }

    }

}
