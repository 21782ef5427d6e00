using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Web.Html
{
    /// <summary>
    /// Types of HTML events
    /// </summary>
    public enum HtmlEventType
    {
        /// <summary>
        /// Window events
        /// </summary>
        [Display(Name = "HtmlEventType_Window", ResourceType = typeof(CommonResources))]
        Window,

        /// <summary>
        /// Form events
        /// </summary>
        [Display(Name = "HtmlEventType_Form", ResourceType = typeof(CommonResources))]
        Form,

        /// <summary>
        /// Keyboard events
        /// </summary>
        [Display(Name = "HtmlEventType_Keyboard", ResourceType = typeof(CommonResources))]
        Keyboard,

        /// <summary>
        /// Mouse events
        /// </summary>
        [Display(Name = "HtmlEventType_Mouse", ResourceType = typeof(CommonResources))]
        Mouse,

        /// <summary>
        /// Media events
        /// </summary>
        [Display(Name = "HtmlEventType_Media", ResourceType = typeof(CommonResources))]
        Media
    }
}
