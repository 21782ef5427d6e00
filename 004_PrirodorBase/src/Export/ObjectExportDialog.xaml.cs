/*
 * Shows a modal dialog that exports one or more objects to Excel or XML, using the set of property
 * paths and format settings held in an ExportInfo. Open validates the items, checks the
 * premium-feature gate, loads the last-used ExportInfo for the first item's type from the export
 * history, and shows the dialog. SetData pushes that ExportInfo into the bound property and the
 * properties control, and the control's edits flow back into ExportInfo.PropertiesList. The export
 * command runs a task worker that asks for a folder (several items) or a file (one item),
 * serializes every item, writes the bytes, and on success saves the ExportInfo to history and
 * closes.
 */
using Prirodor.API.Export;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Model;
using Common;
using Common.WPF;
using Common.Res;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Prirodor.Base.Export
{
   /// <summary>
   /// Interaction logic for ObjectExportDialog.xaml
   /// </summary>
   public partial class ObjectExportDialog : WindowBase, IBusy
   {
      #region Static fields

      public static readonly RoutedUICommand ExportCommand = new RoutedUICommand();

      /// <summary>
      /// The default metadata holds one ExportInfo instance shared by every dialog until ExportInfo
      /// is assigned, which Open does through SetData.
      /// </summary>
      public static readonly DependencyProperty ExportInfoProperty =
         DependencyProperty.Register(nameof(ExportInfo), typeof(ExportInfo), typeof(ObjectExportDialog), new PropertyMetadata(new ExportInfo()));

      public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(ObjectExportDialog));
      public static readonly DependencyProperty BusyContentProperty =
         DependencyProperty.Register(nameof(BusyContent), typeof(string), typeof(ObjectExportDialog), new PropertyMetadata(CommonResources.Notification_PleaseWait));

      #endregion

      #region Private fields

      /// <summary>
      /// Set only by the private constructor; the public parameterless constructor leaves it null,
      /// so OnExport works only on dialogs created through Open.
      /// </summary>
      private readonly object[] _items;
      /// <summary>
      /// Called with each item and the extension taken from the save filter to name that item's
      /// file inside the chosen folder; it may be null only when a single item is exported.
      /// </summary>
      private readonly Func<object, string, string> _getFileName;

      #region Initialized

      private readonly IExportHistoryManager _exportHistoryManager;
      private readonly ITaskWorkerFactory _taskWorkerFactory;

      #endregion

      /// <summary>
      /// Driven by the Suspend scope in SetData so that OnFormatChanged does not overwrite the
      /// loaded FormatSettings while ExportInfo is being replaced.
      /// </summary>
      private bool _suspend;

      #endregion

      #region Auto-properties

      public ExportInfo ExportInfo
      {
         get { return GetValue(ExportInfoProperty) as ExportInfo; }
         set { SetValue(ExportInfoProperty, value); }
      }

      public bool IsBusy
      {
         get { return (bool) GetValue(IsBusyProperty); }
         private set { SetValue(IsBusyProperty, value); }
      }

      public object BusyContent
      {
         get { return GetValue(BusyContentProperty); }
         private set { SetValue(BusyContentProperty, value); }
      }

      #endregion

      #region Construction and disposing

      public ObjectExportDialog()
      {
         // Initialize
         _exportHistoryManager = Locator.Instance.GetInstance<IExportHistoryManager>();
         _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

         InitializeComponent();

         // Events
         Loaded += OnLoaded;

         // Format
         _formatComboBox.ItemsSource = EnumDescription<ExportFormat>.Generate(
            new[]
            {
               ExportFormat.Excel,
               ExportFormat.Xml
            });
         // A format change replaces FormatSettings with the stored settings for the newly chosen
         // format.
         _formatComboBox.SelectionChanged += OnFormatChanged;
      }

      private ObjectExportDialog(Func<object, string, string> getFileName, object[] items)
         : this()
      {
         _getFileName = getFileName;
         _items = items;
      }

      #endregion

      #region Public methods

      public static void Open(Func<object, string, string> getFileName, params object[] items)
      {
         if (items.Length == 0)
            throw new ArgumentEmptyException(nameof(items));

         // A single item is written to the path picked in a save dialog, so the callback is only
         // needed to name several files within one folder.
         if (items.Length > 1 && getFileName == null)
            throw new ArgumentNullException(nameof(getFileName), "GetFileName callback required when multiple items.");

         // When the premium-feature check stops the action, Open returns without showing anything.
         if (Locator.Instance.GetInstance<IFeatureHelper>().PremiumFeatureStop())
            return;

         // Only the first item's type selects the property tree and the history entry; every item
         // is exported with the same property paths.
         Type type = items[0].GetType();

         ObjectExportDialog dialog = new ObjectExportDialog(getFileName, items);
         Locator.Instance.GetInstance<IAppHub>().RegisterWindow(dialog);
         ExportInfo exportInfo = dialog._exportHistoryManager.GetExportInfo(ExportType.Object, type, ExportFormat.Excel);
         dialog.SetData(exportInfo, type);
         dialog.ShowDialog();
      }

      /// <summary>
      /// SetBusy and ClearBusy must alternate, and a second call of either throws; BusyContent
      /// keeps the last text given, since ClearBusy does not reset it.
      /// </summary>
      public void SetBusy(object text = null)
      {
         if (IsBusy)
            throw new InvalidOperationException();

         IsBusy = true;

         if (text != null)
            BusyContent = text;
      }

      public void ClearBusy()
      {
         if (!IsBusy)
            throw new InvalidOperationException();

         IsBusy = false;
      }

      #endregion

      #region Private methods

      private void SetData(ExportInfo exportInfo, Type type)
      {
         using (new Suspend(s => _suspend = s))
            ExportInfo = exportInfo;

         _propertiesControl.TargetType = type;
         _propertiesControl.SetData(ExportInfo.PropertiesList);
      }

      #endregion

      #region Event handlers

      private void OnLoaded(object sender, RoutedEventArgs e)
      {
         // Workaround to ensure correct style is set.
         WpfHelper.DoEvents(DispatcherPriority.Background);
         _exportButton.Focus();
      }

      private void OnFormatChanged(object sender, SelectionChangedEventArgs e)
      {
         if (_suspend)
            return;

         ExportInfo.FormatSettings = _exportHistoryManager.GetSettings(ExportType.Object, ExportInfo.Format);
      }

      private void _propertiesControl_OnPropertiesChanged(object sender, EventArgs e)
      {
         // Keeps ExportInfo.PropertiesList in step with the control by converting its current
         // selection back into property paths.
         ExportInfo.PropertiesList = ExportPropertiesHelper.GetPaths(_propertiesControl.Properties);
      }

      #region Command handlers

      private void OnCanExecuteExportCommand(object sender, CanExecuteRoutedEventArgs e)
      {
         // Export is enabled only while ReflectionHelper reports no errors on the current
         // ExportInfo.
         e.CanExecute = !ReflectionHelper.HasErrors(ExportInfo);
      }

      private void OnExport(object sender, ExecutedRoutedEventArgs e)
      {
         string filter = GetFilter();
         // Captured once so the worker saves the same ExportInfo it exported with, even if the
         // Default button replaces the property afterwards.
         ExportInfo exportInfo = ExportInfo;

         ITaskWorker<NoWorkerType> worker = _taskWorkerFactory.Create(CommonResources.Title_ExportResult, TaskWorkerAction.None)
            .SetPremiumFeature()
            .BlockUI(this);

         if (_items.Length > 1)
            worker.PickFolder(LocationGroup.ExportDir, CommonResources.FileDialog_ExportToDirectory);
         else
            worker.SaveFileDialog(LocationGroup.Export, CommonResources.FileDialog_ExportAs, filter, null);

         worker
            .DoWork((w, path) =>
            {
               // Every item is serialized before any file is written, so an exception in
               // ExportObject leaves no files behind; an item that appears twice throws on Add
               // because it is the dictionary key.
               Dictionary<object, byte[]> bytes = new Dictionary<object, byte[]>();
               foreach (object o in _items)
                  bytes.Add(o, ExportPropertiesHelper.ExportObject(exportInfo, o));

               string extension = FileSystemHelper.GetExtensionFromFilter(filter);
               foreach (KeyValuePair<object, byte[]> b in bytes)
                  System.IO.File.WriteAllBytes(bytes.Count > 1 ? Path.Combine(path, _getFileName(b.Key, extension)) : path, b.Value);
            })
            .OnFinish(args =>
            {
               // History is saved and the dialog closed only on success; after a failure the
               // dialog stays open with its settings intact.
               if (args.Succeeded)
               {
                  _exportHistoryManager.Save(exportInfo);
                  Close();
               }
            })
            .ShowExportedDialog()
            .Run();
      }

      private string GetFilter()
      {
         switch (ExportInfo.Format)
         {
            case ExportFormat.Excel:
               return DialogFilters.SaveExcel;

            case ExportFormat.Xml:
               return DialogFilters.SaveXml;

            default:
               // Only Excel and Xml are offered by the format combo box, so any other format
               // reaching here throws.
               throw new ArgumentOutOfRangeException();
         }
      }

      private void OnCloseClick(object sender, RoutedEventArgs e)
      {
         Close();
      }

      private void OnDefaultClick(object sender, RoutedEventArgs e)
      {
         Type type = _propertiesControl.TargetType;
         // Resets to the default ExportInfo for the current target type while keeping the
         // currently selected format.
         ExportInfo exportInfo = _exportHistoryManager.GetDefaultExportInfo(ExportType.Object, type, ExportInfo.Format, true);
         SetData(exportInfo, type);
      }

      #endregion

      #endregion
   }
}
