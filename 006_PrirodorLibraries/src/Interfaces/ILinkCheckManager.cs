using System.Collections.Generic;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Projects;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Checks the links found on the analysed pages.
    /// </summary>
    public interface ILinkCheckManager
    {
        bool IsRunning { get; }
        int CountToCheck { get; }
        bool Canceled { get; }

        void Add(IEnumerable<IHasLinks> items, SitePage page);
        void RecheckSync(LinkCheck item, ProjectSettings settings, int? repeatCount = null);
        void RecheckAsync(IEnumerable<ILinkCheck> linkChecks, ProjectSettings settings = null);
        bool WaitForFinish(int timeout = int.MaxValue);
    }
}
