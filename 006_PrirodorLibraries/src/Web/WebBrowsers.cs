using System;
using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Web
{

    /// <summary>
    /// Supported web browsers
    /// </summary>
    [Flags]
    public enum WebBrowsers
    {
        /// <summary>
        /// Unsupported (unknown)
        /// </summary>
        [Display(Name = "WebBrowsers_None", ResourceType = typeof(CommonResources))]
        None = 0,

        /// <summary>
        /// All supported web browsers
        /// </summary>
        [Display(Name = "WebBrowsers_All", ResourceType = typeof(CommonResources))]
        All = Chrome | InternetExplorer | Firefox | Safari | Opera,

        /// <summary>
        /// Google Chrome
        /// </summary>
        [Display(Name = "WebBrowsers_Chrome", ResourceType = typeof(CommonResources))]
        Chrome = 1,

        /// <summary>
        /// Microsoft Internet Explorer
        /// </summary>
        [Display(Name = "WebBrowsers_InternetExplorer", ResourceType = typeof(CommonResources))]
        InternetExplorer = 2,

        /// <summary>
        /// Mozilla Firefox
        /// </summary>
        [Display(Name = "WebBrowsers_Firefox", ResourceType = typeof(CommonResources))]
        Firefox = 4,

        /// <summary>
        /// Apple Safari
        /// </summary>
        [Display(Name = "WebBrowsers_Safari", ResourceType = typeof(CommonResources))]
        Safari = 8,

        /// <summary>
        /// Opera
        /// </summary>
        [Display(Name = "WebBrowsers_Opera", ResourceType = typeof(CommonResources))]
        Opera = 16
    }
}
