/*
 * Maps named destinations, such as licensing, contact and knowledge-base pages, to integer
 * identifiers.
 */
namespace Prirodor.Base.Support {
    public enum PermalinkUrl {
        Licensing = 49403,
        Contact = 69982,
        KnowledgeBase = 59304,
        KnowledgeBase_ApiCreatingPlugins = 99337,
        KnowledgeBase_ApiPluginsDeployment = 39156,
        KnowledgeBase_ApiProjectSetup = 92247,
        KnowledgeBase_ApiUsingPlugins = 30057,
        KnowledgeBase_GettingStarted = 45482,
        KnowledgeBase_LicenseActivation = 91795,
        KnowledgeBase_ManagingResults = 88621,
        KnowledgeBase_UserInterface = 46831,
        Download = 41511,
        FAQ = 78172,
        Home = 31227,
        /// <summary>
        /// Shares 91795 with KnowledgeBase_LicenseActivation, so the two members are equal and
        /// converting that value back to a name yields only one of them.
        /// </summary>
        LicenseActivation = 91795,
        PrivacyPolicy = 76570,
        ReportBug = 12549,
        UpdateHistory = 65644,
        Twitter = 63395,
        YouTube = 81268,
        YouTubeVideo = 65047,
    }
}
