/*
 * Code-behind for a user control that only initializes its XAML-defined content and adds no
 * behavior.
 */
using Prirodor.API;
using Prirodor.Base;
using Prirodor.Libraries.Http;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.ResultControls
{

    public partial class CertificateControl : UserControl
    {
        public CertificateControl()
        {
            InitializeComponent();
        }
    }

}
