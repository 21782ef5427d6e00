/*
 * Manages DataFilterFile items: Save and Delete take one item, and GetForType returns an array of
 * them for a Type.
 */
using System;

namespace Prirodor.Base.DataFilters
{
    public interface IDataFilterManager
    {
        void Initialize();
        void Save(DataFilterFile item);
        void Delete(DataFilterFile item);
        DataFilterFile[] GetForType(Type type);
    }
}
