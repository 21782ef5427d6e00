using System;
using System.ComponentModel.Composition;

namespace Prirodor.API
{
    /// <summary>
    /// Provides details about the plugin package.
    /// </summary>
    [InheritedExport(typeof(PackageDetails))]
    public abstract class PackageDetails
    {
        /// <summary>
        /// Gets the description of the plugin package.
        /// </summary>
        public string Description { get; protected set; }
        /// <summary>
        /// Gets the information about the package author.
        /// </summary>
        public string Author { get; protected set; }
        /// <summary>
        /// Gets the URI of the author website.
        /// </summary>
        public Uri AuthorWebsite { get; protected set; }
        /// <summary>
        /// Gets the EULA agreement format and data.
        /// </summary>
        public PackageEula Eula { get; protected set; }
    }
}
