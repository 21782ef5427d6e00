using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using Prirodor.Base.App;
using Prirodor.Libraries.Plugins;
using Prirodor.Logic.Implementations.Base;
using Prirodor.Logic.Implementations.Plugins;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Base.IO;
using Common.Cmd;
using Common.Res;
using Common;
using Prirodor.Base.Options;
using Prirodor.Logic.Implementations;

namespace Prirodor.PluginPacker {
    /// <summary>
    /// Pack plugins.
    /// </summary>
    internal class Program {
        // Private constants -----------------------------------------------------
        private const int ErrorFileNotFound = 2;
        /// <summary>
        /// Exit codes returned to the caller; each failure path below maps to one of these values.
        /// </summary>
        private const int ErrorSourceDirectoryNotFound = 3;
        private const int ErrorDirectoryOrFilesMissed = 13;
        private const int ErrorInvalidPluginPackageData = 160;

        // Private objects -------------------------------------------------------
        private static readonly Regex           m_filesFilterRegex  = new Regex(@"^\*\.(\w+)$", RegexOptions.Compiled);
        private static readonly List<CmdArgumentDefinition> m_argumentDefinitions = new List<CmdArgumentDefinition>();
        private static readonly CmdArgumentParser m_cmdArgumentParser;
        /// <summary>
        /// Shared target that the argument handlers fill in before the package is generated.
        /// </summary>
        private static readonly PluginPackageInfo m_packageInfo = new PluginPackageInfo();
        private static readonly CmdArgumentDefinition m_directoryArgumentDefinition;
        private static readonly CmdArgumentDefinition m_filesArgumentDefinition;

        // Private variables -----------------------------------------------------
        static private string m_sourceDirectory;
        /// <summary>
        /// Starts empty rather than null, so ResolveFiles can test Length to tell whether explicit
        /// files were given.
        /// </summary>
        static private string[] m_fileNames = new string[0];
        static private string[] m_fileFilters = new string[0];

        // Static methods --------------------------------------------------------
        /// <summary>
        /// Entry point: the arguments go to the parser, and every path ends through Exit.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        static private void Main( string[] args ) {
            OnProcessingRequired( args );
        }

        #region OnProcessingRequired(...)
        /// <summary>
        /// On processing required.
        /// </summary>
        /// <param name="args">Defined arguments as array of string.</param>
        static private void OnProcessingRequired( string[] args ) {
            // Parses the arguments only. The handlers run later, in Invoke, after the check for
            // missing arguments.
            var allArguments = m_cmdArgumentParser.Parse( args );
            // make sure that we have at least
            m_cmdArgumentParser.WriteLine( CommonResources.PluginPacker_Text_CheckingParameters );
            // At least one of the directory or files arguments must be present, or there is
            // nothing to resolve files from.
            m_cmdArgumentParser.CheckMissingArguments( allArguments, new[] { m_directoryArgumentDefinition, m_filesArgumentDefinition } );
            // process arguments
            m_cmdArgumentParser.Invoke( allArguments );
            // try resolve files
            m_cmdArgumentParser.WriteLine( CommonResources.PluginPacker_Text_ResolvingFiles );
            // Must run after Invoke, because it relies on m_sourceDirectory, m_fileNames and
            // m_fileFilters being set by the handlers.
            ResolveFiles();
            // write info
            m_cmdArgumentParser.WriteLine( CommonResources.PluginPacker_Text_CreatingPackage );
            try {
                // Only the date part in UTC is stored, so packages built on the same UTC day get
                // the same Created value.
                m_packageInfo.Created = DateTime.UtcNow.Date;

                // init system
                // The main program passes its trial days here, whose hidden constants stand in as 0.
                var softwareDefaults = new SoftwareDefaults( 0 );
                var storageProvider = new StorageProvider( softwareDefaults );
                var initManager = new InitializationManager( storageProvider );
                var appTemp = new AppTemp( storageProvider );
                var optionsManager = new OptionsManager( storageProvider, initManager );
                // The options managers are initialized before PluginsManager is built from them.
                // Keep this order.
                optionsManager.Initialize();
                var optionsBaseManager = new OptionsBaseManager( optionsManager );
                optionsBaseManager.Initialize();
                // packs
                string packageFilePath = PluginDeploy.GeneratePackage(
                    new PluginsManager( softwareDefaults, storageProvider, appTemp, initManager, new AppHub( optionsManager ) ),
                    softwareDefaults, appTemp, m_packageInfo, Environment.CurrentDirectory, m_fileNames );

                m_cmdArgumentParser.WriteLine( CommonResources.PluginPacker_Text_PackageCreated, packageFilePath );
            }
            catch ( Exception ex ) {
                m_cmdArgumentParser.WriteError( ex.Message );
                // Any failure while building the package ends the process with code 1, which
                // differs from the argument error codes.
                Exit( 1 );
            }

            // Success exits explicitly with 0 instead of returning.
            Environment.Exit( 0 );
        }
        #endregion

