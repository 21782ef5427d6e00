using Prirodor.API;
using Prirodor.Base;
using Prirodor.Base.Mvvm.Projects;
using Prirodor.Libraries.Crypto.KeyAndCertificate;
using Prirodor.Libraries.Http;
using Prirodor.UI.Libraries;
using Prirodor.UI.Main;
using Prirodor.UI.Projects;
using Prirodor.UI.SummaryPages;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.ResultControls
{

    public partial class CertificateControl : UserControl
    {
        /// <summary>
        /// Shows a certificate result. The code-behind only loads the markup and holds no logic of
        /// its own.
        /// </summary>
        public CertificateControl()
        {
            InitializeComponent();
        }
    }

}
