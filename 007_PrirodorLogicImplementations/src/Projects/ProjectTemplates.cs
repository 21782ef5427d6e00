/*
 * Keeps the list of project templates: the built-in defaults plus those the base XML file manager
 * loads, saves and reloads. Hook overrides reject frozen templates, reset settings a template does
 * not support before saving, and clear IsChanged after loading, saving or reloading. Export and
 * import run through a task worker with file dialogs, and import gives the copy a new Id and a
 * unique name. Applying a template copies its supported settings into the site analyzer's current
 * project through reflection. Most public methods throw NotInitializedException while the base
 * reports it is not initialized.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Common;
using Common.Res;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Prirodor.Base.Options;

namespace Prirodor.Logic.Implementations.Projects
{
	public class ProjectTemplates : AppXmlFileManager<ProjectTemplate>, IProjectTemplates
	{
		private readonly ISoftwareDefaults defaults;
		private readonly IStorageProvider storageProvider;
		private readonly IInitializationManager initializationManager;
		private readonly IPluginsManager pluginsManager;
		private readonly ISiteAnalyzer siteAnalyzer;
		private readonly IUndoRedoManager undoRedoManager;
		private readonly IAppHub appHub;
		private readonly IDialogHelper dialogHelper;
		private readonly ITaskWorkerFactory taskWorkerFactory;

		public ProjectTemplates(ISoftwareDefaults defaults, IStorageProvider storageProvider, IInitializationManager initializationManager, IPluginsManager pluginsManager, ISiteAnalyzer siteAnalyzer, IUndoRedoManager undoRedoManager, IAppHub appHub, IDialogHelper dialogHelper, ITaskWorkerFactory taskWorkerFactory)
			: base(defaults, dialogHelper, "xml", "Templates", InitializationSource.ProjectTemplates)
		{
			this.defaults = defaults;
			this.storageProvider = storageProvider;
			this.initializationManager = initializationManager;
			this.pluginsManager = pluginsManager;
			this.siteAnalyzer = siteAnalyzer;
			this.undoRedoManager = undoRedoManager;
			this.appHub = appHub;
			this.dialogHelper = dialogHelper;
			this.taskWorkerFactory = taskWorkerFactory;
		}

		/// <summary>
		/// Raised after a save, an import, or a remove that found the template in the list.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Returns the base Instances collection itself, so adding or removing through Items
		/// changes the manager's own list.
		/// </summary>
		public ObservableCollection<ProjectTemplate> Items
		{
			get
			{
				return Instances;
			}
		}

		
		#region IInitializable implementation

		/// <summary>
		/// Defaults are added before InitializeManager runs, so the built-in templates are already
		/// in Instances when the manager starts.
		/// </summary>
		public void Initialize()
		{
			// project templates

			Instances.AddRange(
				this.CreateDefault()
			);

			InitializeManager(storageProvider, initializationManager);
		}

		#endregion

		#region Data manipulation

		public void Save(ProjectTemplate template)
		{
			SaveObject(template);
		}

		public void Export(ProjectTemplate template)
		{
			if (!Initialized)
				throw new NotInitializedException();

            // The path the user picks in the save dialog arrives as p and is passed straight to
            // SaveFile.
            this.taskWorkerFactory
				.Create(CommonResources.Title_ProjectTemplate, TaskWorkerAction.Export)
				.SetPremiumFeature()
                .SaveFileDialog(LocationGroup.ProjectTemplate, CommonResources.FileDialog_ExportTemplateAs, DialogFilters.SaveXml)
                .DoWork(delegate (ITaskWorker<NoWorkerType> w, string p) { this.SaveFile(p, template); })
                .ShowExportedDialog(CommonResources.Notification_TemplateExported)
                .Run();
        }

		public void Import(Action<ProjectTemplate> finishAction)
		{
			if (!Initialized)
				throw new NotInitializedException();

			this.taskWorkerFactory
				.Create<ProjectTemplate>(CommonResources.Title_ProjectTemplate, TaskWorkerAction.Import)
				.SetPremiumFeature()
                .OpenFileDialog(LocationGroup.ProjectTemplate, CommonResources.FileDialog_ImportTemplate, DialogFilters.OpenXml)
                .DoWork(
					delegate (ITaskWorker<ProjectTemplate> w, string p)
					{
						// A null result from LoadFile is turned into an exception with a
						// user-facing message.
						ProjectTemplate template = this.LoadFile(p);

						if (template == null)
							throw new Exception(CommonResources.ProjectTemplates_Text_CantLoadTemplate);

						// check compatibility
						if (!template.CheckCompability(this.dialogHelper, this.defaults, false))
							return null;

						// find a unique name
						if (GetByName(template.Name) != null)
							template.Name = TextHelper.CreateName(template.Name,
								Instances.Select(i => i.Name).ToArray());

						// assign a new ID
						template.Id = Guid.NewGuid();

						// save
						SaveObject(template);

						// invoke
						OnChanged();

						// notification
						appHub.ShowNotification(CommonResources.Notification_TemplateImportedAs, template.Name);

						return template;
					}
				)
				.OnFinish(args => finishAction?.Invoke(args.Result))
				.Run();
		}

		public void Remove(ProjectTemplate template)
		{
			if (!Initialized)
				throw new NotInitializedException();

			if (template == null)
				throw new ArgumentNullException("template");

			if (template.IsFrozen)
				throw new ArgumentException(CommonResources.Common_FrozenObject);

			// A template that is not in the list is silently ignored: no file is deleted and
			// Changed is not raised.
			if (Items.Contains(template))
			{
				Items.Remove(template);

				// The file path is built from the template's Id, matching CreatePath, so renaming
				// a template does not affect which file is deleted.
				string path = CreatePath(template);

				if (System.IO.File.Exists(path))
					System.IO.File.Delete(path);

				OnChanged();
			}
		}

		#endregion

		public ProjectTemplate GetByName(string templateName)
		{
			if (!Initialized)
				throw new NotInitializedException();

			if (String.IsNullOrWhiteSpace(templateName))
				throw new ArgumentNullOrWhiteSpaceException("templateName");

			// SingleOrDefault throws if two templates share a name that differs only in case.
			return Instances.SingleOrDefault(i => String.Equals(i.Name, templateName, StringComparison.OrdinalIgnoreCase));
		}

		public void Reload(ProjectTemplate template)
		{
			ReloadObject(template);
		}

		#region Template application

		public void ApplyTemplateDialog(ProjectTemplate template)
		{
			// The template is applied to the site analyzer's current project only when the user
			// answers Yes.
			if (this.dialogHelper.ShowYesNo(CommonResources.DialogText_ApplyTemplate, CommonResources.Title_ApplyTemplate))
				ApplyProjectTemplate(this.siteAnalyzer.Project, template);
		}

		#endregion

		#region Project Settings

		/// <summary>
		/// Static cache shared by every instance, filled on the first call to GetSettingsProperties
		/// and reused afterwards.
		/// </summary>
		private static ProjectSettingsProperty[] settingsProperties = null;

		public ProjectSettingsProperty[] GetSettingsProperties()
		{
			// anlyze properties
			if (settingsProperties == null)
			{
				List<ProjectSettingsProperty> lst = new List<ProjectSettingsProperty>();
				PropertyInfo[] properties = typeof(ProjectSettings).GetProperties();

                foreach (var p in properties)
				{
					DisplayAttribute displayAtribute = p.GetAttribute<DisplayAttribute>();

					// Only properties carrying a DisplayAttribute become template settings; the
					// others are skipped.
					if (displayAtribute != null)
					{
						ProjectSettingsGroupAttribute pgaAttribute = p.GetAttribute<ProjectSettingsGroupAttribute>();

						// Every displayed setting must also carry a ProjectSettingsGroupAttribute,
						// otherwise building the list fails for all callers.
						if (pgaAttribute == null)
							throw new Exception("Project Template parameters need to have a Group attribute set. Property '" + p.Name);

						bool isPassword = p.GetAttribute<PasswordAttribute>() != null;

						ProjectSettingsProperty item = new ProjectSettingsProperty(p, p.Name, displayAtribute.GetName(), pgaAttribute.Group, ReflectionHelper.GetXmlName(p, true), isPassword);
						lst.Add(item);
					}
				}
				settingsProperties = lst.ToArray();
			}
			return settingsProperties;
        }

        #endregion

        /// <summary>
        /// Each call builds a new set of default templates.
        /// </summary>
        internal ProjectTemplate[] CreateDefault()
		{
			DefaultTemplatesBuilder dfb = new DefaultTemplatesBuilder(this.defaults, this.pluginsManager, this.undoRedoManager);
			dfb.Build();

			return dfb.List;
		}

		protected override void PreReloadObject(ProjectTemplate obj)
		{
			// Frozen templates cannot be reloaded, the same rule PreSaveObject enforces for
			// saving.
			if (obj.IsFrozen)
				throw new ArgumentException(CommonResources.Common_FrozenObject);
		}

		protected override void PostReloadObject(ProjectTemplate obj)
		{
			obj.IsChanged = false;
		}

		private void ApplyProjectTemplate(Project site, ProjectTemplate template)
		{
			if (!Initialized)
				throw new NotInitializedException();

			if (site == null)
				throw new ArgumentNullException("site");

			if (template == null)
				throw new ArgumentNullException("template");

			// apply template's settings
			foreach (var item in typeof(ProjectSettings).GetProperties())
			{
				// Only settable non-collection properties are copied value by value here;
				// collections are cleared and copied afterwards, both limited to the names in
				// template.Properties.
				if (item.GetSetMethod() != null && !ReflectionHelper.IsNonStringEnumerable(item.PropertyType))
				{
					string xmlName = ReflectionHelper.GetXmlName(item, false);
					// A setting is copied only when its XML name is listed in template.Properties,
					// so a template lacking a setting leaves the project's current value
					// untouched.
					if (template.Properties.Contains(xmlName))
					{   // copy only if the template supports the setting (old templates may not support all settings, we need to apply them only for the supported ones)
						object value = item.GetValue(template.Settings, null);
						item.SetValue(site.Settings, value, null);
					}
				}
			}

			// clear collections
			site.Settings.ClearCollections(template.Properties.ToArray());

			// copy collections
			site.Settings.CopyCollections(template.Settings, template.Properties.ToArray());

            siteAnalyzer.OnProjectTemplateApplied();
		}

		protected override ProjectTemplate LoadFile(string fileName)
		{
			// The base load runs with undo recording suspended, and the using block restores it
			// even if loading throws.
			using (undoRedoManager.Suspend())
			{
				return base.LoadFile(fileName);
			}
		}

		protected override void PreSaveObject(ProjectTemplate obj)
		{
			if (obj.IsFrozen)
				throw new ArgumentException(CommonResources.Common_FrozenObject);

			// Unsupported settings are reset before the base saves the object, so they are not
			// written with non-default values.
			ResetUnsupportedSettings(obj);
		}

		/// <summary>
		/// For each setting whose XmlName is missing from obj.Properties, a scalar gets the value
		/// from a freshly constructed ProjectSettings and a collection is emptied; listed settings
		/// are left as they are.
		/// </summary>
		private void ResetUnsupportedSettings(ProjectTemplate obj)
		{
			// remove custom settings that do not apply to this report type
			ProjectSettings defaultSettings = new ProjectSettings();

			using (undoRedoManager.Suspend())
			{
				foreach (var item in GetSettingsProperties())
				{
					if (!obj.Properties.Contains(item.XmlName))
					{
						if (ReflectionHelper.IsNonStringEnumerable(item.Property.PropertyType))
						{
							// reset all collections
							System.Collections.IList collection = (System.Collections.IList)item.Property.GetValue(obj.Settings, null);
							collection.Clear();
						}
						else
						{
							// reset the property back to default
							item.Property.SetValue(obj.Settings, item.Property.GetValue(defaultSettings, null), null);
						}
					}
				}
			}
		}

		protected override void PostSaveObject(ProjectTemplate obj)
		{
			// invoke
			OnChanged();

			// IsChanged is cleared after Changed is raised, so handlers still see the template as
			// changed.
			obj.IsChanged = false;
		}

		protected override void SetupLoadedFile(ProjectTemplate obj)
		{
			obj.IsChanged = false;
		}

		protected override string CreatePath(ProjectTemplate template)
		{
			// The file name is the template's Id plus ".xml" inside PathFolder, so it stays the
			// same when the template is renamed.
			return System.IO.Path.Combine(this.PathFolder, template.Id.ToString() + ".xml");
		}

		#region Event invokation

		private void OnChanged()
		{
			this.Changed?.Invoke(this, EventArgs.Empty);
		}

		#endregion
	}
}
