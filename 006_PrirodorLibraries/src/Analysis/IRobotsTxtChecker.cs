using System;
using Prirodor.API.Load;
using Prirodor.Libraries.Web.Robots;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Tells what the robots.txt of a URL's host allows for it.
    /// </summary>
    public interface IRobotsTxtChecker
    {
        IndexRestriction IsAllowed(Uri url, out RobotsFile robotsFile);
    }
}
