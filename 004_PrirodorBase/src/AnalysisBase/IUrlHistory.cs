/*
 * Contract for URL history lists kept per UrlHistoryGroup, with read, add, remove, clear-all
 * operations and a Cleared event.
 */
using System;
using Prirodor.Base.Controls;

namespace Prirodor.Base.AnalysisBase
{
    public interface IUrlHistory
    {
        event EventHandler Cleared;
        void Initialize();
        string[] GetItems(UrlHistoryGroup group);
        void Add(UrlHistoryGroup group, string url);
        void Remove(UrlHistoryGroup group, string url);
        void ClearAll();
    }
}
