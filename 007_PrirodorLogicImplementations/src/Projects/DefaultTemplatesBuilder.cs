/*
 * Builds the three built-in project templates: one with every analysis switch off, one with every
 * switch on, and one limited to SEO-related settings. Each template gets a fixed Guid, localized
 * name and description, the frozen flag, the current product version and a ProjectSettings object.
 * The XML name of each setting it assigns is recorded in the template's Properties list. Build
 * runs the three factory methods once, in a fixed order, while the undo/redo manager is suspended,
 * and List hands out a snapshot of the result. The plugins manager is consulted only by the SEO
 * template, to collect built-in SEO tip metadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Prirodor.API.SEO;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Projects;
using Common;
using Common.Res;

namespace Prirodor.Logic.Implementations.Projects
{
    /// <summary>
    /// Holds the default templates for one consumer; an instance fills its list through a single
    /// Build call and afterwards only reads it.
    /// </summary>
    internal sealed class DefaultTemplatesBuilder
    {
        /// <summary>
        /// Starts empty and is filled only by Build; its being non-empty is what marks the builder
        /// as already built.
        /// </summary>
        private readonly List<ProjectTemplate> list;
        /// <summary>
        /// Supplies the product version stamped on every template.
        /// </summary>
        private readonly ISoftwareDefaults softwareDefaults;
        /// <summary>
        /// Used only by FullSeoAnalysis, to look up the built-in SEO tip plugins.
        /// </summary>
        private readonly IPluginsManager pluginsManager;
        /// <summary>
        /// Suspended around template construction in Build.
        /// </summary>
        private readonly IUndoRedoManager undoRedoManager;

        /// <summary>
        /// Returns a new array on each read, so callers can reorder or replace entries without
        /// touching the internal list. Before Build it returns an empty array; after a successful
        /// Build it holds three templates.
        /// </summary>
        public ProjectTemplate[] List
        {
            get { return this.list.ToArray(); }
        }

        /// <summary>
        /// Each dependency is checked up front and a null one raises ArgumentNullException naming
        /// that parameter, so the rest of the class can use the fields without null checks.
        /// </summary>
        public DefaultTemplatesBuilder(ISoftwareDefaults softwareDefaults, IPluginsManager pluginsManager,
            IUndoRedoManager undoRedoManager)
        {
            this.list = new List<ProjectTemplate>();
            this.softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
            this.pluginsManager = pluginsManager ?? throw new ArgumentNullException(nameof(pluginsManager));
            this.undoRedoManager = undoRedoManager ?? throw new ArgumentNullException(nameof(undoRedoManager));
        }

        /// <summary>
        /// Callable once per instance: a second call finds the list non-empty and throws
        /// InvalidOperationException. The resulting order is fixed, NoAnalysis at index 0,
        /// FullAnalysis at 1 and FullSeoAnalysis at 2.
        /// </summary>
        public void Build()
        {
            // The check looks only at whether any template was added. If a factory method throws
            // after an earlier one succeeded, the list keeps the earlier templates, and calling
            // Build again throws here instead of retrying.
            if (this.list.Any())
                throw new InvalidOperationException();

            // The property assignments in the factory methods run while the manager is suspended.
            // The using block disposes the returned object on every exit path, including an
            // exception thrown by one of the factory methods.
            using (this.undoRedoManager.Suspend()) {
                this.list.Add(this.NoAnalysis());
                this.list.Add(this.FullAnalysis());
                this.list.Add(this.FullSeoAnalysis());
            }
        }

        /// <summary>
        /// Produces the template with every Include switch false. For each switch it sets the value
        /// and then records that property's XML name, so all 35 names end up in Properties in
        /// assignment order.
        /// </summary>
        private ProjectTemplate NoAnalysis()
        {
            var template = new ProjectTemplate();
            // A constant Guid gives this built-in template the same identity on every run, unlike
            // a newly generated one.
            template.Id = new Guid("{cdb1d469-22b1-496d-bf91-81103c992786}");
            template.Name = CommonResources.DefaultProjectTemplates_Text_NoAnalysisName;
            template.Description = CommonResources.DefaultProjectTemplates_Text_NoAnalysisDesc;
            // Marked frozen and stamped with the running product version before any settings are
            // built.
            template.IsFrozen = true;
            template.Version = this.softwareDefaults.ProductVersion;

            // A fresh ProjectSettings is filled first and attached to the template only once every
            // switch is set.
            var settings = new ProjectSettings();
            settings.IncludeContentTypes = false;
            // The lambda picks the property by expression rather than by string literal, so
            // renaming the property keeps this entry in step with the assignment on the line
            // above.
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeContentTypes));
            settings.IncludeChecksum = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeChecksum));
            settings.IncludeCookies = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeCookies));
            settings.IncludeEmails = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeEmails));
            settings.IncludeForms = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeForms));
            settings.IncludeHeaders = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeHeaders));
            settings.IncludeHeadings = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeHeadings));
            settings.IncludeHtmlSource = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeHtmlSource));
            settings.IncludeImages = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeImages));
            settings.IncludeEmbeddedContent = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeEmbeddedContent));
            settings.IncludeKeywords = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeKeywords));
            settings.IncludeLinks = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeLinks));
            settings.IncludeLoadingTime = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeLoadingTime));
            settings.IncludeMetaTags = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeMetaTags));
            settings.IncludePlugins = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludePlugins));
            settings.IncludeResourceLinks = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeResourceLinks));
            settings.IncludeScripts = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeScripts));
            settings.IncludeDuplicateContent = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDuplicateContent));
            settings.IncludeTargetKeywords = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeTargetKeywords));
            settings.IncludeSeoTips = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeSeoTips));
            settings.IncludeSpellcheck = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeSpellcheck));
            settings.IncludeStyles = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeStyles));
            settings.IncludeInternalBacklinks = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeInternalBacklinks));
            settings.IncludeLinksChecker = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeLinksChecker));
            settings.IncludeDoctypes = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDoctypes));
            settings.IncludeDtd = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDtd));
            settings.IncludeContentSize = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeContentSize));
            settings.IncludeCertificates = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeCertificates));
            settings.IncludeRegexDataExtraction = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeRegexDataExtraction));
            settings.IncludeTagDataExtraction = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeTagDataExtraction));
            settings.IncludeXPathDataExtraction = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeXPathDataExtraction));
            settings.IncludeWarnings = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeWarnings));
            settings.IncludeMinification = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeMinification));
            settings.IncludeDns = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDns));
            settings.IncludeWhois = false;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeWhois));

            // IsChanged is cleared only after Settings is attached, so whatever the earlier
            // assignments recorded, the returned template starts out unmodified.
            template.Settings = settings;
            template.IsChanged = false;
            return template;
        }

        /// <summary>
        /// Mirrors NoAnalysis with every one of the same 35 Include switches set to true, each
        /// followed by its XML name in Properties.
        /// </summary>
        private ProjectTemplate FullAnalysis()
        {
            var template = new ProjectTemplate();
            // A different constant Guid from the other two templates, so each built-in template
            // can be told apart by Id.
            template.Id = new Guid("{ffdd8f1f-9305-416c-ad35-bf90fc850818}");
            template.Name = CommonResources.DefaultProjectTemplates_Text_FullAnalysisName;
            template.Description = CommonResources.DefaultProjectTemplates_Text_FullAnalysisDesc;
            template.IsFrozen = true;
            template.Version = this.softwareDefaults.ProductVersion;

            var settings = new ProjectSettings();
            settings.IncludeContentTypes = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeContentTypes));
            settings.IncludeChecksum = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeChecksum));
            settings.IncludeCookies = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeCookies));
            settings.IncludeEmails = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeEmails));
            settings.IncludeForms = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeForms));
            settings.IncludeHeaders = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeHeaders));
            settings.IncludeHeadings = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeHeadings));
            settings.IncludeHtmlSource = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeHtmlSource));
            settings.IncludeImages = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeImages));
            settings.IncludeEmbeddedContent = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeEmbeddedContent));
            settings.IncludeKeywords = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeKeywords));
            settings.IncludeLinks = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeLinks));
            settings.IncludeLoadingTime = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeLoadingTime));
            settings.IncludeMetaTags = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeMetaTags));
            settings.IncludePlugins = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludePlugins));
            settings.IncludeResourceLinks = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeResourceLinks));
            settings.IncludeScripts = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeScripts));
            settings.IncludeDuplicateContent = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDuplicateContent));
            settings.IncludeTargetKeywords = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeTargetKeywords));
            settings.IncludeSeoTips = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeSeoTips));
            settings.IncludeSpellcheck = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeSpellcheck));
            // IncludeCertificates is assigned here, after IncludeSpellcheck, rather than after
            // IncludeContentSize as in NoAnalysis. Because Properties follows assignment order,
            // the two templates list the same names in a different order.
            settings.IncludeCertificates = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeCertificates));
            settings.IncludeStyles = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeStyles));
            settings.IncludeInternalBacklinks = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeInternalBacklinks));
            settings.IncludeLinksChecker = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeLinksChecker));
            settings.IncludeDoctypes = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDoctypes));
            settings.IncludeDtd = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDtd));
            settings.IncludeContentSize = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeContentSize));
            settings.IncludeRegexDataExtraction = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeRegexDataExtraction));
            settings.IncludeTagDataExtraction = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeTagDataExtraction));
            settings.IncludeXPathDataExtraction = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeXPathDataExtraction));
            settings.IncludeWarnings = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeWarnings));
            settings.IncludeMinification = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeMinification));
            settings.IncludeDns = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDns));
            settings.IncludeWhois = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeWhois));

            // As in NoAnalysis, IsChanged is reset after Settings is attached so the new template
            // does not start out as modified.
            template.Settings = settings;
            template.IsChanged = false;
            return template;
        }

        /// <summary>
        /// Builds the SEO template, which assigns only duplicate-content areas, the keyword and
        /// target-keyword switches, SEO tips and semantic URL checking. Every other setting keeps
        /// whatever a new ProjectSettings holds, and its name is not added to Properties.
        /// </summary>
        private ProjectTemplate FullSeoAnalysis()
        {
            var template = new ProjectTemplate();
            // Third fixed Guid, distinct from the other two built-in templates.
            template.Id = new Guid("{44bebf91-2875-4d32-8ae6-31e6f458d228}");
            template.Name = CommonResources.DefaultProjectTemplates_Text_FullSeoName;
            template.Description = CommonResources.DefaultProjectTemplates_Text_FullSeoDesc;
            template.IsFrozen = true;
            template.Version = this.softwareDefaults.ProductVersion;

            // Collections on this object are extended with AddRange rather than replaced, so each
            // one keeps any entries a new ProjectSettings already had.
            var settings = new ProjectSettings();
            // Adds every value of PageArea except None.
            // AddRange appends to whatever the new ProjectSettings already holds.
            settings.DuplicateContentAreas.AddRange(EnumHelper.GetAllValues(PageArea.None));
            // Recorded right after the areas are added, so Properties marks the collection as
            // supplied by this template.
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.DuplicateContentAreas));
            // The duplicate-content switch is turned on alongside the areas filled in above.
            settings.IncludeDuplicateContent = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeDuplicateContent));
            settings.IncludeKeywords = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeKeywords));
            settings.IncludeTargetKeywords = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeTargetKeywords));
            settings.IncludeSeoTips = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.IncludeSeoTips));
            // Collects the metadata of the built-in SEO tip plugins that the plugins manager
            // returns. If no built-in tips are returned, SeoTips gets nothing added but is still
            // listed in Properties.
            settings.SeoTips.AddRange(this.pluginsManager.GetBuildinPlugins<SeoTipPlugin>(true).Select(x => x.Metadata));
            // SeoTips is recorded even when the plugins manager returned no metadata, so the
            // template still claims the tips collection.
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.SeoTips));
            // Turns on the semantic URL check; the statement list below is filled to go with it.
            settings.CheckSemanticUrl = true;
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.CheckSemanticUrl));
            // Fills the list from the static factory on ProjectSettings and appends it, in the
            // same way as the other collections in this method.
            settings.SemanticUrlDisallowedStatements.AddRange(ProjectSettings.CreateSemanticUrlDisallowedStatements());
            template.Properties.Add(ReflectionHelper<ProjectSettings>.GetXmlName(x => x.SemanticUrlDisallowedStatements));

            // Attach the filled settings and clear IsChanged last, as the other two factory
            // methods also do.
            template.Settings = settings;
            template.IsChanged = false;
            return template;
        }
    }
}
