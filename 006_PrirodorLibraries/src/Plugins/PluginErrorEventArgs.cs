/*
 * Carries one plugin failure as event data: the constructor takes the plugin metadata and the
 * thrown exception, rejects null for either, and copies the exception's message and runtime type
 * name into strings with a local timestamp. The properties marked ExportProperty get localized
 * display names from CommonResources and XML element names for export. The Exception object itself
 * is marked XmlIgnore, while its message and type name have their own XML elements. Every setter
 * is private, so the values stay as the constructor set them.
 */
using Prirodor.API;
using Prirodor.API.Export;
using Common.Res;
using System;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Plugins
{
    /// <summary>
    /// Provides the information about plugin error.
    /// </summary>
    public class PluginErrorEventArgs : EventArgs, IExportable
    {
        /// <summary>
        /// Gets the plugin metadata.
        /// </summary>
        [ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.PluginErrorEventArgs_Plugin))]
        [XmlElement("plugin")]
        public PluginMetadata Plugin
        {
            // NoInlining makes each call to this accessor a real method call; the same attribute
            // sits on every accessor and on the constructor in this class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            // Private, so only the constructor assigns Plugin and handlers receiving the args
            // cannot swap it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the exception.
        /// </summary>
        [XmlIgnore]
        public Exception Exception { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        [ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.PluginErrorEventArgs_ErrorMessage))]
        [XmlElement("error-message")]
        public string ErrorMessage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            // Private like the other setters; the text is taken once from the exception and does
            // not follow later changes.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the type of the exception.
        /// </summary>
        [XmlElement("exception-type")]
        [ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.PluginErrorEventArgs_ExceptionType))]
        public string ExceptionType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets date and time of the error.
        /// </summary>
        [ExportProperty]
        [XmlElement("created")]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.PluginErrorEventArgs_Created))]
        public DateTime Created
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginErrorEventArgs"/> class.
        /// </summary>
        /// <param name="plugin">The plugin.</param>
        /// <param name="exception">The exception.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PluginErrorEventArgs(PluginMetadata plugin, Exception exception)
        {
            // Plugin is checked before exception, so when both are null the ArgumentNullException
            // names plugin.
            Plugin = plugin ?? throw new ArgumentNullException(nameof(plugin));
            Exception = exception ?? throw new ArgumentNullException(nameof(exception));
            // Only the outer exception's Message is copied; any inner exception is reachable only
            // through the Exception property.
            ErrorMessage = exception.Message;
            // GetType().Name gives the runtime type's short name without namespace, so a derived
            // exception caught as Exception still reports its own name, for example
            // "InvalidOperationException".
            ExceptionType = exception.GetType().Name;
            // DateTime.Now is local time read when these args are built, not when the exception
            // was thrown.
            Created = DateTime.Now;
        }
    }
}