        /// <summary>
        /// Resolves files.
        /// </summary>
        static private void ResolveFiles() {

            // if directory specified but files not determined, try resolve all files in directory
            if ( m_fileNames.Length == 0 ) {
                // This is reached only when no explicit files were given, so the directory
                // argument supplied the path. Only the top level is listed, not subfolders.
                m_fileNames = Directory.GetFiles( m_sourceDirectory );
                // An empty directory ends the process here, before any filter is applied.
                if ( m_fileNames.Length == 0 ) {
                    m_cmdArgumentParser.WriteError( CommonResources.PluginPacker_Text_NoFiles );
                    Exit( ErrorDirectoryOrFilesMissed );
                }
            }

            // if filter determined, filter resolved files
            if ( m_fileFilters.Length != 0 ) {
                List<string> filtered = new List<string>();
                foreach ( var file in m_fileNames ) {
                    // The filter holds a lowercased extension without a dot, and the match is a
                    // case-sensitive suffix test. For example, filter "dll" matches "a.dll" and
                    // also "xdll", but not "a.DLL".
                    if ( m_fileFilters.Any( m => file.EndsWith( m ) ) ) {
                        filtered.Add( file );
                    }
                }
                // Filters apply to explicitly listed files as well as to files found in a
                // directory.
                m_fileNames = filtered.ToArray();
                // If every file is filtered out, this uses the same exit code as finding no files
                // at all.
                if ( m_fileNames.Length == 0 ) {
                    m_cmdArgumentParser.WriteError( CommonResources.PluginPacker_Text_NoFilesLeft );
                    Exit( ErrorDirectoryOrFilesMissed );
                }
            }
        }

        /// <summary>
        /// Called on passing required arguments.
        /// </summary>
        /// <param name="argument">The argument.</param>
        static private void OnPackageIdArgumentPass( CmdArgument argument ) {
            try {
                // Any exception from reading the value is reported as invalid package data, not as
                // a crash.
                m_packageInfo.PackageId = argument.Values[0];
            }
            catch ( Exception ex ) {
                m_cmdArgumentParser.FailWithError( argument, ErrorInvalidPluginPackageData, ex.Message );
            }
        }

        /// <summary>
        /// Called on passing required arguments.
        /// </summary>
        /// <param name="argument">The argument.</param>
        static private void OnPackageVersionArgumentPass( CmdArgument argument ) {
            try {
                // Version.Parse validates the text and ToString normalizes it. For example, "1.02"
                // is stored as "1.2". Malformed input fails with code 160.
                m_packageInfo.PackageVersion = Version.Parse( argument.Values[0] ).ToString();
            }
            catch ( Exception ex ) {
                m_cmdArgumentParser.FailWithError( argument, ErrorInvalidPluginPackageData, ex.Message );
            }
        }

        /// <summary>
        /// Called on passing required arguments.
        /// </summary>
        /// <param name="argument">The argument.</param>
        static private void OnPackageNameArgumentPass( CmdArgument argument ) {
            m_packageInfo.PackageName = argument.Values[0];
        }

        /// <summary>
        /// Called on passing required arguments.
        /// </summary>
        /// <param name="argument">The arguments.</param>
        static private void OnDirectoryArgumentPass( CmdArgument argument ) {
            m_sourceDirectory = argument.Values[0];

            // A missing directory fails immediately, with its own exit code.
            if ( !Directory.Exists( m_sourceDirectory ) ) {
                m_cmdArgumentParser.FailWithError( argument, ErrorSourceDirectoryNotFound, CommonResources.PluginPacker_Text_DirectoryNotExists, m_sourceDirectory );
            }
        }

        /// <summary>
        /// Called on passing file patterns.
        /// </summary>
        /// <param name="argument"></param>
        static private void OnFilesPatternsArgumentPass( CmdArgument argument ) {
            try {
                var files = argument.Values;
                var listFiles = new List<string>();

                foreach ( var pattern in files ) {
                    // Relative names resolve against the source directory when one was given, so
                    // the order in which the directory and files arguments are handled affects the
                    // result.
                    var file = GetFullFilePath( pattern );
                    if ( !File.Exists( file ) ) {
                        // FailWithError ends the tool, also in quiet mode, so the missing file
                        // is never added to the list.
                        m_cmdArgumentParser.FailWithError( argument, ErrorFileNotFound, CommonResources.PluginPacker_Text_FileNotFound, pattern );
                    }

                    listFiles.Add( file );
                }
                // An explicit file list replaces any files resolved earlier, so ResolveFiles skips
                // the directory listing.
                m_fileNames = listFiles.ToArray();
            }
            catch ( Exception ex ) {
                m_cmdArgumentParser.FailWithError( argument, ErrorDirectoryOrFilesMissed, ex.Message );
            }
        }

