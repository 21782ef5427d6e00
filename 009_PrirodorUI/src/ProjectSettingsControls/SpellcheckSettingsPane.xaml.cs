/*
 * Spellcheck settings pane that shows the spellcheck manager's dictionaries as a checkbox list and
 * sorts the project's omitted words and tag exclusions on request. The list's source is rebuilt
 * whenever the dictionary collection changes, while a project change or applied template only
 * refreshes the existing list.
 */
using Prirodor.Base.Model;
using Common;
using Common.Res;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Common.WPF;
using System;
using System.Collections.Specialized;
using System.Windows.Controls;
using Prirodor.Base.UI;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Interfaces;

namespace Prirodor.UI.ProjectSettingsControls
{
    public partial class SpellcheckSettingsPane
    {
        private readonly ISpellcheckManager _spellcheckManager;
        private readonly INavigation _navigation;

        public SpellcheckSettingsPane()
        {
            _spellcheckManager = Locator.Instance.GetInstance<ISpellcheckManager>();
            _navigation = Locator.Instance.GetInstance<INavigation>();

            // Must run before InitializeSpellcheckCheckBoxList, which sets ItemsSource on
            // _spellcheckCheckBoxList, a control that InitializeComponent creates.
            InitializeComponent();

            InitializeSpellcheckCheckBoxList();

            _spellcheckManager.Dictionaries.CollectionChanged += SpellcheckDictionaries_CollectionChanged;
        }

        public INavigation Navigation => _navigation;

        void OmittedWords_Sort(object sender, EventArgs e)
        {
            SiteAnalyzer.Project.Settings.SpellcheckOmittedWords.SortAlphabetically();
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }

        void TagExclusions_Sort(object sender, EventArgs e)
        {
            // Tag exclusions are ordered by their Definition text, not alphabetically as whole
            // items like the omitted words.
            SiteAnalyzer.Project.Settings.SpellcheckTagExclusions.Sort(y => y.Definition);
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }

        protected override void InitializeProject()
        {
            // Refresh keeps the current ItemsSource; a new dictionary set arrives only through the
            // CollectionChanged handler.
            _spellcheckCheckBoxList.Refresh();
        }

        void SpellcheckDictionaries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => InitializeSpellcheckCheckBoxList();

        void InitializeSpellcheckCheckBoxList() => _spellcheckCheckBoxList.ItemsSource = _spellcheckManager.Dictionaries.ToDictionaryInfo();
    }
}
