using System;
using System.IO;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The bundled DTD files, found by public identifier or by address.
    /// </summary>
    public interface IDtdFilesCatalog
    {
        string[] IgnoredDoctypeFPI { get; }
        void Initialize();
        Uri ResolveUri(string fpi);
        Stream ResolveEntity(Uri uri);
    }
}