        /// <summary>
        /// Called on passing file filters.
        /// </summary>
        /// <param name="argument"></param>
        static private void OnFilesFilterArgumentPass( CmdArgument argument ) {
            List<string> fileFilters = new List<string>();

            foreach ( var filter in argument.Values ) {
                Match filterMatch = m_filesFilterRegex.Match( filter );
                if ( !filterMatch.Success ) {
                    // If the parser does not exit here, the failed match gives an empty group, and
                    // an empty filter matches every file.
                    m_cmdArgumentParser.FailWithError( argument, ErrorInvalidPluginPackageData, CommonResources.PluginPacker_Text_InvalidFilter, filter );
                }
                // Lowercased so that filter matching uses a single casing, regardless of how the
                // filter was typed.
                fileFilters.Add( filterMatch.Groups[1].Value.ToLowerInvariant() );
            }

            m_fileFilters = fileFilters.ToArray();
        }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        static private string GetFullFilePath( string fileName ) {
            if ( Path.IsPathRooted( fileName ) ) {
                return fileName;
            }
            // Without a source directory, relative names resolve against the working directory.
            return Path.Combine( m_sourceDirectory ?? Environment.CurrentDirectory, fileName );
        }

        #region Exit helpers

        /// <summary>
        /// Exits the specified code.
        /// </summary>
        /// <param name="code">The code.</param>
        static private void Exit( int code ) {
            // Passed to the parser as its termination callback, so parser failures end the process
            // with the given code.
            Environment.Exit( code );
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="Program" /> class.
        /// </summary>
        static Program() {

            // The second constructor argument is the position index, 0 to 5, used for the argument
            // order.
            m_argumentDefinitions.Add( new CmdArgumentDefinition( CommonResources.PluginPacker_Argument_PackageId, 0 ) {
                Required = true, ParametersCount = CmdArgumentsCount.Single, HelpDescription = CommonResources.PluginPacker_Text_PackageId,
                ProcessMethod = OnPackageIdArgumentPass
            } );
            m_argumentDefinitions.Add( new CmdArgumentDefinition( CommonResources.PluginPacker_Argument_PackageName, 1 ) {
                Required = true, ParametersCount = CmdArgumentsCount.Single, HelpDescription = CommonResources.PluginPacker_Text_PackageName,
                ProcessMethod = OnPackageNameArgumentPass
            } );
            m_argumentDefinitions.Add( new CmdArgumentDefinition( CommonResources.PluginPacker_Argument_PackageVersion, 2 ) {
                Required = false, ParametersCount = CmdArgumentsCount.Single, HelpDescription = CommonResources.PluginPacker_Text_PackageVersion,
                ProcessMethod = OnPackageVersionArgumentPass
            } );
            m_argumentDefinitions.Add( m_directoryArgumentDefinition = new CmdArgumentDefinition( CommonResources.PluginPacker_Argument_Directory, 3 ) {
                Required = false, ParametersCount = CmdArgumentsCount.Single, HelpDescription = CommonResources.PluginPacker_Text_PathToDirectory,
                ProcessMethod = OnDirectoryArgumentPass
            } );
            // Few allows several values, so many files can be given after a single switch.
            m_argumentDefinitions.Add( m_filesArgumentDefinition = new CmdArgumentDefinition( CommonResources.PluginPacker_Argument_Files, 4 ) {
                Required = false, ParametersCount = CmdArgumentsCount.Few, ParameterName = CommonResources.PluginPacker_Text_Files,
                HelpDescription = CommonResources.PluginPacker_Text_FileNames,
                ProcessMethod = OnFilesPatternsArgumentPass
            } );
            m_argumentDefinitions.Add( new CmdArgumentDefinition( CommonResources.PluginPacker_Argument_FilesFilter, 5 ) {
                Required = false, ParametersCount = CmdArgumentsCount.Few, ParameterName = CommonResources.PluginPacker_Argument_FilesFilter,
                HelpDescription = CommonResources.PluginPacker_Text_FilesFilter,
                ProcessMethod = OnFilesFilterArgumentPass
            } );

            // create parser
            m_cmdArgumentParser = new CmdArgumentParser( m_argumentDefinitions.ToArray(), Exit );
        }

        #endregion
    }
}
