/*
 * Parsed DOCTYPE of a page: the raw declaration plus its parts, such as root element, public or
 * system type, FPI and URI.
 */
using System;
using Prirodor.API.Html;

namespace Prirodor.API.Content
{
    public interface IDoctypeDeclaration : IExportable
    {
        string Declaration { get; }
        bool Parsed { get; }
        bool IsHtml5 { get; }
        string RootElement { get; }
        DtdType? Type { get; }
        string FPI { get; }
        string Uri { get; }
        /// <summary>
        /// Nullable, so a third state besides true and false can be reported.
        /// </summary>
        bool? RegisteredOwner { get; }
        string OwnerIdentifier { get; }
        string Class { get; }
        string Description { get; }
        string Language { get; }
    }
}
