/*
 * Drives a settings pane in which each feature group has one summary check box that switches a
 * whole set of boolean project settings on or off. For every group, InitializeHandlers registers
 * setters, matching getters and the group's summary box in three dictionaries. A click on a
 * summary box writes every setting in its group. A change to a single feature box recomputes that
 * group's summary box as checked, unchecked or indeterminate. All programmatic check-box changes
 * go through the _isUpdatingUI guard so that the two handlers ignore the events those changes
 * raise. InitializeTooltips separately gives every feature box a tooltip built from the warning
 * attributes on its setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using Prirodor.UI.Controls;
using BindingMode = System.Windows.Data.BindingMode;
using Common;

namespace Prirodor.UI.ProjectSettingsControls
{
    public partial class FeaturesSettingsPane
    {
        /// <summary>
        /// Per group, the setters that a summary-box click applies to the project settings, each
        /// called with the same bool. The array for a group must name the same properties as its
        /// getter array in _groupToProjectFunc, or clicking a box will not give the state that
        /// Update then reads back.
        /// </summary>
        private readonly Dictionary<FeatureGroup, Action<ProjectSettings, bool>[]> _groupToProjectAction = 
            new Dictionary<FeatureGroup, Action<ProjectSettings, bool>[]>();

        /// <summary>
        /// Per group, the getters that Update counts to work out the summary state. Only how many
        /// return true matters, so their order within the array does not matter.
        /// </summary>
        private readonly Dictionary<FeatureGroup, Func<ProjectSettings, bool>[]> _groupToProjectFunc =
            new Dictionary<FeatureGroup, Func<ProjectSettings, bool>[]>();

        /// <summary>
        /// Maps each group to its summary check box. Update writes the computed state into this
        /// box.
        /// </summary>
        private readonly Dictionary<FeatureGroup, CheckBox> _groupToCheckBoxDictionary = 
            new Dictionary<FeatureGroup, CheckBox>();
            
        /// <summary>
        /// Both event handlers check this flag and return at once when it is set. Every
        /// programmatic IsChecked change is wrapped in a Suspend scope that is given this flag's
        /// setter, so the pane's own writes do not feed back into the settings.
        /// </summary>
        private bool _isUpdatingUI;

        /// <summary>
        /// Order matters here. The dictionaries are empty until InitializeHandlers runs, so any
        /// check-box event raised during InitializeComponent would fail on a dictionary lookup in
        /// the handlers. InitializeHandlers then needs the named controls that InitializeComponent
        /// creates.
        /// </summary>
        public FeaturesSettingsPane()
        {
            // Covers events raised while XAML sets initial check states, which fire before any
            // group is registered.
            using (new Suspend(v => _isUpdatingUI = v))
            {
                InitializeComponent();
            }

            InitializeHandlers();
            InitializeTooltips();
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so this method must run only once per
        /// instance. Every FeatureGroup value needs an entry in all three dictionaries, because the
        /// closing loop calls Update for each enum value and indexes them directly.
        /// </summary>
        private void InitializeHandlers()
        {
            // The Http group: four settings toggled together by _httpFeaturesCheckBox1.
            _groupToProjectAction.Add(FeatureGroup.Http, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludeHeaders = v,
                (p, v) => p.IncludeCookies = v,
                (p, v) => p.IncludeCertificates = v,
                (p, v) => p.IncludeContentTypes = v
            });

            _groupToProjectFunc.Add(FeatureGroup.Http, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludeHeaders,
                p => p.IncludeCookies,
                p => p.IncludeCertificates,
                p => p.IncludeContentTypes
            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.Http, _httpFeaturesCheckBox1);

            // The Load group has five settings, so its summary box is checked only when all five
            // are true.
            _groupToProjectAction.Add(FeatureGroup.Load, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludeContentSize = v,
                (p, v) => p.IncludeChecksum = v,
                (p, v) => p.IncludeLoadingTime = v,
                (p, v) => p.IncludeInternalBacklinks = v,
                (p, v) => p.IncludeMinification = v
            });

            _groupToProjectFunc.Add(FeatureGroup.Load, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludeContentSize,
                p => p.IncludeChecksum,
                p => p.IncludeLoadingTime,
                p => p.IncludeInternalBacklinks,
                p => p.IncludeMinification
            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.Load, _loadFeaturesCheckBox1);

            _groupToProjectAction.Add(FeatureGroup.Seo, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludeKeywords = v,
                (p, v) => p.IncludeTargetKeywords = v,
                (p, v) => p.IncludeSeoTips = v,
                (p, v) => p.IncludeDuplicateContent = v
            });

            _groupToProjectFunc.Add(FeatureGroup.Seo, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludeKeywords,
                p => p.IncludeTargetKeywords,
                p => p.IncludeSeoTips,
                p => p.IncludeDuplicateContent
            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.Seo, _seoFeaturesCheckBox1);

            _groupToProjectAction.Add(FeatureGroup.Content, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludeLinks = v,
                (p, v) => p.IncludeImages = v,
                (p, v) => p.IncludeHeadings = v,
                (p, v) => p.IncludeSpellcheck = v,
                (p, v) => p.IncludeEmails = v,
                (p, v) => p.IncludeDoctypes = v
            });

            _groupToProjectFunc.Add(FeatureGroup.Content, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludeLinks,
                p => p.IncludeImages,
                p => p.IncludeHeadings,
                p => p.IncludeSpellcheck,
                p => p.IncludeEmails,
                p => p.IncludeDoctypes
            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.Content, _contentFeaturesCheckBox1);

            _groupToProjectAction.Add(FeatureGroup.Html, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludeHtmlSource = v,
                (p, v) => p.IncludeMetaTags = v,
                (p, v) => p.IncludeForms = v,
                (p, v) => p.IncludeScripts = v,
                (p, v) => p.IncludeStyles = v,
                (p, v) => p.IncludeResourceLinks = v,
                (p, v) => p.IncludeEmbeddedContent = v,
                (p, v) => p.IncludeDtd = v
            });

            _groupToProjectFunc.Add(FeatureGroup.Html, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludeHtmlSource,
                p => p.IncludeMetaTags,
                p => p.IncludeForms,
                p => p.IncludeScripts,
                p => p.IncludeStyles,
                p => p.IncludeResourceLinks,
                p => p.IncludeEmbeddedContent,
                p => p.IncludeDtd

            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.Html, _htmlFeaturesCheckBox1);

            // Plugins holds a single setting, so its summary box can only be fully checked or
            // unchecked, never indeterminate.
            _groupToProjectAction.Add(FeatureGroup.Plugins, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludePlugins = v
            });

            _groupToProjectFunc.Add(FeatureGroup.Plugins, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludePlugins
            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.Plugins, _pluginsFeaturesCheckBox1);

            // IncludeDns appears both here and in the Domains group below. Clicking either group's
            // summary box writes that shared setting, which changes the other group's count of
            // active settings.
            _groupToProjectAction.Add(FeatureGroup.Miscellaneous, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludeWarnings = v,
                (p, v) => p.IncludeLinksChecker = v,
                (p, v) => p.IncludeDns = v
            });

            _groupToProjectFunc.Add(FeatureGroup.Miscellaneous, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludeWarnings,
                p => p.IncludeLinksChecker,
                p => p.IncludeDns
            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.Miscellaneous, _miscFeaturesCheckBox1);

            _groupToProjectAction.Add(FeatureGroup.Domains, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludeDns = v,
                (p, v) => p.IncludeDnsLists = v,
                (p, v) => p.IncludeWhois = v
            });

            _groupToProjectFunc.Add(FeatureGroup.Domains, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludeDns,
                p => p.IncludeDnsLists,
                p => p.IncludeWhois
            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.Domains, _domainsFeaturesCheckBox1);

            _groupToProjectAction.Add(FeatureGroup.DataExtraction, new Action<ProjectSettings, bool>[]
            {
                (p, v) => p.IncludeRegexDataExtraction = v,
                (p, v) => p.IncludeTagDataExtraction = v,
                (p, v) => p.IncludeXPathDataExtraction = v
            });

            _groupToProjectFunc.Add(FeatureGroup.DataExtraction, new Func<ProjectSettings, bool>[]
            {
                p => p.IncludeRegexDataExtraction,
                p => p.IncludeTagDataExtraction,
                p => p.IncludeXPathDataExtraction
            });

            _groupToCheckBoxDictionary.Add(FeatureGroup.DataExtraction, _dataExtractionFeaturesCheckBox1);

            // Sets every summary box from the current project settings once, after all groups are
            // registered. A group left out above would throw KeyNotFoundException here.
            foreach (var feature in Enum.GetValues(typeof(FeatureGroup)).Cast<FeatureGroup>())
            {
                // Update wraps its own writes in the guard, so this call raises no settings
                // changes.
                Update(feature);
            }
        }

        /// <summary>
        /// Each setting has two check boxes (suffixes 1 and 2), and both get a tooltip describing
        /// the same property. ProvideTooltip is called once per box, so every box gets its own
        /// control instance rather than sharing one.
        /// </summary>
        private void InitializeTooltips()
        {
            _contentSizeCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeContentSize);
            _contentSizeCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeContentSize);

            _headersCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeHeaders);
            _headersCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeHeaders);

            _cookiesCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeCookies);
            _cookiesCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeCookies);

            _checksumCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeChecksum);
            _checksumCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeChecksum);

            _loadingTimeCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeLoadingTime);
            _loadingTimeCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeLoadingTime);

            _contentTypesCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeContentTypes);
            _contentTypesCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeContentTypes);

            _doctypeCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeDoctypes);
            _doctypeCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeDoctypes);

            _dnsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeDns);
            _dnsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeDns);

            _dnsListsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeDnsLists);
            _dnsListsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeDnsLists);

            // The control name is spelled _dtdValidtionCheckBox as it stands; it must match the
            // generated field name.
            _dtdValidtionCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeDtd);
            _dtdValidtionCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeDtd);

            _htmlSourceCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeHtmlSource);
            _htmlSourceCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeHtmlSource);

            _headingsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeHeadings);
            _headingsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeHeadings);

            _metaTagsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeMetaTags);
            _metaTagsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeMetaTags);

            _formsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeForms);
            _formsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeForms);

            _keywordsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeKeywords);
            _keywordsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeKeywords);

            _targetKeywordsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeTargetKeywords);
            _targetKeywordsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeTargetKeywords);

            _duplicateContentCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeDuplicateContent);
            _duplicateContentCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeDuplicateContent);

            _seoTipsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeSeoTips);
            _seoTipsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeSeoTips);

            _resourceLinksCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeResourceLinks);
            _resourceLinksCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeResourceLinks);

            _scriptsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeScripts);
            _scriptsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeScripts);

            _stylesCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeStyles);
            _stylesCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeStyles);

            _imagesCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeImages);
            _imagesCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeImages);

            _embeddedContentCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeEmbeddedContent);
            _embeddedContentCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeEmbeddedContent);

            _linksCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeLinks);
            _linksCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeLinks);

            _spellcheckCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeSpellcheck);
            _spellcheckCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeSpellcheck);

            _emailsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeEmails);
            _emailsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeEmails);

            _pluginsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludePlugins);
            _pluginsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludePlugins);

            _warningsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeWarnings);
            _warningsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeWarnings);

            _linksCheckingCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeLinksChecker);
            _linksCheckingCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeLinksChecker);

            _internalBacklinksCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeInternalBacklinks);
            _internalBacklinksCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeInternalBacklinks);

            _certificatesCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeCertificates);
            _certificatesCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeCertificates);

            _dataExtractionByRegexesCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeRegexDataExtraction);
            _dataExtractionByRegexesCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeRegexDataExtraction);

            _dataExtractionByTagsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeTagDataExtraction);
            _dataExtractionByTagsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeTagDataExtraction);

            _dataExtractionByXPathsCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeXPathDataExtraction);
            _dataExtractionByXPathsCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeXPathDataExtraction);

            _minificationCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeMinification);
            _minificationCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeMinification);

            _whoisCheckBox1.ToolTip = ProvideTooltip(p => p.IncludeWhois);
            _whoisCheckBox2.ToolTip = ProvideTooltip(p => p.IncludeWhois);
        }

        /// <summary>
        /// The expression is passed to ReflectionHelper to find attributes on the property it
        /// names, not evaluated against any settings object. The property must carry
        /// AffectedWarningsAttribute, because the code reads its members without a null check.
        /// PartlyAffectedWarningsAttribute is optional.
        /// </summary>
        private static object ProvideTooltip(System.Linq.Expressions.Expression<Func<ProjectSettings, bool>> settingExpression)
        {
            // Supplies both AffectedWarningCodes and AllWarningCodes for the tooltip, taken from
            // the same attribute instance.
            var warningsAttribute = ReflectionHelper<ProjectSettings>.GetAttribute<bool, AffectedWarningsAttribute>(settingExpression);
            var partlyAffectedAttribute = ReflectionHelper<ProjectSettings>.GetAttribute<bool, PartlyAffectedWarningsAttribute>(settingExpression);

            // A property without PartlyAffectedWarningsAttribute gets an empty array rather than
            // null, so the tooltip control always receives a collection.
            return new WarningCodesTooltipControl
            {
                AllWarningCodes = warningsAttribute.AllWarnings,
                AffectedWarningCodes = warningsAttribute.WarningCodes,
                PartlyAffectedWarningCodes = partlyAffectedAttribute?.WarningCodes 
                    ?? new WarningCode[] { },
            };
        }

        /// <summary>
        /// Handles a click on a group's summary box, whose Tag must hold its FeatureGroup. The
        /// box's current IsChecked value decides whether all the group's setters get true or false.
        /// </summary>
        private void CheckBox_OnPropertyChanged(object sender, RoutedEventArgs e)
        {
            if (_isUpdatingUI)
                return;

            // A box whose Tag is not a FeatureGroup fails at this cast.
            var group = (FeatureGroup)((CheckBox)sender).Tag;
                
            var actions = _groupToProjectAction[group];

            // Captured before any reset below, so the branch further down still sees the value the
            // user's click produced.
            var newVal = ((CheckBox) sender).IsChecked;

            // A three-state box can cycle into indeterminate on a click. That state is not allowed
            // to stand: the box is forced to unchecked under the guard, so the write does not
            // re-enter this handler.
            if (newVal == null)
            {
                using (new Suspend(value => _isUpdatingUI = value))
                {
                    ((CheckBox) sender).IsChecked = false;
                }
            }

            // Only an explicit true enables the group; both false and null fall to the else
            // branch. For example, clicking the Http box from indeterminate to null unchecks it
            // and sets all four Http settings to false.
            if (newVal == true)
            {
                foreach (var action in actions)
                {
                    // Writes straight into the live settings object reached through
                    // SiteAnalyzer.Project.Settings. Nothing here reverts the writes if a later
                    // setter throws.
                    action(SiteAnalyzer.Project.Settings, true);
                }
            }
            else
            {
                foreach (var action in actions)
                {
                    action(SiteAnalyzer.Project.Settings, false);
                }
            }
        }

        
        /// <summary>
        /// Handles a change on one individual feature box whose Tag holds its group. Only the
        /// sender's group is recomputed, using the settings values as they stand when this runs.
        /// </summary>
        private void CheckBox_OnFeatureChanged(object sender, RoutedEventArgs e)
        {
            if (_isUpdatingUI)
                return;

            var group = (FeatureGroup)((CheckBox)sender).Tag;

            Update(group);
        }

        /// <summary>
        /// Works out a tri-state value from the group's settings. No true values gives unchecked,
        /// all true gives checked, and anything in between gives indeterminate. For example, Html
        /// has eight getters; with three of them true, featureActiveCount is 3 and totalCount is 8,
        /// so the box becomes null (indeterminate).
        /// </summary>
        private void Update(FeatureGroup feature)
        {
            var dependendFeaturesProps = _groupToProjectFunc[feature];
            // ToArray().Length counts the getters that returned true. Every getter in the group
            // runs once against the current settings.
            var featureActiveCount = dependendFeaturesProps.Select(f => f(SiteAnalyzer.Project.Settings))
                .Where(i => i).ToArray().Length;

            var totalCount = dependendFeaturesProps.Length;

            // The writes below raise check-box events. The guard makes both handlers skip them, so
            // setting the box to null here does not trigger the reset-to-false path in
            // CheckBox_OnPropertyChanged.
            using (new Suspend(value => _isUpdatingUI = value))
            {
                var checkbox = _groupToCheckBoxDictionary[feature];
                
                // Zero is checked first, so a group is never shown as checked when none of its
                // settings are on.
                if (featureActiveCount == 0)
                {
                    checkbox.IsChecked = false;
                }
                else if (featureActiveCount == totalCount)
                {
                    checkbox.IsChecked = true;
                }
                else if (featureActiveCount < totalCount)
                {
                    // A null IsChecked shows as indeterminate on a three-state CheckBox.
                    checkbox.IsChecked = null;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
