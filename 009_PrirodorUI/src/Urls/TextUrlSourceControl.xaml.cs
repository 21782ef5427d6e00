/*
 * Text-list URL source control: it reports Type as Text and never calls Connect, so the base skips
 * all status updates for it.
 */
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Urls;

namespace Prirodor.UI.Urls {
   public partial class TextUrlSourceControl : UrlSourceControl {
      public override UrlSourceType Type { get { return UrlSourceType.Text; } }
      public TextUrlSource TextInputUrl { get { return (TextUrlSource)InputUrl; } }

      public TextUrlSourceControl() {
         InitializeComponent();
      }
   }
}
