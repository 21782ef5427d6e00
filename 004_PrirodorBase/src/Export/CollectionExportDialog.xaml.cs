/*
 * Shows a modal dialog that exports a collection to Excel, CSV or XML, and defines the
 * serializable base class for per-format export settings. Open checks the premium feature and that
 * there is data, builds an ExportInfo from the export history manager (or from DataTableExport for
 * data-table types), applies it through SetExportInfoSettings and shows the window. Edits in the
 * properties control are written back into ExportInfo, and a format change reloads that format's
 * stored settings unless the _suspend flag is set. The Export command runs a task worker that asks
 * for a file, writes the data, and on success saves the ExportInfo to history and closes the
 * dialog.
 */
namespace Prirodor.Base.Export
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Xml.Serialization;
    using Prirodor.API.Export;
    using Prirodor.Base.App;
    using Prirodor.Base.Controls;
    using Prirodor.Base.Dialogs;
    using Prirodor.Base.IO;
    using Prirodor.Base.Licensing;
    using Prirodor.Base.Model;
    using Prirodor.Base.Options;
    using Prirodor.Base.UI;
    using Common;
    using Common.Res;
    using Common.WPF;
    using JetBrains.Annotations;

    public partial class CollectionExportDialog : WindowBase, IBusy
    {
        public static readonly RoutedUICommand ExportCommand;

        public static readonly DependencyProperty ExportInfoProperty;
        public static readonly DependencyProperty IsBusyProperty;
        public static readonly DependencyProperty BusyContentProperty;

        [CanBeNull]
        public ExportInfo ExportInfo
        {
            get { return this.GetValue(ExportInfoProperty) as ExportInfo; }
            set { this.SetValue(ExportInfoProperty, value); }
        }

        public bool IsBusy
        {
            get
            {
                return (bool)this.GetValue(IsBusyProperty);
            }
            private set
            {
                this.SetValue(IsBusyProperty, value);
            }
        }

        public object BusyContent
        {
            get
            {
                return this.GetValue(BusyContentProperty);
            }
            private set
            {
                this.SetValue(BusyContentProperty, value);
            }
        }

        /// <summary>
        /// Null until Open assigns it after the settings are applied; Export_Executed and
        /// Initial_Executed read it.
        /// </summary>
        [CanBeNull]
        private IEnumerable _items;

        /// <summary>
        /// While true, FormatComboBoxOnSelectionChanged returns early. It is toggled by the Suspend
        /// scope in SetExportInfoSettings.
        /// </summary>
        private bool _suspend;

        private readonly IExportHistoryManager _exportHistoryManager;
        private readonly ITaskWorkerFactory _taskWorkerFactory;

        static CollectionExportDialog()
        {
            ExportCommand = new RoutedUICommand(nameof(ExportCommand), nameof(ExportCommand), typeof(CollectionExportDialog));
            // Until SetExportInfoSettings assigns a value, the property returns this single
            // default instance, which WPF shares among all dialogs.
            ExportInfoProperty = DependencyProperty.Register(nameof(ExportInfo), typeof(ExportInfo), typeof(CollectionExportDialog), new PropertyMetadata(new ExportInfo()));
            IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(CollectionExportDialog));
            // The default busy text is the please-wait resource; SetBusy without text leaves the
            // current BusyContent unchanged.
            BusyContentProperty = DependencyProperty.Register(nameof(BusyContent), typeof(object), typeof(CollectionExportDialog), new PropertyMetadata(CommonResources.Notification_PleaseWait));
        }

        public CollectionExportDialog()
        {
            // The services are resolved before InitializeComponent, so they are available to any
            // handler the XAML wires up.
            this._exportHistoryManager = Locator.Instance.GetInstance<IExportHistoryManager>();
            this._taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

            this.InitializeComponent();

            //設定
            this._formatComboBox.ItemsSource = EnumDescription<ExportFormat>.Generate();
            this._formatComboBox.SelectionChanged += this.FormatComboBoxOnSelectionChanged;

            this.Loaded += this.CollectionExportWindowOnLoaded;
        }

        public static void Open([NotNull] IEnumerable items, Type type = null)
        {
            // If the premium check returns true, the dialog is not created at all.
            if (Locator.Instance.GetInstance<IFeatureHelper>().PremiumFeatureStop())
            {
                return;
            }

            // A null or empty collection shows a stop message instead of opening an empty export.
            if (items == null || items.Count() == 0)
            {
                Locator.Instance.GetInstance<IDialogHelper>().ShowStop(CommonResources.DialogText_NoDataToExport, CommonResources.Title_DataExport);
                return;
            }

            var dialog = new CollectionExportDialog();

            // データタイプが指定されていない場合はアイテムから検査する
            type = type ?? items.GetItemType();

            // 初期化
            var exportInfo = DataTableExport.IsDataTable(type)
                ? DataTableExport.GetExportInfo(dialog._exportHistoryManager, items)
                : dialog._exportHistoryManager.GetExportInfo(ExportType.Collection, type, ExportFormat.Excel);
            // The settings are applied before _items is set; neither step reads the other.
            dialog.SetExportInfoSettings(exportInfo, type);

            dialog._items = items;

            // The window is registered with the app hub first, and ShowDialog then blocks until
            // the dialog closes.
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(dialog);
            dialog.ShowDialog();
        }

        public void SetBusy(object text = null)
        {
            // Busy state does not nest: a second SetBusy before ClearBusy throws, and so does
            // ClearBusy when the dialog is not busy.
            if (this.IsBusy)
            {
                throw new InvalidOperationException();
            }

            this.IsBusy = true;

            if (text != null)
            {
                this.BusyContent = text;
            }
        }

        public void ClearBusy()
        {
            if (!this.IsBusy)
            {
                throw new InvalidOperationException();
            }

            this.IsBusy = false;
        }

        private void SetExportInfoSettings(ExportInfo info, Type targetType)
        {
            // The order matters: for data tables the full property list is given first, then the
            // target type, then ExportInfo under suspension, and finally the selected property
            // paths through SetData.
            if (info.IsDataTable)
            {
                // 公開プロパティ一覧を (更新でもされていない限り) 公開プロパティ一覧から取得するのはこのタイミングしかない
                this._propertiesControl.SetAllProperties(info.Properties);
            }

            // コントロール初期化
            this._propertiesControl.TargetType = targetType;

            // 適用
            using (new Suspend(x => this._suspend = x))
            {
                // Assigning the new info inside the suspend scope keeps the format handler from
                // replacing the FormatSettings that were just loaded.
                this.ExportInfo = info;
            }

            // 再設定
            this._propertiesControl.SetData(info.PropertiesList);
        }

        private void CollectionExportWindowOnLoaded(object sender, RoutedEventArgs args)
        {
            // コンボボックスの設定が正しく行われていない場合があるため
            WpfHelper.DoEvents(DispatcherPriority.Background);

            // After the pending background work has run, focus goes to the export button.
            this._exportButton.Focus();
        }

        private void _propertiesControl_OnPropertiesChanged(object sender, EventArgs e)
        {
            // Changes from the properties control are mirrored into ExportInfo. Ordinary types
            // store property paths in PropertiesList, while data tables store the property objects
            // in Properties.
            if (!this.ExportInfo.IsDataTable)
            {
                this.ExportInfo.PropertiesList = ExportPropertiesHelper.GetPaths(this._propertiesControl.Properties);
            }
            else
            {
                this.ExportInfo.Properties = this._propertiesControl.Properties.ToArray();
            }
        }

        private string GetExportFilter()
        {
            // Picks the save-dialog filter that matches the chosen format; any format other than
            // the three listed throws.
            switch (this.ExportInfo.Format)
            {
                case ExportFormat.Excel:
                    return DialogFilters.SaveExcel;
                case ExportFormat.Csv:
                    return DialogFilters.SaveCsv;
                case ExportFormat.Xml:
                    return DialogFilters.SaveXml;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void FormatComboBoxOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._suspend)
            {
                return;
            }

            // Reads the format ExportInfo holds when the event fires and replaces FormatSettings
            // with the settings stored in history for that format.
            this.ExportInfo.FormatSettings = this._exportHistoryManager.GetSettings(ExportType.Collection, this.ExportInfo.Format);
        }

        private void Export_CanExecuted(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command stays disabled while ExportInfo reports validation errors.
            e.CanExecute = !this.ExportInfo.HasErrors();
        }

        private void Export_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The ExportInfo is captured once, so the export and the history save both use the
            // instance that was current when the command ran.
            var exportInfo = this.ExportInfo;

            // The worker is set up as a premium feature and blocks this dialog through IBusy. It
            // shows a save dialog using the format's filter and then exports _items. History is
            // saved and the window closed only when the work succeeds, so after a failure or
            // cancel the dialog stays open.
            this._taskWorkerFactory.Create(CommonResources.Title_ExportTable, TaskWorkerAction.None)
                .SetPremiumFeature()
                .BlockUI(this)
                .SaveFileDialog(LocationGroup.Export, CommonResources.FileDialog_ExportAs, this.GetExportFilter())
                .DoSaveWork(p => ExportPropertiesHelper.ExportCollection(exportInfo, this._items))
                .OnFinish(args =>
                {
                    if (args.Succeeded)
                    {
                        this._exportHistoryManager.Save(exportInfo);
                        this.Close();
                    }
                })
                .ShowExportedDialog()
                .Run();
        }

        private void Close_Executed(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Initial_Executed(object sender, RoutedEventArgs e)
        {
            // 再初期化
            var targetType = this._propertiesControl.TargetType;
            // Rebuilds ExportInfo from defaults for the current target type. Non-data-table types
            // keep the currently selected format. The result is applied through the same path Open
            // uses.
            var info = DataTableExport.IsDataTable(targetType)
                ? DataTableExport.GetExportInfo(this._exportHistoryManager, this._items, true)
                : this._exportHistoryManager.GetDefaultExportInfo(ExportType.Collection, targetType, this.ExportInfo.Format, true);
            this.SetExportInfoSettings(info, targetType);
        }
    }

    /// <summary>
    /// The XmlInclude attributes list the concrete settings types, so XmlSerializer can handle them
    /// through an ExportFormatSettings reference.
    /// </summary>
    [XmlInclude(typeof(CollectionCsvExportSettings))]
    [XmlInclude(typeof(CollectionXmlExportSettings))]
    [XmlInclude(typeof(CollectionExcelExportSettings))]
    [XmlInclude(typeof(ObjectXmlExportSettings))]
    [XmlInclude(typeof(ObjectExcelExportSettings))]
    public abstract class ExportFormatSettings : INotifyPropertyChanged, IDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fixed by each subclass through the constructor and excluded from XML.
        /// </summary>
        [XmlIgnore]
        public ExportFormat Format { get; }

        /// <summary>
        /// This is the IDataErrorInfo lookup: per-property errors come from GetError, where null
        /// means no error, and the object-level Error is always null.
        /// </summary>
        [XmlIgnore]
        public string this[string columnName] => this.GetError(columnName);
        [XmlIgnore]
        public string Error => null;

        protected ExportFormatSettings(ExportFormat format)
        {
            this.Format = format;
        }

        public abstract ExportFormatSettings Clone();

        [NotifyPropertyChangedInvocator]
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets the property name from the lambda, so a call such as OnPropertyChanged(() =&gt;
        /// Name) raises the event for "Name".
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> selectorExpression)
        {
            this.OnPropertyChanged(ReflectionHelper.GetPropertyName(selectorExpression));
        }

        /// <summary>
        /// The base class reports no errors; subclasses override this to validate their own
        /// properties.
        /// </summary>
        protected virtual string GetError(string propertyName)
        {
            return null;
        }
    }
}
