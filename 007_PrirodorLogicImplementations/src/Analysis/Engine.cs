/*
 * Coordinates one site-analysis session: creating, opening, saving and reloading the current
 * project, starting and stopping analysis runs, running extensions and reports, and exporting or
 * importing analysis results as zip archives of XML entries. Each user action is a lazily built
 * RelayCommand whose CanExecute method checks IsBusy and the analyzer's current project and data,
 * and whose Execute method asks before discarding unsaved changes or unsaved analysis data. All
 * state lives in the injected ISiteAnalyzer (its Project and Data) plus a cache of extension
 * setups, which is emptied whenever the analyzer reports new data. Starting an analysis may first
 * load URLs on a worker and only then start the analysis; import and export run on task workers
 * that block the UI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Prirodor.API.Reports;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Reports;
using Prirodor.Libraries.Warnings;
using Prirodor.Logic.Implementations.Projects;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.Logic.Implementations.Analysis;

public sealed class Engine : IEngine, INotifyPropertyChanged
{
	/// <summary>
	/// XmlSerializer instances for every archive and project type, built once in the static
	/// constructor and shared by every Engine instance and every save or load call.
	/// </summary>
	private static readonly XmlSerializer PageSerializer;
	private static readonly XmlSerializer WarningSerializer;
	private static readonly XmlSerializer DomainSerializer;
	private static readonly XmlSerializer LinkCheckSerializer;
	private static readonly XmlSerializer SettingsSerializer;
	private static readonly XmlSerializer DataInfoSerializer;
	private static readonly XmlSerializer RestrictionsSerializer;
	private static readonly XmlSerializer SkippedUrlsSerializer;
	private static readonly XmlSerializer ProjectSerializer;
	private readonly ISiteAnalyzer _siteAnalyzer;
	private readonly ISpellcheckManager _spellcheckManager;
	private readonly IOptionsManager _optionsManager;
	/// <summary>
	/// Extension started most recently by RunExtensionExecute; its finish handler uses this field
	/// to unsubscribe and to show results.
	/// </summary>
	private IAnalyzerExtension _runningExtension;
	/// <summary>
	/// Last setup chosen for each extension type, so the next run of that extension starts from it.
	/// Emptied by OnAnalyzerDataChanged because a setup belongs to one data set.
	/// </summary>
	private readonly Dictionary<Type, IAnalyzerExtensionSetup> _extensionSetups;
	private readonly IFileManager _fileManager;
	private readonly ILicensesManager _licensesManager;
	private readonly IPluginsManager _pluginsManager;
	private readonly ISoftwareDefaults _softwareDefaults;
	private readonly IDialogHelper _dialogHelper;
	private readonly INavigation _navigation;
	private readonly IUndoRedoManager _undoRedoManager;
	private readonly IAnalyzerExtensionsFactory _analyzerExtensionsFactory;
	private readonly IAppHub _appHub;
	private readonly IFeatureHelper _featureHelper;
	private readonly IAppTemp _appTemp;
	private readonly IAnalysisProcessorFactory _analysisProcessorFactory;
	private readonly IRecentFiles _recentFiles;
	private readonly IErrorsManager _errorsManager;
	private readonly IResourcesCache _resourcesCache;
	private readonly ITaskWorkerFactory _taskWorkerFactory;
	private RelayCommand _newProjectCommand;
	private RelayCommand _startCommand;
	private RelayCommand _stopCommand;
	private RelayCommand _saveProjectCommand;
	private RelayCommand _saveProjectAsCommand;
	private RelayCommand _openProjectCommand;
	private RelayCommand _reloadProjectCommand;
	private RelayCommand _runExtensionCommand;
	private RelayCommand _clearAnalysisCommand;
	private RelayCommand _importAnalysisCommand;
	private RelayCommand _exportAnalysisCommand;
	private RelayCommand _runReportCommand;
	/// <summary>
	/// Backs CanStartDirectly: null while something is running, otherwise whether Start would go
	/// ahead without stopping on settings errors or a missing URL source.
	/// </summary>
	private bool? _canStartDirectly;

	static Engine()
	{
		PageSerializer = new XmlSerializer(typeof(SitePage));
		WarningSerializer = new XmlSerializer(typeof(AnalysisWarning));
		DomainSerializer = new XmlSerializer(typeof(DomainInfo));
		LinkCheckSerializer = new XmlSerializer(typeof(LinkCheck));
		SettingsSerializer = new XmlSerializer(typeof(ProjectSettings));
		DataInfoSerializer = new XmlSerializer(typeof(AnalysisDataInfo));
		RestrictionsSerializer = new XmlSerializer(typeof(SiteRestriction[]));
		SkippedUrlsSerializer = new XmlSerializer(typeof(SkippedUrl[]));
		ProjectSerializer = new XmlSerializer(typeof(Project));
	}

	public Engine(
		ISoftwareDefaults softwareDefaults,
		ISiteAnalyzer siteAnalyzer,
		ISpellcheckManager spellcheckManager,
		IOptionsManager optionsManager,
		IFileManager fileManager,
		ILicensesManager licensesManager,
		IPluginsManager pluginsManager,
		IDialogHelper dialogHelper,
		INavigation navigation,
		IUndoRedoManager undoRedoManager,
		IAnalyzerExtensionsFactory analyzerExtensionsFactory,
		IAppHub appHub,
		IFeatureHelper featureHelper,
		IAppTemp appTemp,
		IAnalysisProcessorFactory analysisProcessorFactory,
		IRecentFiles recentFiles,
		IErrorsManager errorsManager,
		IResourcesCache resourcesCache,
		ITaskWorkerFactory taskWorkerFactory)
	{
		// Every dependency is required; any null argument throws ArgumentNullException before the
		// analyzer events are subscribed.
		_extensionSetups = new Dictionary<Type, IAnalyzerExtensionSetup>();
		_softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
		_siteAnalyzer = siteAnalyzer ?? throw new ArgumentNullException(nameof(siteAnalyzer));
		_spellcheckManager = spellcheckManager ?? throw new ArgumentNullException(nameof(spellcheckManager));
		_optionsManager = optionsManager ?? throw new ArgumentNullException(nameof(optionsManager));
		_fileManager = fileManager ?? throw new ArgumentNullException(nameof(fileManager));
		_licensesManager = licensesManager ?? throw new ArgumentNullException(nameof(licensesManager));
		_pluginsManager = pluginsManager ?? throw new ArgumentNullException(nameof(pluginsManager));
		_dialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
		_navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));
		_undoRedoManager = undoRedoManager ?? throw new ArgumentNullException(nameof(undoRedoManager));
		_analyzerExtensionsFactory = analyzerExtensionsFactory ?? throw new ArgumentNullException(nameof(analyzerExtensionsFactory));
		_appHub = appHub ?? throw new ArgumentNullException(nameof(appHub));
		_featureHelper = featureHelper ?? throw new ArgumentNullException(nameof(featureHelper));
		_appTemp = appTemp ?? throw new ArgumentNullException(nameof(appTemp));
		_analysisProcessorFactory = analysisProcessorFactory ?? throw new ArgumentNullException(nameof(analysisProcessorFactory));
		_recentFiles = recentFiles ?? throw new ArgumentNullException(nameof(recentFiles));
		_errorsManager = errorsManager ?? throw new ArgumentNullException(nameof(errorsManager));
		_resourcesCache = resourcesCache ?? throw new ArgumentNullException(nameof(resourcesCache));
		_taskWorkerFactory = taskWorkerFactory ?? throw new ArgumentNullException(nameof(taskWorkerFactory));

		// The analyzer raises these events for the whole lifetime of this engine; finish shows the
		// error and empty-result dialogs, and a data change drops cached extension setups and
		// cached resources.
		_siteAnalyzer.WorkerFinish += OnAnalyzerWorkerFinish;
		_siteAnalyzer.DataChanged += OnAnalyzerDataChanged;
	}

	public ISiteAnalyzer Analyzer => _siteAnalyzer;

	public bool? CanStartDirectly
	{
		get => _canStartDirectly;
		private set
		{
			// Raises PropertyChanged only on a real change, so repeated CanExecute polling with
			// the same outcome does not notify bindings again.
			if (_canStartDirectly != value)
			{
				_canStartDirectly = value;
				OnPropertyChanged(nameof(CanStartDirectly));
			}
		}
	}

	/// <summary>
	/// Counts as busy only while a project with a URL source exists and the analyzer is either
	/// running or loading URLs; without a URL source this is false whatever the running state.
	/// </summary>
	public bool IsBusy => _siteAnalyzer?.Project?.UrlSource != null && (
			_siteAnalyzer.RunningState == RunningState.Running ||
			_siteAnalyzer.IsLoadingUrls);

	/// <summary>
	/// Each command is created on first access and then reused, so CanExecute always reads the
	/// current analyzer state through the same instance.
	/// </summary>
	public RelayCommand NewProjectCommand => _newProjectCommand ??= new RelayCommand(NewProjectExecute, NewProjectCanExecute);
	public RelayCommand StartCommand => _startCommand ??= new RelayCommand(StartExecute, StartCanExecute);
	public RelayCommand StopCommand => _stopCommand ??= new RelayCommand(StopExecute, StopCanExecute);
	public RelayCommand SaveProjectCommand => _saveProjectCommand ??= new RelayCommand(SaveProjectExecute, SaveProjectCanExecute);
	public RelayCommand SaveProjectAsCommand => _saveProjectAsCommand ??= new RelayCommand(SaveProjectAsExecute);
	public RelayCommand OpenProjectCommand => _openProjectCommand ??= new RelayCommand(OpenProjectExecute, OpenProjectCanExecute);
	public RelayCommand ReloadProjectCommand => _reloadProjectCommand ??= new RelayCommand(ReloadProjectExecute, ReloadProjectCanExecute);
	public RelayCommand RunExtensionCommand => _runExtensionCommand ??= new RelayCommand(RunExtensionExecute, RunExtensionCanExecute);
	public RelayCommand ImportAnalysisCommand => _importAnalysisCommand ??= new RelayCommand(ImportAnalysisExecute, ImportAnalysisCanExecute);
	public RelayCommand ExportAnalysisCommand => _exportAnalysisCommand ??= new RelayCommand(ExportAnalysisExecute, ExportAnalysisCanExecute);
	public RelayCommand ClearAnalysisCommand => _clearAnalysisCommand ??= new RelayCommand(ClearAnalysisExecute, ClearAnalysisCanExecute);
	public RelayCommand RunReportCommand => _runReportCommand ??= new RelayCommand(RunReportExecute, RunReportCanExecute);

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Builds a project with default settings from the plugin and option managers and a URL input
	/// of the type stored in the default-URL-source option.
	/// </summary>
	public Project CreateProject()
	{
		Project project = new Project
		{
			Settings = ProjectSettings.CreateNew(
				_pluginsManager,
				_optionsManager),
			UrlSource = AnalysisHelper.CreateUrlInput(
				_optionsManager.GetEnum<UrlSourceType>(
					ApplicationOptions.DefaultInputUrlSettingKey))
		};

		// Marks the fresh project as unchanged so that replacing it later raises no
		// unsaved-project prompt.
		project.SetUnchanged();
		return project;
	}

	public void SaveProjectAs(string path)
	{
		// Writes the analyzer's current project to the given path with no dialog; the returned
		// path, or null when writing failed, is discarded here.
		WriteProject(Analyzer.Project, path);
	}

	/// <summary>
	/// A project that has never been saved (empty Path) goes through the Save As file dialog;
	/// otherwise it is overwritten at its own path. Returns the written path, or null when the
	/// dialog was cancelled or writing failed.
	/// </summary>
	public string SaveProject(Project project)
	{
		if (project == null)
		{
			throw new ArgumentNullException(nameof(project));
		}

		return string.IsNullOrEmpty(project.Path)
			? WriteProject(project)
			: WriteProject(project, project.Path);
	}

	public void SaveProject()
	{
		// Goes through SaveProjectCommand so the save happens only when its CanExecute allows it,
		// that is when a project exists and has changes.
		Common.WPF.WpfHelper.ExecuteIfCan(SaveProjectCommand);
	}

	/// <summary>
	/// Argument and missing-file problems throw; any failure while reading or deserializing is
	/// reported through error = true and a null result instead.
	/// </summary>
	public Project LoadProject(string path, out bool error)
	{
		if (string.IsNullOrEmpty(path))
		{
			throw new ArgumentNullOrEmptyException(nameof(path));
		}

		if (!File.Exists(path))
		{
			throw new FileNotFoundException(path);
		}

		try
		{
			// ProjectMigration supplies the reader and reports whether the file had to be migrated
			// to the current format.
			ProjectMigration migration = new ProjectMigration(path);

			using (TextReader reader = migration.CreateReader())
			{
				// Undo history is cleared and recording suspended while the deserialized project
				// is set up, so none of these assignments becomes an undoable step.
				_undoRedoManager.Clear();
				using (_undoRedoManager.Suspend())
				{
					var project = (Project)ProjectSerializer.Deserialize(reader);
					// A migrated project gets no path and starts as changed, so the next save asks
					// for a new file instead of overwriting the old-format one.
					project.Path = !migration.Migrated ? path : null;
					project.IsChanged = migration.Migrated;
					project.IsMigrated = migration.Migrated;
					project.Settings.InitializeWarnings();
					error = false;
					return project;
				}
			}
		}
		catch
		{
			error = true;
			return null;
		}
	}

	/// <summary>
	/// Opens a project from a known path or, when path is null or empty, from a file dialog.
	/// Returns true only when the project was loaded, passed compatibility and extension checks,
	/// and replaced the current one. With quiet set, the missing-file and load-error dialogs are
	/// not shown and navigation stays put.
	/// </summary>
	public bool OpenProject(string path, bool quiet = false)
	{
		Project project;
		bool error = false;
		if (!string.IsNullOrEmpty(path))
		{
			// loads project from the recent list - we already know the path
			if (File.Exists(path))
			{
				// LoadProject catches its own read errors, so failures arrive here as error =
				// true.
				project = LoadProject(path, out error);
			}
			else
			{
				if (!quiet)
				{
					_dialogHelper.ShowStop(TextHelper.StringFormat(CommonResources.DialogText_FileDoesntExists, path), CommonResources.Title_FileNotFound);
				}
				// A recent-list entry pointing at a deleted file is dropped so it is not offered
				// again.
				_recentFiles.Remove(RecentFilesType.ProjectsRecent, path);
				project = null;
			}
		}
		else
		{
			// A cancelled dialog returns a null project with error still false, so neither the
			// error branch nor the open branch below runs.
			project = LoadProjectWithDialog(out path, out error);
		}

		if (error)
		{
			// A file that failed to load is also removed from the recent list.
			_recentFiles.Remove(RecentFilesType.ProjectsRecent, path);
			if (!quiet)
			{
				_dialogHelper.ShowStop(TextHelper.StringFormat(CommonResources.DialogText_CantLoadFile, path), CommonResources.Title_OpenProject);
			}
		}
		else if (project != null && project.CheckCompability(_dialogHelper, _softwareDefaults, quiet) &&
			CheckMissingExtensions(project))
		{
			if (project.IsMigrated)
			{
				_dialogHelper.ShowInfo(CommonResources.DialogText_ProjectWasMigrated, CommonResources.Title_Project);
			}

			// The new project is installed first and the analysis data is then reset, so results
			// from the previous project are not shown against the new one.
			Analyzer.ChangeProject(project);
			Analyzer.ChangeData(null, false, false);
			// A migrated project has a null path, so it is not added to the recent list until it
			// is saved.
			if (!project.IsMigrated)
			{
				_recentFiles.SetRecentFile(RecentFilesType.ProjectsRecent, project.Path);
			}

			// Interactive opens jump to the URL source settings unless a project settings page is
			// already selected.
			if (!quiet && _navigation.SelectedNode?.Tag is not ProjectSettingsGroup)
			{
				_navigation.Open(ProjectSettingsGroup.UrlSource);
			}

			return true;
		}

		// When opening failed and no project is loaded at all, a new project is created; quiet is
		// passed as the command parameter, so a quiet call also keeps the current view.
		if (Analyzer.Project == null)
		{
			NewProjectCommand.Execute(quiet);
		}
		return false;
	}

	/// <summary>
	/// Returns true when the caller must stop, which happens only on Cancel. Yes saves through
	/// SaveProjectCommand and No discards; both return false and let the caller replace the
	/// project.
	/// </summary>
	public bool UnloadProjectStopped()
	{
		if (Analyzer.Project != null && Analyzer.Project.IsChanged)
		{
			switch (_dialogHelper.ShowCustom(new DialogWindowParams(
				CommonResources.DialogText_UnsavedProject, CommonResources.Title_ProjectUnload)
			{
				Buttons = MessageBoxButton.YesNoCancel,
				Image = DialogWindowImage.Question,
				DefaultButton = MessageBoxResult.Yes
			}))
			{
				case MessageBoxResult.Cancel:
					return true;
				case MessageBoxResult.Yes:
					SaveProject();
					return false;
				case MessageBoxResult.No:
					return false;
				default:
					// Only the three YesNoCancel results are expected from this dialog; any other
					// result throws.
					throw new ArgumentOutOfRangeException();
			}
		}

		return false;
	}

	/// <summary>
	/// Writes the current analysis data to path as a zip archive. The archive is built only once
	/// per data set: its temp file is kept in SavedDataTemp, and later calls for the same data just
	/// copy that file.
	/// </summary>
	public void SaveDataAs(string path)
	{
		if (string.IsNullOrWhiteSpace(path))
		{
			throw new ArgumentNullOrWhiteSpaceException(nameof(path));
		}

		AnalysisData data = Analyzer.Data;
		// Exporting with no analysis data is an error, not a silent no-op.
		if (data.Empty)
			throw new InvalidOperationException("No data.");

		if (data.SavedDataTemp == null)
		{
			// Any leftover temp archive from an earlier export is deleted, because
			// ZipArchiveMode.Create needs to start a new file.
			var tempPath = _appTemp.GetFileName("temp.zip");
			if (File.Exists(tempPath))
				File.Delete(tempPath);

			using (ZipArchive archive = ZipFile.Open(tempPath, ZipArchiveMode.Create))
			{
				// Collections are copied with ToArray before serialization, so each one is written
				// from a fixed list.
				foreach (SitePage page in data.Items.ToArray())
				{
					using (MemoryStream mem = new MemoryStream())
					{
						PageSerializer.Serialize(mem, page);
						mem.ResetStream();
						// Each page becomes its own entry named by its Id, for example Pages/42;
						// LoadData picks entries by these folder prefixes.
						archive.CreateEntry("Pages/" + page.Id, mem);
					}
				}

				// Warnings, domains and link checks have no ids in their entry names; they are
				// numbered by position, so three warnings become Warnings/0, Warnings/1 and
				// Warnings/2.
				int i = 0;
				foreach (AnalysisWarning warning in data.Warnings)
				{
					using (MemoryStream mem = new MemoryStream())
					{
						WarningSerializer.Serialize(mem, warning);
						mem.ResetStream();
						archive.CreateEntry("Warnings/" + i, mem);
					}
					i++;
				}

				i = 0;
				foreach (var domain in data.Domains.ToArray())
				{
					using (MemoryStream mem = new MemoryStream())
					{
						DomainSerializer.Serialize(mem, domain);
						mem.ResetStream();
						archive.CreateEntry("Domains/" + i, mem);
					}
					i++;
				}

				i = 0;
				foreach (var check in data.LinksChecker.ToArray())
				{
					using (MemoryStream mem = new MemoryStream())
					{
						LinkCheckSerializer.Serialize(mem, check);
						mem.ResetStream();
						archive.CreateEntry("LinksChecker/" + i, mem);
					}
					i++;
				}

				using (MemoryStream mem = new MemoryStream())
				{
					// settings.xml holds the settings recorded in the data summary, which LoadData
					// needs before it can rebuild any page.
					SettingsSerializer.Serialize(mem, data.Summary.Settings);
					mem.ResetStream();
					archive.CreateEntry("settings.xml", mem);
				}

				// skipped.xml is written only when URLs were skipped; LoadData treats the entry as
				// optional.
				if (data.SkippedUrls.Count > 0)
				{
					using (MemoryStream mem = new MemoryStream())
					{
						SkippedUrlsSerializer.Serialize(mem, data.SkippedUrls.ToArray());
						mem.ResetStream();
						archive.CreateEntry("skipped.xml", mem);
					}
				}

				using (MemoryStream mem = new MemoryStream())
				{
					// data.xml carries creation time, elapsed time, total URL count and the
					// minimum program version that can read this archive; OnDataImported rejects
					// files whose MinVersion is higher than the running product version.
					DataInfoSerializer.Serialize(mem, new AnalysisDataInfo(data)
					{
						MinVersion = _softwareDefaults.DataMinVersion
					});
					mem.ResetStream();
					archive.CreateEntry("data.xml", mem);
				}
			}

			data.SavedDataTemp = tempPath;
		}

		// Overwrites an existing file at path.
		File.Copy(data.SavedDataTemp, path, true);
	}

	/// <summary>
	/// Rebuilds an AnalysisData object from an archive written by SaveDataAs. Collections are read
	/// in order: settings and data info, optional restrictions and skipped URLs, then warnings,
	/// domains and link checks. Only then are pages read, because each page is linked to those
	/// objects as it is added.
	/// </summary>
	public AnalysisData LoadData(string path)
	{
		if (string.IsNullOrWhiteSpace(path))
		{
			throw new ArgumentNullOrWhiteSpaceException(nameof(path));
		}

		AnalysisData data = Analyzer.CreateData();
		data.Loaded = true;
		data.Path = path;

		using (ZipArchive archive = ZipFile.OpenRead(path))
		{
			ProjectSettings settings;
			TimeSpan elapsed;
			using (MemoryStream mem = new MemoryStream())
			{
				// Single throws when settings.xml is absent or present twice, so an archive
				// without it cannot be imported.
				archive.Entries.Single(i => i.FullName == "settings.xml").Extract(mem);
				settings = (ProjectSettings)SettingsSerializer.Deserialize(mem);
			}

			using (MemoryStream mem = new MemoryStream())
			{
				archive.Entries.Single(i => i.FullName == "data.xml").Extract(mem);
				AnalysisDataInfo info = (AnalysisDataInfo)DataInfoSerializer.Deserialize(mem);
				data.Created = info.Created;
				// Elapsed is stored in milliseconds; 90500 becomes 1 minute 30.5 seconds.
				elapsed = TimeSpan.FromMilliseconds(info.Elapsed);
				data.UrlsTotalCount = info.UrlsTotalCount;
				data.MinVersion = info.MinVersion;
			}

			// If present, suggestions.xml holds SiteRestriction items. Each one is added as a
			// SkippedUrl and merged with the entries from skipped.xml.
			var suggestionsEntry = archive.Entries.SingleOrDefault(i => i.FullName == "suggestions.xml");
			var restrictions = new List<SiteRestriction>();
			if (suggestionsEntry != null)
			{
				using (MemoryStream mem = new MemoryStream())
				{
					suggestionsEntry.Extract(mem);
					restrictions.AddRange((SiteRestriction[])RestrictionsSerializer.Deserialize(mem));
				}
			}

			var skippedEntry = archive.Entries.SingleOrDefault(i => i.FullName == "skipped.xml");
			var skippedUrls = new List<SkippedUrl>();
			if (skippedEntry != null)
			{
				using (MemoryStream mem = new MemoryStream())
				{
					skippedEntry.Extract(mem);
					skippedUrls.AddRange((SkippedUrl[])SkippedUrlsSerializer.Deserialize(mem));
				}
			}

			var warningEntries = archive.Entries.Where(i => i.FullName.StartsWith("Warnings/")).ToArray();
			var warnings = new List<AnalysisWarning>();
			foreach (var entry in warningEntries)
			{
				using (MemoryStream mem = new MemoryStream())
				{
					entry.Extract(mem);
					var warning = (AnalysisWarning)WarningSerializer.Deserialize(mem);
					warnings.Add(warning);
				}
			}

			var domainEntries = archive.Entries.Where(i => i.FullName.StartsWith("Domains/")).ToArray();
			var domains = new List<DomainInfo>();
			foreach (var entry in domainEntries)
			{
				using (MemoryStream mem = new MemoryStream())
				{
					entry.Extract(mem);
					var domain = (DomainInfo)DomainSerializer.Deserialize(mem);
					domains.Add(domain);
					// Each host gets a reference back to its domain after deserialization.
					foreach (var host in domain.Hosts)
					{
						host.Domain = domain;
					}
				}
			}

			var linkChecks = new List<LinkCheck>();
			var linkCheckEntries = archive.Entries.Where(i => i.FullName.StartsWith("LinksChecker/")).ToArray();
			foreach (var entry in linkCheckEntries)
			{
				using (MemoryStream mem = new MemoryStream())
				{
					entry.Extract(mem);
					var linkCheck = (LinkCheck)LinkCheckSerializer.Deserialize(mem);
					linkChecks.Add(linkCheck);
				}
			}
			var processor = _analysisProcessorFactory.GetProcessor<IAnalysisDataProcessor>();
			processor.Initialize(data);
			// The summary is opened with the archived settings and URL total before any page is
			// added; FinishSummary closes it after every collection has been fed in.
			processor.BeginSummary(settings, data.UrlsTotalCount, false);

			// Hosts from all domains are flattened once so that each page can match them by its
			// requested URL or its response URL.
			var hosts = domains.SelectMany(i => i.Hosts).ToArray();
			var pageEntries = archive.Entries.Where(i => i.FullName.StartsWith("Pages/")).ToArray();
			foreach (var entry in pageEntries)
			{
				using (MemoryStream mem = new MemoryStream())
				{
					entry.Extract(mem);
					var page = (SitePage)PageSerializer.Deserialize(mem);
					// A page receives the warnings carrying its Id and the link checks whose
					// occurrences name its Id, so one link check found on several pages is
					// attached to each of them.
					page.Warnings.AddRange(warnings.Where(i => i.PageId == page.Id));
					page.LinksCheckerList.AddRange(linkChecks.Where(i => i.Occurrences.Any(o => o.PageId == page.Id)));
					page.Hosts.AddRange(hosts.Where(i => i.Urls.Contains(page.Url) || i.Urls.Contains(page.ResponseUrl)));

					// Each link inside the page's content and HTML collections gets the shared
					// LinkCheck instance that matches it.
					AssignLinkChecks(page.Content.Links, linkChecks);
					AssignLinkChecks(page.Content.Images, linkChecks);
					AssignLinkChecks(page.Html.EmbeddedContent, linkChecks);
					AssignLinkChecks(page.Html.Scripts, linkChecks);
					AssignLinkChecks(page.Html.ResourceLinks, linkChecks);

					// Runs after all of the page's attachments are set and before it is added to
					// the processor.
					page.OnDeserialization(settings);
					processor.Add(page);
				}
			}

			// Backlinks are resolved only after every page has been added, since a backlink can
			// point to a page read later from the archive. Distinct makes a backlink object shared
			// by several pages be resolved once.
			var backLinks = data.Items.SelectMany(i => i.InternalBacklinks).Distinct().ToArray();
			foreach (var backLink in backLinks)
			{
				backLink.Page = data.GetById(backLink.PageId);
			}

			foreach (var warning in warnings)
			{
				// A PageId of zero or less means the warning is not tied to a page, so it keeps no
				// Page reference.
				if (warning.PageId > 0)
				{
					warning.Page = data.GetById(warning.PageId);
				}
				processor.AddWarning(warning);
			}

			foreach (var check in linkChecks)
			{
				processor.AddLinkCheck(check);
			}

			foreach (var domain in domains)
			{
				processor.AddDomain(domain);
			}

			// Restrictions from suggestions.xml and entries from skipped.xml both go into the
			// processor's skipped URLs, restrictions first.
			foreach (var restriction in restrictions)
			{
				processor.AddSkippedUrl(restriction);
			}

			foreach (var skipped in skippedUrls)
			{
				processor.AddSkippedUrl(skipped);
			}

			processor.FinishSummary();
			// Each Add above sets Elapsed from the import's own stopwatch; the analysis and its
			// summary keep the saved duration.
			data.Summary.Stopwatch = new System.Diagnostics.Stopwatch();
			data.Summary.ElapsedBefore = elapsed;
			data.Elapsed = elapsed;
		}
		return data;
	}

	/// <summary>
	/// Returns true when the caller must stop because the user refused to clear the current
	/// results. No prompt appears when there is no data, when the data was imported rather than
	/// produced by a run, or when the warning has been switched off in options.
	/// </summary>
	public bool ClearAnalysisStopped()
	{
		return !Analyzer.Data.Empty && !Analyzer.Data.Loaded &&
			!_optionsManager.GetBool(ApplicationOptions.DontShowAnalysisClearWarningSettingKey) &&
			!_dialogHelper.ShowYesNo(CommonResources.DialogText_DataWillBeCleared, CommonResources.Title_AnalysisData, true, ApplicationOptions.DontShowAnalysisClearWarningSettingKey);
	}

	public void Start()
	{
		// Runs only when StartCommand's CanExecute allows it.
		Common.WPF.WpfHelper.ExecuteIfCan(StartCommand);
	}

	private string SaveCurrentProject()
	{
		return SaveProject(Analyzer.Project);
	}

	private string SaveCurrentProjectAs()
	{
		return WriteProject(Analyzer.Project);
	}

	/// <summary>
	/// Asks for a file name in the project save dialog; returns null when the dialog is cancelled,
	/// otherwise the result of writing to the chosen path.
	/// </summary>
	private string WriteProject(Project project)
	{
		if (project == null)
		{
			throw new ArgumentNullException(nameof(project));
		}

		string path;
		return _fileManager.SaveFile(LocationGroup.Project, CommonResources.FileDialog_SaveProjectAs, DialogFilters.SaveProject,
			out path)
			? WriteProject(project, path)
			: null;
	}

	/// <summary>
	/// Returns the written path, or null after a failure that has been logged and shown to the
	/// user; the project then keeps its old Path and its changed flag.
	/// </summary>
	private string WriteProject(Project project, string path)
	{
		if (project == null)
		{
			throw new ArgumentNullException(nameof(project));
		}

		try
		{
			using (StreamWriter writer = new StreamWriter(path))
			{
				// Version stamps and last-update time are set on the project before serialization
				// so that they go into the file.
				project.MinVersion = _softwareDefaults.ProjectsMinVersion;
				project.Version = _softwareDefaults.ProductVersion;
				project.LastUpdate = DateTime.Now;
				ProjectSerializer.Serialize(writer, project);
				writer.Close();

				// Path and the changed flag are updated only after serialization succeeded.
				project.Path = path;
				project.IsChanged = false;

				return path;
			}
		}
		catch (Exception ex)
		{
			// A handled entry is added only when LogException returns true; the error dialog and
			// the errors view are shown in every failure case.
			if (_errorsManager.LogException(ex))
			{
				_errorsManager.AddHandled(ex, CommonResources.HandledErrorSection_Core);
			}
			_dialogHelper.ShowError(ex.Message);
			_errorsManager.ShowErrors(true);
			return null;
		}
	}

	private Project LoadProjectWithDialog(out string path, out bool error)
	{
		error = false;
		// A cancelled dialog gives a null project with error = false.
		return _fileManager.OpenFile(LocationGroup.Project, CommonResources.Title_OpenProject, DialogFilters.OpenProject, out path)
			? LoadProject(path, out error)
			: null;
	}

	/// <summary>
	/// Returns true when the project can be opened: either nothing it needs is missing, or the user
	/// agreed to open it without the missing items, which are then removed from its settings.
	/// Returns false when the user refuses.
	/// </summary>
	private bool CheckMissingExtensions(Project project)
	{
		PluginMetadata[] plugins = _pluginsManager.GetMissingPlugins(project.Settings.Plugins);
		PluginMetadata[] seoTips = _pluginsManager.GetMissingPlugins(project.Settings.SeoTips);
		SpellcheckDictionaryInfo[] spellcheckDictionaries = _spellcheckManager.GetMissingDictionaries(project.Settings.SpellcheckDictionaries);
		// Nothing is missing when all three lookups are empty, so no dialog appears.
		if (plugins.Length == 0 && seoTips.Length == 0 && spellcheckDictionaries.Length == 0)
		{
			return true;
		}

		StringBuilder sb = new StringBuilder();
		sb.AppendLine(CommonResources.Project_Text_NotInstalledExtensions);
		sb.AppendLine();

		foreach (var plugin in plugins)
		{
			sb.AppendFormat(CommonResources.Project_Text_AnalysisPlugin, plugin.Name);
			sb.AppendLine();
		}

		foreach (var seoTip in seoTips)
		{
			sb.AppendFormat(CommonResources.Project_Text_SeoTipPlugin, seoTip.Name);
			sb.AppendLine();
		}

		foreach (var dictionary in spellcheckDictionaries)
		{
			sb.AppendFormat(CommonResources.Project_Text_SpellcheckDictionary, dictionary.DisplayName);
			sb.AppendLine();
		}

		sb.AppendLine();
		sb.Append(CommonResources.Project_Text_OpenProjectAnyway);

		var result = _dialogHelper.ShowYesNo(
			sb.ToString(),
			CommonResources.Title_MissingExtensions,
			DialogWindowImage.Warning,
			true);

		if (result)
		{
			// The removals are made without undo recording, so opening the project does not leave
			// undoable steps.
			using (_undoRedoManager.Suspend())
			{
				if (plugins.Length > 0)
				{
					// Iterates over a copy because items are removed from the live collection
					// inside the loop; items are matched to missing ones by Identifier.
					var analysisPlugins = project.Settings.Plugins.ToArray();
					for (int i = 0; i < analysisPlugins.Length; i++)
					{
						var plugin = analysisPlugins[i];
						if (plugins.Any(missing => missing.Identifier == plugin.Identifier))
						{
							project.Settings.Plugins.Remove(plugin);
						}
					}
				}

				if (seoTips.Length > 0)
				{
					var seoTipsPlugins = project.Settings.SeoTips.ToArray();
					for (int i = 0; i < seoTipsPlugins.Length; i++)
					{
						var seoTip = seoTipsPlugins[i];
						if (seoTips.Any(missing => missing.Identifier == seoTip.Identifier))
						{
							project.Settings.SeoTips.Remove(seoTip);
						}
					}
				}

				if (spellcheckDictionaries.Length > 0)
				{
					var dictionaries = project.Settings.SpellcheckDictionaries.ToArray();
					for (int i = 0; i < dictionaries.Length; i++)
					{
						var dictionary = dictionaries[i];
						if (spellcheckDictionaries.Any(missing => missing.Identifier == dictionary.Identifier))
						{
							project.Settings.SpellcheckDictionaries.Remove(dictionary);
						}
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Asks for a target file with the save dialog and exports there; cancelling the dialog does
	/// nothing.
	/// </summary>
	private void ExportData()
	{
		if (Analyzer.Data.Empty)
		{
			throw new InvalidOperationException("No data.");
		}

		if (_fileManager.SaveFile(LocationGroup.AnalysisData, CommonResources.FileDialog_SaveDataAs, DialogFilters.SaveAnalyzerData, out var path))
		{
			ExportData(path);
		}
	}

	private void ExportData(string path)
	{
		if (string.IsNullOrWhiteSpace(path))
		{
			throw new ArgumentNullOrWhiteSpaceException(nameof(path));
		}

		if (Analyzer.Data.Empty)
		{
			throw new InvalidOperationException("No data.");
		}

		// The export runs on a task worker that blocks the UI and shows an exporting notification
		// until SaveDataAs returns.
		_taskWorkerFactory.Create(CommonResources.Title_AnalysisData, TaskWorkerAction.Export)
			.BlockUI(_appHub, CommonResources.Notification_ExportingData)
			.DoWork((w, p) => SaveDataAs(path))
			.Run();
	}

	/// <summary>
	/// Asks for an archive with the open dialog and imports it; cancelling returns without calling
	/// the callback.
	/// </summary>
	private void ImportData(Action<WorkerFinishEventArgs<AnalysisData>> callback)
	{
		if (callback == null)
		{
			throw new ArgumentNullException(nameof(callback));
		}

		if (!_fileManager.OpenFile(LocationGroup.AnalysisData, CommonResources.FileDialog_OpenData, DialogFilters.OpenAnalyzerData, out var path))
		{
			return;
		}

		ImportData(path, callback);
	}

	private void ImportData(string path, Action<WorkerFinishEventArgs<AnalysisData>> callback)
	{
		if (string.IsNullOrWhiteSpace(path))
		{
			throw new ArgumentNullOrWhiteSpaceException(nameof(path));
		}

		if (callback == null)
		{
			throw new ArgumentNullException(nameof(callback));
		}

		if (string.IsNullOrEmpty(path))
		{
			throw new ArgumentNullOrEmptyException(nameof(path));
		}

		if (!File.Exists(path))
		{
			throw new FileNotFoundException(path);
		}

		// LoadData runs on a UI-blocking worker; callback receives the finished data or the
		// failure once the worker ends.
		_taskWorkerFactory.Create<AnalysisData>(
				CommonResources.Title_AnalysisData, TaskWorkerAction.Import)
			.BlockUI(_appHub, CommonResources.Notification_ImportingData)
			.DoWork((w, p) => LoadData(path))
			.OnFinish(callback)
			.Run();
	}

	/// <summary>
	/// For each item in collection, processed in parallel, every link gets the link check with the
	/// same resource type and an ordinally equal URL, or null when none matches. Ordinal comparison
	/// is case-sensitive, so a check for a URL ending in /B does not match a link ending in /b.
	/// SingleOrDefault throws when two checks match one link. Every link must be a Link, or the
	/// cast throws.
	/// </summary>
	private static void AssignLinkChecks(IEnumerable<IHasLinks> collection, List<LinkCheck> checks)
	{
		Parallel.ForEach(
			collection,
			item =>
			{
				foreach (var link in item.Links)
				{
					((Link)link).LinkCheck = checks.SingleOrDefault(i =>
							i.ResourceType == link.ResourceType &&
							string.Equals(i.Url, link.AbsoluteUrl, StringComparison.Ordinal));
				}
			});
	}

	private void OnAnalyzerDataChanged(object sender, AnalysisDataChangedEventArgs e)
	{
		// New or cleared data makes cached extension setups and cached resources stale.
		_extensionSetups.Clear();
		_resourcesCache.ClearCache();
	}

	private void OnAnalyzerWorkerFinish(object sender, WorkerFinishEventArgs<NoWorkerType> e)
	{
		// The errors prompt is skipped when the warning is switched off or the errors view is
		// already open; choosing the show button navigates there.
		if (Analyzer.Data.Summary.Errors.Count > 0 &&
			!_optionsManager.GetBool(ApplicationOptions.DontShowAnalysisFinishedWithErrorsSettingKey) &&
			!Equals(_navigation.SelectedNode.Tag, SummarizedView.Errors))
		{
			var buttonShow = new DialogButton(CommonResources.Title_ShowErrors);
			var buttonCancel = new DialogButton(CommonResources.Title_Cancel, null, true);
			var dialogResult = _dialogHelper.ShowCustom(new DialogWindowParams(
				CommonResources.DialogText_AnalysisFinishedWithErrors, CommonResources.Title_Analysis)
			{
				CustomButtons = new[] { buttonShow, buttonCancel },
				Image = DialogWindowImage.Error,
				SettingKey = ApplicationOptions.DontShowAnalysisFinishedWithErrorsSettingKey
			});
			if (ReferenceEquals(dialogResult, buttonShow))
			{
				_navigation.Open(SummarizedView.Errors);
			}
		}

		// A run that was not cancelled and produced no pages sends the user to the dashboard with
		// an explanation.
		if (!e.Canceled && Analyzer.Data.Items.Count == 0)
		{
			_navigation.Open(SummarizedView.Dashboard);
			_dialogHelper.ShowInfo(CommonResources.DialogText_AnalysisFinishedEmpty, CommonResources.Title_Analysis);
		}
	}

	private void OnExtensionWorkerFinish(object sender, WorkerFinishEventArgs<IAnalyzerExtensionResult[]> e)
	{
		// The handler is removed first, so each Start of an extension delivers its results once.
		_runningExtension.WorkerFinish -= OnExtensionWorkerFinish;
		_runningExtension.ShowResults(e.Result);
	}

	private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	/// <summary>
	/// Creating a project is blocked only while an analysis or URL loading is in progress.
	/// </summary>
	private bool NewProjectCanExecute(object? parameter)
	{
		return !IsBusy;
	}

	/// <summary>
	/// Asks about unsaved project changes first, then about clearing results; either refusal leaves
	/// everything as it was.
	/// </summary>
	private void NewProjectExecute(object? parameter)
	{
		if (UnloadProjectStopped())
		{
			return;
		}

		if (ClearAnalysisStopped())
		{
			return;
		}

		// The new project is installed without undo recording, then the history is cleared and the
		// analysis data reset.
		using (_undoRedoManager.Suspend())
		{
			Project project = CreateProject();
			Analyzer.ChangeProject(project);
		}

		_undoRedoManager.Clear();
		Analyzer.ChangeData(null, false, false);

		_appHub.ShowNotification(CommonResources.Notification_NewProjectCreated);

		// A null or false parameter means an interactive creation, which opens the URL source
		// settings. Passing true keeps the current view.
		if (parameter == null || !(bool)parameter)
		{
			_navigation.Open(ProjectSettingsGroup.UrlSource);
		}
	}

	/// <summary>
	/// Also refreshes the project's settings errors and CanStartDirectly on each CanExecute pass.
	/// For example, with nothing running, a URL source that can load URLs and one settings error,
	/// the command is enabled but CanStartDirectly is false; while another worker runs, the command
	/// is disabled and CanStartDirectly is null.
	/// </summary>
	private bool StartCanExecute(object? parameter)
	{
		Analyzer.Project?.Settings.CheckForErrors();
		var result = !IsBusy && !_appHub.IsRunning &&
			Analyzer.Project?.UrlSource != null;
		CanStartDirectly = !IsBusy && !_appHub.IsRunning
			? result && Analyzer.Project.UrlSource.CanLoadUrls && Analyzer.Project.Settings.Errors.Length == 0
			: null;
		return result;
	}

	/// <summary>
	/// Checks run in order and each one can stop the start: the premium check for crawler sources,
	/// settings errors (navigating to the group of the first error), a URL source that cannot load,
	/// and the clear-results prompt.
	/// </summary>
	private void StartExecute(object? parameter)
	{
		if (!_licensesManager.CanAccessPremiumFeature && Analyzer.Project.UrlSource.Type == UrlSourceType.Crawler)
		{
			PremiumFeatureDialog.Open();
			return;
		}
		Analyzer.Project.Settings.CheckForErrors();
		if (Analyzer.Project.Settings.Errors.Length > 0)
		{
			_dialogHelper.ShowStop(CommonResources.DialogText_ProjectSettingsErrors, CommonResources.Title_AnalysisStart);
			_navigation.Open(Analyzer.Project.Settings.Errors[0].Group);
			return;
		}

		if (!Analyzer.Project.UrlSource.CanLoadUrls)
		{
			_navigation.Open(ProjectSettingsGroup.UrlSource);
			_dialogHelper.ShowStop(CommonResources.DialogText_SpecifyUrlSource, CommonResources.Title_AnalysisStart);
			return;
		}

		if (ClearAnalysisStopped())
		{
			return;
		}

		// URLs are loaded again when none have been resolved yet or when the URL source changed
		// since they were loaded; otherwise the existing result URLs are analyzed. For example, 50
		// result URLs and an unchanged source start at once, while 50 URLs with a changed source
		// are loaded again first.
		var load = false;
		if (Analyzer.Project.UrlSource.ResultUrls.Count > 0)
		{
			if (Analyzer.Project.UrlSource.ChangedSinceLoaded)
			{
				load = true;
			}
		}
		else
		{
			load = true;
		}

		if (load)
		{
			// The loading worker's own finish notification and error display are turned off;
			// OnUrlsLoaded turns them back on only when loading fails or is cancelled.
			WorkerStart<UrlSourceStart, string[]> workerStart = new WorkerStart<UrlSourceStart, string[]>(new UrlSourceStart(Analyzer.Project, false))
			{
				Callback = OnUrlsLoaded,
				ShowNotificationOnFinish = false,
				ShowErrorsOnFinish = false
			};
			Analyzer.LoadUrls(workerStart);
		}
		else
		{
			if (Analyzer.Project.UrlSource.ResultUrls.Count == 0)
			{
				_dialogHelper.ShowStop(CommonResources.DialogText_NoUrlsAdded, CommonResources.Title_AnalysisStart);
			}
			else
			{
				StartAnalysis();
			}
		}
	}

	/// <summary>
	/// After a successful load, marks the result as handled and clears the hub's running finish
	/// state. StartAnalysis is then scheduled as the after-finish callback when URLs were found;
	/// otherwise the user is told that no URLs were added.
	/// </summary>
	private void OnUrlsLoaded(object sender, WorkerFinishEventArgs<string[]> e)
	{
		if (e.Canceled || e.Failed)
		{
			e.ShowNotificationOnFinish = true;
			e.ShowErrorsOnFinish = true;
			return;
		}

		e.Handled = true;
		_appHub.SetRunningFinish(null);

		if (Analyzer.Project.UrlSource.ResultUrls.Count > 0)
		{
			e.AfterFinishCallback = OnUrlsLoadedFinished;
		}
		else
		{
			_dialogHelper.ShowStop(CommonResources.DialogText_NoUrlsAdded, CommonResources.Title_AnalysisStart);
		}
	}

	private void OnUrlsLoadedFinished(object sender, WorkerFinishEventArgs<string[]> e)
	{
		StartAnalysis();
	}

	private void NavigateOnAnalysisStart()
	{
		// Navigation does not move if the user is already inside the dashboard or detailed results.
		if (!_navigation.SelectedNode.HasAncestors(SummarizedView.Dashboard) &&
			!_navigation.SelectedNode.HasAncestors(SectionNode.Detailed))
		{
			// The start action comes from options; an enum value without a case here throws.
			switch (_optionsManager.GetEnum<AnalysisStartAction>(ApplicationOptions.AnalysisStartActionSettingKey))
			{
				case AnalysisStartAction.DetailedResults:
					_navigation.Open(SectionNode.Detailed);
					break;
				case AnalysisStartAction.SummarizedDashboard:
					_navigation.Open(SummarizedView.Dashboard);
					break;
				case AnalysisStartAction.None:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}

	/// <summary>
	/// Above ExtensiveUrlsCountLimit result URLs, and unless the warning is switched off, the user
	/// can continue with all URLs, cut the list down to the limit, or cancel. Any result other than
	/// the limit or cancel button continues with all URLs.
	/// </summary>
	private void StartAnalysis()
	{
		int limit = AnalysisHelper.ExtensiveUrlsCountLimit;
		int count = Analyzer.Project.UrlSource.ResultUrls.Count;
		if (count > limit &&
			!_optionsManager.GetBool(ApplicationOptions.DontShowExtensiveAnalysisWarningSettingKey))
		{
			DialogButton buttonContinue = new DialogButton(CommonResources.Title_Continue);
			DialogButton buttonLimit = new DialogButton(TextHelper.StringFormat(CommonResources.Engine_Text_LimitAnalysisUrls, limit));
			DialogButton buttonCancel = new DialogButton(CommonResources.Title_Cancel, null, true);
			DialogButton dialogResult = (DialogButton)_dialogHelper.ShowCustom(new DialogWindowParams(
				TextHelper.StringFormat(CommonResources.DialogText_ExtensiveAnalysisWarning, count), CommonResources.Title_Analysis)
			{
				CustomButtons = new[] { buttonContinue, buttonLimit, buttonCancel },
				Image = DialogWindowImage.Warning,
				SettingKey = ApplicationOptions.DontShowExtensiveAnalysisWarningSettingKey
			});
			if (ReferenceEquals(dialogResult, buttonLimit))
			{
				// Trims the project's own ResultUrls list, so the shorter list stays with the URL
				// source after this run.
				Common.CollectionsHelper.LimitTo(Analyzer.Project.UrlSource.ResultUrls, limit);
			}
			else if (ReferenceEquals(dialogResult, buttonCancel))
			{
				return;
			}
		}

		NavigateOnAnalysisStart();
		// The analyzer receives a copy of the URLs taken at this moment.
		var urls = Analyzer.Project.UrlSource.ResultUrls.ToArray();
		Analyzer.Start(new WorkerStart<string[], NoWorkerType>(urls));
	}

	private bool StopCanExecute(object? parameter)
	{
		// Stop is offered only while a worker is running and that worker allows cancelling from
		// the ribbon.
		if (_appHub.IsRunning)
		{
			return _appHub.RunningWorker?.IsCancelableViaRibbon == true;
		}
		return false;
	}

	private void StopExecute(object? parameter)
	{
		_appHub.RunningWorker?.Stop();
	}

	private bool SaveProjectCanExecute(object? parameter)
	{
		return Analyzer.Project != null && Analyzer.Project.IsChanged;
	}

	private void SaveProjectExecute(object? parameter)
	{
		// On a non-empty path the undo history is cleared, the file is recorded as recent and a
		// notification is shown; a cancelled dialog or a failed write leaves all three unchanged.
		string path = SaveCurrentProject();
		if (!string.IsNullOrEmpty(path))
		{
			_undoRedoManager.Clear();
			_recentFiles.SetRecentFile(RecentFilesType.ProjectsRecent, path);
			_appHub.ShowNotification(CommonResources.Notification_ProjectSaved);
		}
	}

	private void SaveProjectAsExecute(object? parameter)
	{
		string path = SaveCurrentProjectAs();
		if (!string.IsNullOrEmpty(path))
		{
			_undoRedoManager.Clear();
			_recentFiles.SetRecentFile(RecentFilesType.ProjectsRecent, path);
			_appHub.ShowNotification(CommonResources.Notification_ProjectSaved);
		}
	}

	private bool OpenProjectCanExecute(object? parameter)
	{
		return !IsBusy;
	}

	private void OpenProjectExecute(object? parameter)
	{
		if (UnloadProjectStopped())
		{
			return;
		}

		if (ClearAnalysisStopped())
		{
			return;
		}

		// A string parameter opens that path directly; any other parameter, including null, shows
		// the open dialog.
		string path = parameter as string;
		if (OpenProject(path))
		{
			_appHub.ShowNotification(CommonResources.Notification_ProjectOpened);
		}
	}

	private bool ReloadProjectCanExecute(object? parameter)
	{
		// Reloading needs a saved file to read back and unsaved changes to throw away.
		return Analyzer.Project != null && Analyzer.Project.IsChanged && !IsBusy && !string.IsNullOrEmpty(Analyzer.Project.Path);
	}

	private void ReloadProjectExecute(object? parameter)
	{
		if (ClearAnalysisStopped())
		{
			return;
		}

		// Reloading discards unsaved changes by reading the project file again through
		// OpenProject.
		if (_dialogHelper.ShowYesNo(CommonResources.DialogText_ChangesWillBeCanceled, CommonResources.Title_CancelChanges, null, true))
		{
			if (OpenProject(Analyzer.Project.Path))
			{
				_appHub.ShowNotification(CommonResources.Notification_ProjectReloaded);
			}
		}
	}

	private bool RunExtensionCanExecute(object? parameter)
	{
		// Extensions work on analysis results, so a project and non-empty data are required.
		return !IsBusy && Analyzer.Project != null && !Analyzer.Data.Empty;
	}

	private void RunExtensionExecute(object? parameter)
	{
		if (_featureHelper.PremiumFeatureStop())
		{
			return;
		}

		// The parameter must be the extension's Type; it is also the key of the setup cache.
		Type type = (Type)parameter;
		IAnalyzerExtension extension = _analyzerExtensionsFactory.GetExtension(type);
		IAnalyzerExtensionSetup setup;
		if (_extensionSetups.TryGetValue(type, out setup))
		{
			// The setup dialog edits a clone, so cancelling it leaves the cached setup untouched.
			setup = setup.Clone();
		}

		bool canceled;
		IAnalyzerExtensionSetup chosenSetup = extension.Setup(Analyzer.Data, setup, out canceled);
		if (canceled)
		{
			return;
		}

		// A clone is cached for the next run. chosenSetup itself goes to the running extension.
		_extensionSetups[type] = chosenSetup.Clone();
		extension.WorkerFinish += OnExtensionWorkerFinish;
		extension.Start(new WorkerStart<AnalyzerExtensionRun, IAnalyzerExtensionResult[]>(new AnalyzerExtensionRun(chosenSetup, Analyzer.Data, Analyzer.Project.Settings)));

		_runningExtension = extension;
	}

	private bool ClearAnalysisCanExecute(object? parameter)
	{
		return !IsBusy && !Analyzer.Data.Empty;
	}

	private void ClearAnalysisExecute(object? parameter)
	{
		if (ClearAnalysisStopped())
		{
			return;
		}

		// Drops the current data and forces a garbage collection right after.
		Analyzer.ChangeData(null, true, false);
		GC.Collect();
	}

	private bool ImportAnalysisCanExecute(object? parameter)
	{
		return !IsBusy;
	}

	private void ImportAnalysisExecute(object? parameter)
	{
		if (_featureHelper.PremiumFeatureStop())
		{
			return;
		}

		if (ClearAnalysisStopped())
		{
			return;
		}

		// Data that remains after the prompt is dropped before importing, so the import does not
		// coexist with the old results.
		if (!Analyzer.Data.Empty)
		{
			Analyzer.ChangeData(null, true, false);
			GC.Collect();
		}

		// A string parameter is an archive path imported without a dialog; otherwise the user
		// picks the file.
		if (parameter is string s)
		{
			ImportData(s, OnDataImported);
		}
		else
		{
			ImportData(OnDataImported);
		}
	}

	private void OnDataImported(WorkerFinishEventArgs<AnalysisData> e)
	{
		if (e.Succeeded)
		{
			AnalysisData result = e.Result;
			if (result != null)
			{
				// Data needing a newer program than the running one is rejected, and the worker
				// result is marked cancelled.
				if (result.MinVersion > _softwareDefaults.ProductVersion)
				{
					_dialogHelper.ShowStop(TextHelper.StringFormat(CommonResources.DialogText_FileNotCompatible, result.MinVersion), CommonResources.Title_OpenFile);
					e.Status = WorkerFinishStatus.Canceled;
					return;
				}

				Analyzer.ChangeData(result, false, false);
				// Lets pending dispatcher work at Background priority run after the data switch
				// and before navigation.
				WpfHelper.DoEvents(DispatcherPriority.Background);
				NavigateOnAnalysisStart();
				e.ShowNotificationOnFinish = false;
				_appHub.ShowNotification(CommonResources.Notification_DataImported);
			}
		}
		else if (e.Failed)
		{
			// A failed import shows the error message, and the generic finish notification is
			// replaced with the import-error notification.
			_dialogHelper.ShowError(TextHelper.StringFormat(CommonResources.DialogText_DataImportFailed, e.Error.Message));
			e.ShowNotificationOnFinish = false;
			_appHub.ShowNotification(CommonResources.Notification_ImportError);
		}
	}

	private bool ExportAnalysisCanExecute(object? parameter)
	{
		return !IsBusy && !Analyzer.Data.Empty;
	}

	private void ExportAnalysisExecute(object? parameter)
	{
		if (_featureHelper.PremiumFeatureStop())
		{
			return;
		}

		ExportData();
	}

	private bool RunReportCanExecute(object? parameter)
	{
		// The parameter has to be the report plugin's identifier string; without it the command is
		// disabled.
		return !IsBusy && Analyzer.Project != null && !Analyzer.Data.Empty && parameter is string;
	}

	private void RunReportExecute(object? parameter)
	{
		string identifier = (string)parameter;
		PluginWrapper<ReportPlugin> report = _pluginsManager.GetPlugin<ReportPlugin>(identifier);
		// Opens the report viewer with the identifier and the plugin wrapper looked up for it.
		_navigation.Open(ReportUI.Viewer, parameter, report);
	}
}
