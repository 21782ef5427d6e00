/*
 * Edits a list of sitemap entries in a WPF pane and saves them as sitemap XML. Entries come from
 * URL arguments, from the New command, or from loading a sitemap file, where the user can replace
 * the current list, append to it or cancel. Every handler reads and changes the one shared
 * _sitemapItems collection, which feeds the data grid. SelectedItem is the entry that the per-item
 * check boxes and Remove act on. The bulk apply writes one chosen property across all entries, or
 * only the empty or only the filled ones, and saving goes through a task worker chain that writes
 * only entries with a nonblank location.
 */
namespace Prirodor.UI.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;
    using Prirodor.Base.IO;
    using Prirodor.Base.Model;
    using Prirodor.Base.UI;
    using Prirodor.Libraries.Web.Sitemaps;
    using Common.Res;

    public partial class SitemapGeneratorPane
    {
        /// <summary>
        /// Decides which entries the bulk apply touches: All touches every entry, Empty only
        /// entries whose chosen property is null, and NotEmpty only entries where it is set.
        /// </summary>
        public enum SitemapChangeTarget
        {
            [Display(Name = nameof(CommonResources.SitemapChangeTarget_All), ResourceType = typeof(CommonResources))]
            All = 0,

            [Display(Name = nameof(CommonResources.SitemapChangeTarget_Empty), ResourceType = typeof(CommonResources))]
            Empty = 1,

            [Display(Name = nameof(CommonResources.SitemapChangeTarget_NotEmpty), ResourceType = typeof(CommonResources))]
            NotEmpty = 2
        }

        /// <summary>
        /// Selects which SitemapItem property ApplyButton_OnClick writes; any value outside these
        /// three makes it throw NotSupportedException.
        /// </summary>
        public enum SitemapProperty
        {
            [Display(Name = nameof(CommonResources.SitemapItem_Priority), ResourceType = typeof(CommonResources))]
            Priority = 0,

            [Display(Name = nameof(CommonResources.SitemapItem_ChangeFrequency), ResourceType = typeof(CommonResources))]
            ChangeFrequency = 1,

            [Display(Name = nameof(CommonResources.SitemapItem_LastModification), ResourceType = typeof(CommonResources))]
            LastModification = 2
        }

        /// <summary>
        /// Names of the pane's commands.
        /// </summary>
        private static class CommandName
        {
            public const string Save = nameof(Save);
            public const string SaveFormatted = nameof(SaveFormatted);
            public const string Remove = nameof(Remove);
        }

        /// <summary>
        /// Each command uses its constant as both text and name, and its owner is this pane.
        /// </summary>
        public static readonly RoutedUICommand Save = new RoutedUICommand(CommandName.Save, CommandName.Save, typeof(SitemapGeneratorPane));
        public static readonly RoutedUICommand SaveFormatted = new RoutedUICommand(CommandName.SaveFormatted, CommandName.SaveFormatted, typeof(SitemapGeneratorPane));
        public static readonly RoutedUICommand Remove = new RoutedUICommand(CommandName.Remove, CommandName.Remove, typeof(SitemapGeneratorPane));

        /// <summary>
        /// SelectedItem has no default metadata, so it starts as null and Remove starts disabled.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(SitemapItem), typeof(SitemapGeneratorPane));
        /// <summary>
        /// With these defaults, pressing Apply without changing the combo boxes writes the bulk
        /// priority into every entry.
        /// </summary>
        public static readonly DependencyProperty PropertyProperty = DependencyProperty.Register(nameof(Property), typeof(SitemapProperty), typeof(SitemapGeneratorPane), new FrameworkPropertyMetadata(SitemapProperty.Priority));
        public static readonly DependencyProperty ChangeTargetProperty = DependencyProperty.Register(nameof(ChangeTarget), typeof(SitemapChangeTarget), typeof(SitemapGeneratorPane), new FrameworkPropertyMetadata(SitemapChangeTarget.All));

        public SitemapItem SelectedItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(SelectedItemProperty) as SitemapItem; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(SelectedItemProperty, value); }
        }

        public SitemapProperty Property
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (SitemapProperty)GetValue(PropertyProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(PropertyProperty, value); }
        }

        public SitemapChangeTarget ChangeTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (SitemapChangeTarget)GetValue(ChangeTargetProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(ChangeTargetProperty, value); }
        }

        /// <summary>
        /// This is the single list that every handler reads and mutates; because it is observable,
        /// the grid follows adds, removes and clears.
        /// </summary>
        private readonly ObservableCollection<SitemapItem> _sitemapItems = new ObservableCollection<SitemapItem>();
        /// <summary>
        /// The button the open dialog returns is compared by reference with these shared instances,
        /// so the same objects must be the ones placed in _openDialogButtons.
        /// </summary>
        private static readonly DialogButton _buttonOk = new DialogButton(CommonResources.Title_Replace);
        private static readonly DialogButton _buttonContinue = new DialogButton(CommonResources.Title_Append);
        private static readonly DialogButton _buttonCancel = new DialogButton(CommonResources.Title_Cancel, default(MessageBoxResult?), true);
        private static readonly DialogButton[] _openDialogButtons = { _buttonCancel, _buttonOk, _buttonContinue };

        private readonly IFileManager _fileManager;
        private readonly IDialogHelper _dialogHelper;
        private readonly ITaskWorkerFactory _taskWorkerFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SitemapGeneratorPane()
        {
            // The services come from the locator before InitializeComponent, so they are set
            // before any XAML-wired handler can run.
            _fileManager = Common.Locator.Instance.GetInstance<IFileManager>();
            _dialogHelper = Common.Locator.Instance.GetInstance<IDialogHelper>();
            _taskWorkerFactory = Common.Locator.Instance.GetInstance<ITaskWorkerFactory>();

            InitializeComponent();

            BottomContentRatio = 0.5;
            Padding = new Thickness(0);

            _dataGrid.ItemsSource = _sitemapItems;
            // Pointing the command target at the pane makes the Save routing start here, so the
            // pane's CanExecute and Executed handlers are reached whatever control has focus.
            _saveButton.CommandTarget = this;

            // Each combo box gets its own generated list of the same ChangeFrequency values.
            _bulkChangeComboBox.ItemsSource = Common.EnumDescription<ChangeFrequency>.Generate(false);
            _changeComboBox.ItemsSource = Common.EnumDescription<ChangeFrequency>.Generate(false);

            _propertyComboBox.ItemsSource = Common.EnumDescription<SitemapProperty>.Generate(false);
            _targetComboBox.ItemsSource = Common.EnumDescription<SitemapChangeTarget>.Generate(false);

            // The bulk controls start at priority 1, the first frequency entry, and today's date
            // for last modification.
            _bulkPriorityUpDown.Value = 1;
            _bulkChangeCheckBox.IsChecked = true;
            _bulkChangeComboBox.SelectedIndex = 0;
            _bulkModificationCheckBox.IsChecked = true;
            _bulkModificationDateTimePicker.Value = DateTime.Today;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReceiveArguments(params object[] args)
        {
            // args[0] must be a string array, or the cast throws; a null or empty array adds
            // nothing, and each URL becomes a new entry.
            var models = (string[])args[0];

            if (models?.Length > 0)
            {
                foreach (var url in models)
                {
                    _sitemapItems.Add(new SitemapItem(url));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewCommandHandler(object sender, RoutedEventArgs e)
        {
            // The new entry is appended, selected and scrolled into view at the end of the grid.
            var newModel = new SitemapItem();
            _sitemapItems.Add(newModel);
            SelectedItem = newModel;

            _dataGrid.ScrollViewer.ScrollToEnd();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BulkModificationCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            // A date is filled in only when the picker is empty, so a value chosen earlier
            // survives unchecking and rechecking only if it was never cleared.
            if (_bulkModificationDateTimePicker.Value == null)
            {
                _bulkModificationDateTimePicker.Value = DateTime.Now;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BulkModificationCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            // Clearing the picker matters only for display, because the bulk setter checks the
            // check box, not the picker, to decide on null.
            _bulkModificationDateTimePicker.Value = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BulkChangeCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            // Like the date check box, this restores a default value (always) only when nothing is
            // selected.
            if (_bulkChangeComboBox.SelectedValue == null)
            {
                _bulkChangeComboBox.SelectedValue = ChangeFrequency.always;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BulkChangeCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            _bulkChangeComboBox.SelectedValue = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenCommandHandler(object sender, RoutedEventArgs e)
        {
            var path = default(string);

            // A cancelled file dialog leaves the list untouched.
            if (_fileManager.OpenFile(LocationGroup.Sitemap, CommonResources.FileDialog_OpenXmlSitemap, DialogFilters.OpenXml, out path) == false)
            {
                return;
            }

            // The selection is dropped before the list may be cleared, so SelectedItem never
            // points at a removed entry.
            SelectedItem = null;

            // Replace clears the list and Cancel aborts; any other result, including Append, keeps
            // the current entries and adds the loaded ones after them.
            if (_sitemapItems.Count > 0)
            {
                var result = (DialogButton)_dialogHelper.ShowCustom(
                    new DialogWindowParams(CommonResources.DialogText_SitemapItemsAlreadyExist, CommonResources.FileDialog_OpenXmlSitemap)
                    {
                        Image = DialogWindowImage.Question,
                        CustomButtons = _openDialogButtons
                    });

                if (result == _buttonOk)
                {
                    _sitemapItems.Clear();
                }
                else if (result == _buttonCancel)
                {
                    return;
                }
            }

            // A load failure is shown as an error message. With Replace the list has already been
            // cleared at that point, so it may be left empty.
            try
            {
                foreach (var item in Sitemap.LoadFromFile(path, SitemapParsingOptions.None).Items)
                {
                    _sitemapItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                _dialogHelper.ShowError(ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveCommandHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            // Example: with three entries, two of them with blank locations and one valid, Save is
            // enabled; a single entry with validation errors disables it, even an entry with a
            // blank location.
            e.CanExecute = _sitemapItems.Count(model => !string.IsNullOrWhiteSpace(model.Location)) > 0 && _sitemapItems.All(model => !Common.ReflectionHelper.HasErrors(model));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            SaveSitemap(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveFormattedCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            SaveSitemap(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSitemap(bool formatted)
        {
            // The worker is configured step by step and started by Run. The save lambda returns
            // the XML string built from entries with a nonblank location, so blank rows never
            // reach the file.
            _taskWorkerFactory
                .Create(CommonResources.Title_SitemapGenerator, TaskWorkerAction.None)
                .BlockUI(this)
                .SaveFileDialog(LocationGroup.Sitemap, CommonResources.FileDialog_SaveXmlSitemap, DialogFilters.SaveXml)
                .DoSaveWork(p =>
                {
                    var data = new Sitemap(_sitemapItems.Where(model => !string.IsNullOrWhiteSpace(model.Location))).GenerateSitemap();

                    if (formatted)
                    {
                        // The formatted variant passes the generated XML through XmlHelper with
                        // UTF-8 before it is returned.
                        data = Common.XmlHelper.FormatXml(data, Encoding.UTF8, true);
                    }

                    return data;
                })
                .ShowExportedDialog()
                .Run();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeFrequency_OnChecked(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }

            // Checking fills in always only when the entry has no frequency, so an existing value
            // is kept.
            if (SelectedItem.ChangeFrequency == null)
            {
                SelectedItem.ChangeFrequency = ChangeFrequency.always;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeFrequency_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }

            // Unchecking removes the frequency, so the entry is written without that element.
            SelectedItem.ChangeFrequency = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LastModification_OnChecked(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }

            // The current time is used only when the entry has no date yet.
            if (SelectedItem.LastModification == null)
            {
                SelectedItem.LastModification = DateTime.Now;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LastModification_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }

            // Handlers that fire with no selection return early, which keeps these toggles safe
            // while the grid is empty.
            SelectedItem.LastModification = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // CanExecute keeps SelectedItem non-null here; the selection is then cleared because
            // the entry is gone.
            _sitemapItems.Remove(SelectedItem);
            SelectedItem = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveCommandHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedItem != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyButton_OnClick(object sender, RoutedEventArgs e)
        {
            foreach (var model in _sitemapItems)
            {
                // The test and the setter are chosen again for each entry from Property, and each
                // lambda reads the bulk controls at the moment it runs.
                var isChecked = default(Func<SitemapItem, bool>);
                var setValue = default(Action<SitemapItem>);

                if (Property == SitemapProperty.ChangeFrequency)
                {
                    isChecked = p => p.ChangeFrequency != null;
                    // When the bulk frequency box is unchecked, the chosen entries get null, which
                    // clears their frequency.
                    setValue = p => p.ChangeFrequency = _bulkChangeCheckBox.IsChecked == true ? (ChangeFrequency?)_bulkChangeComboBox.SelectedValue : null;
                }
                else if (Property == SitemapProperty.Priority)
                {
                    isChecked = p => p.Priority != null;
                    // Priority has no check box: the up-down's value is copied as it is, and an
                    // empty up-down writes null.
                    setValue = p => p.Priority = _bulkPriorityUpDown.Value != null ? (decimal?)_bulkPriorityUpDown.Value : null;
                }
                else if (Property == SitemapProperty.LastModification)
                {
                    isChecked = p => p.LastModification != null;
                    // The check box decides between the picker's date and null; the picker value
                    // itself may also be null.
                    setValue = p => p.LastModification = _bulkModificationCheckBox.IsChecked == true ? _bulkModificationDateTimePicker.Value : null;
                }
                else
                {
                    throw new NotSupportedException();
                }

                // Example: with ChangeTarget Empty and Property Priority, an entry with priority
                // 0.5 is skipped and an entry with null priority gets the bulk value; NotEmpty
                // does the reverse, and All never skips.
                if ((ChangeTarget == SitemapChangeTarget.Empty && isChecked(model)) || (ChangeTarget == SitemapChangeTarget.NotEmpty && !isChecked(model)))
                {
                    continue;
                }

                setValue(model);
            }
        }
    }
}
