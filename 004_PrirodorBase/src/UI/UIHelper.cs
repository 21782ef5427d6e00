/*
 * Static helpers for the WPF and DevComponents user interface. They validate URL, path or host
 * input and produce a localized error, apply the ribbon color scheme and adjust ribbon window
 * chrome, and route ribbon button commands to one target. They also enable tagged context-menu
 * items of tabular controls from the current selection, find the grid item behind a click or menu,
 * and act on a finished export according to the stored after-export option. The methods share no
 * mutable state, only the static readonly settings. Several of them find elements by name or cast
 * the sender, so calling them on a window or control without that structure throws.
 */
using Prirodor.API.Analysis;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.DataFilters;
using Prirodor.Base.Export;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WPF.Controls;
using CommonResources = Common.Res.CommonResources;
using DevComponents.WpfEditors;
using DevComponents.WpfRibbon;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using JetBrains.Annotations;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using MessageBox = System.Windows.MessageBox;
using Image = System.Windows.Controls.Image;

namespace Prirodor.Base.UI
{
    public static class UIHelper
    {
        public static readonly Type[] TooltipWithoutBubbleTypes;
        /// <summary>
        /// ApplyScheme uses this one value both as the ribbon's VisualStyle and as the style passed
        /// to ChangeColorScheme, so the two always agree.
        /// </summary>
        public static readonly eRibbonVisualStyle RibbonStyle = (eRibbonVisualStyle)9;
        public static readonly DevComponents.WPF.Controls.VisualStyle VisualStyle = DevComponents.WPF.Controls.VisualStyle.Office2016Colorful;
        public static readonly int ToolTipInitialShowDelay = 100;
        public static readonly int RibbonToolTipInitialShowDelay = 1000;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ValidateUrlInput(UrlInputType type, string parameter, out string error)
        {
            var ok = false;
            error = null;

            if (string.IsNullOrWhiteSpace(parameter))
            {
				error = LocalizationHelper.IsRequired(CommonResources.Title_Value);
				return false;
			}

            // Only the first matching kind matters, so a string that is both a URL and a path is
            // accepted through the Url branch.
            if (type.HasFlag(UrlInputType.Url) && parameter.IsUrl())
                ok = true;
            else if (type.HasFlag(UrlInputType.Path) && parameter.IsFilePath(false))
                ok = true;
            else if (type.HasFlag(UrlInputType.HostnameOrIp) && NetHelper.IsHostnameOrIpAddress(parameter))
                ok = true;

            // The message is chosen by flag priority, not by which check came closest.
            // HostnameOrIp wins over the other flags, and Url plus Path gets a combined message. A
            // non-blank value with none of the three flags throws instead of returning false.
            if (!ok)
            {
                if (type.HasFlag(UrlInputType.HostnameOrIp))
                    error = LocalizationHelper.InvalidHostnameOrIp(parameter);
                else if (type.HasFlag(UrlInputType.Url) && type.HasFlag(UrlInputType.Path))
                    error = LocalizationHelper.InvalidUrlOrFilePath(parameter);
                else if (type.HasFlag(UrlInputType.Url))
                    error = LocalizationHelper.InvalidUrl(parameter);
                else if (type.HasFlag(UrlInputType.Path))
                    error = LocalizationHelper.InvalidFilePath(parameter);
                else
                    throw new ArgumentOutOfRangeException(nameof(type), $"Unsupported option: {type}");
            }

            return ok;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyScheme([NotNull] this Ribbon ribbon)
        {
            ribbon.VisualStyle = RibbonStyle;
            ribbon.ChangeColorScheme(RibbonStyle, Common.WPF.ColorsHelper.GetColorFromHex("FF134B90"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeWindowIcon([NotNull] RibbonWindow window, VectorIcon newIcon)
        {
			// First throws if the window has no visual descendant Image named "Icon", for example
			// before its template has been applied.
			var image = window.FindVisualChildren<Image>().First(i => i.Name == "Icon");
			image.Source = newIcon.ToImageSource();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WindowTitleLabelToLeft([NotNull] RibbonWindow window)
        {
			// The label is aligned left and its left padding is set to zero, while the top, right
			// and bottom padding are kept.
			var label = window.FindVisualChildren<Label>().First(i => i.Name == "Title");
			label.HorizontalAlignment = HorizontalAlignment.Left;
			label.Padding = new Thickness(0, label.Padding.Top, label.Padding.Right, label.Padding.Bottom);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCommandTarget([NotNull] this RibbonBarPanel ribbonTab, IInputElement target)
        {
            // The walk reaches only these levels: ButtonDropDown children of a ButtonPanel,
            // ButtonDropDown items placed directly in a bar, and the direct ButtonDropDown
            // sub-items of those. Controls nested deeper are not updated. The typed foreach casts
            // each tab child to RibbonBar and each bar item to UIElement, so any other kind of
            // child throws InvalidCastException.
            foreach (RibbonBar ribbon in ribbonTab.Children)
            {
                foreach (UIElement element in ribbon.Items)
                {
                    var panel = element as ButtonPanel;
                    if (panel != null)
                    {
						foreach (var child in panel.Children)
						{
							var button = child as ButtonDropDown;
							if (button != null)
								button.CommandTarget = target;
						}
                    }

                    var dropDown = element as ButtonDropDown;
                    if (dropDown != null)
                    {
                        dropDown.CommandTarget = target;
                        foreach (UIElement subElement in dropDown.Items)
                        {
                            if (subElement is ButtonDropDown subDropDown)
                                subDropDown.CommandTarget = target;
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DownloadWithDialog([CanBeNull] INetProvider netProvider, [CanBeNull] ITaskWorkerFactory taskWorkerFactory, [CanBeNull] System.Uri uri, [CanBeNull] string title)
        {
            // All four arguments are checked before any task or dialog is created, so a bad call
            // fails without showing any UI.
            if (netProvider == null)
				throw new ArgumentNullException(nameof(netProvider));
			if (taskWorkerFactory == null)
				throw new ArgumentNullException(nameof(taskWorkerFactory));
			if (uri == null)
				throw new ArgumentNullException(nameof(uri));
			if (string.IsNullOrWhiteSpace(title))
				throw new ArgumentNullOrWhiteSpaceException(nameof(title));

			taskWorkerFactory
				.Create(title, TaskWorkerAction.None)
				.SaveFileDialog(LocationGroup.Download, title, DialogFilters.All, uri.Segments.Last())
				.DoSaveWork(p => netProvider.DownloadBytes(UrlLogSource.Utilization, uri).Result)
				.SelectInFileExplorer()
				.Run();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConfirmedRemoveItem(IDialogHelper dialogHelper)
        {
			// Returns the yes/no answer directly to the caller, which decides whether to remove
			// the item.
			return dialogHelper.ShowYesNo(
				CommonResources.DialogText_ItemNotEmptyRemove,
				CommonResources.Title_RemoveItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Style GetStyle(AppStyle appStyle)
        {
            // The markup extension is evaluated in code rather than in XAML by passing a new
            // ServiceProviders instance.
            return (Style)new StyleExtension(appStyle).ProvideValue(new ServiceProviders());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Style GetMenuStyle(AppMenuStyle menuStyle)
        {
            return (Style)new MenuStyleExtension(menuStyle).ProvideValue(new ServiceProviders());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetResource<T>(AppStyle appStyle)
        {
            // The lookup is the same as in GetStyle, but the cast is to T, so a resource that is
            // not a T throws InvalidCastException.
            return (T)new StyleExtension(appStyle).ProvideValue(new ServiceProviders());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static KeyValuePair<string, object>[] GetImageMetadata(ShellProperties properties)
        {
            // A null property set gives an empty array, not null.
            var metadata = new List<KeyValuePair<string, object>>();
            if (properties != null)
            {
                // Each static property of SystemProperties.System.Image returns a PropertyKey. The
                // key is read from the shell store, and only properties that have a display name
                // are kept, in reflection order.
                foreach (var propInfo in typeof(SystemProperties.System.Image).GetProperties())
                {
                    var key = (PropertyKey) propInfo.GetValue(null, null);

                    var sysProp = properties.GetProperty(key);
                    if (sysProp.Description.DisplayName != null)
                        metadata.Add(new KeyValuePair<string, object>(sysProp.Description.DisplayName, sysProp.ValueAsObject));
                }
            }

            return metadata.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetupTabularControlMenu([NotNull] object sender)
        {
			// The sender must be the AdvTabularControl itself; any other sender throws
			// InvalidCastException. The selected item is dynamic, so it is used here only for null
			// checks and one interface cast.
			var tabularControl = (AdvTabularControl)sender;
			dynamic item = tabularControl.SelectedItem;

			// Only MenuItem entries take part, so separators and other menu content are ignored.
			var menuItems = tabularControl.ContextMenu.Items.GetItems().Select(i => i as MenuItem).Where(i => i != null).ToArray();

			var exportTable = menuItems.FirstOrDefault(i => MenuItems.GetTag(i) == MenuItemTag.ExportTable);
			if (exportTable != null)
				exportTable.IsEnabled = tabularControl.HasItems;

			var itemContext = menuItems.Where(i => MenuItems.GetTag(i) == MenuItemTag.SelectedItem).ToArray();
			if (itemContext.Length > 0)
				itemContext.ForEach(i => i.IsEnabled = item != null);

			var dataFilter = menuItems.FirstOrDefault(i => MenuItems.GetTag(i) == MenuItemTag.FilterDataGrid);
			if (dataFilter != null)
			{
				var open = DataFiltering.GetIsOpen(tabularControl);
				dataFilter.Header = open ? CommonResources.Title_RemoveFilter : CommonResources.Title_CreateFilter;
				dataFilter.Icon = (open ? VectorIcon.Remove : VectorIcon.Filter).ToImage(VectorIconSize.S16);
			}

			// The four view items are enabled only when the selected item implements
			// IHasSourcePositions and its first source position has a StreamPosition. Any
			// exception is swallowed, such as a failed cast or an empty position list. In that
			// case enabled stays false, and the finally block still applies it to all four items.
			bool enabled = false;
			try
			{
				enabled = item != null && ((IHasSourcePositions)item).SourcePositions?[0].StreamPosition != null;
			}
			catch
			{
			}
			finally
			{
				var viewSource = menuItems.FirstOrDefault(i => MenuItems.GetTag(i) == MenuItemTag.ViewSource);
				if (viewSource != null)
					viewSource.IsEnabled = enabled;

				var viewDom = menuItems.FirstOrDefault(i => MenuItems.GetTag(i) == MenuItemTag.ViewDom);
				if (viewDom != null)
					viewDom.IsEnabled = enabled;

				var viewBrowser = menuItems.FirstOrDefault(i => MenuItems.GetTag(i) == MenuItemTag.ViewBrowser);
				if (viewBrowser != null)
					viewBrowser.IsEnabled = enabled;

				var viewHex = menuItems.FirstOrDefault(i => MenuItems.GetTag(i) == MenuItemTag.ViewHex);
				if (viewHex != null)
					viewHex.IsEnabled = enabled;
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DataWasExportedDialog([NotNull] IDialogHelper dialogHelper, [NotNull] IAppHub appHub, [NotNull] IOptionsManager optionsManager, string fileName, string text = null)
        {
            // The notification is always shown; the file actions below need a non-empty file name.
            text = text ?? CommonResources.Notification_DataExport;
            appHub.ShowNotification(text);

            if (!string.IsNullOrEmpty(fileName))
            {
                var afterExportOption = optionsManager.GetEnum<AfterExportOption>(ApplicationOptions.AfterExportOptionSettingKey);
                switch (afterExportOption)
                {
                    case AfterExportOption.DoNothing:
                        break;

                    case AfterExportOption.OpenFile:
                        try
                        {
                            // Process.Start opens the file with its associated application. Only a
                            // Win32Exception is turned into an error dialog; other exceptions
                            // reach the caller.
                            Process.Start(fileName);
                        }
                        catch (Win32Exception e)
                        {
                            dialogHelper.ShowError(e.Message);
                        }
                        break;

                    case AfterExportOption.OpenFileExplorer:
                        FileSystemHelper.SelectInFileExplorer(fileName);
                        break;

                    default:
                        // A stored value outside the three known options throws, so adding an
                        // option needs a case here.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetGridItemDataContext(object menuItemSender)
        {
            // The sender must be a MenuItem whose menu parent is an AdvGrid. The result is the
            // grid's selection, which can be null.
            var grid = (AdvGrid) ((MenuItem)menuItemSender).GetMenuItemParent();
            return grid.SelectedItem;
        }

	    [MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetGridItemDataContext([NotNull] MouseButtonEventArgs e)
	    {
		    // OriginalSource can be a deep element inside a cell. The loop climbs the visual tree
		    // until it reaches an AdvGridRow, or the root, where GetParent returns null.
		    // VisualTreeHelper.GetParent throws for an element that is not a Visual or Visual3D.
		    var dependencyObject = (DependencyObject) e.OriginalSource;

		    while (!(dependencyObject is AdvGridRow))
				if ((dependencyObject = VisualTreeHelper.GetParent(dependencyObject)) == null)
					break;

			if (dependencyObject != null)
			{
				dynamic dataContext = ((AdvGridRow) dependencyObject).DataContext;
				if (dataContext != null)
				{
					// The event is marked handled only when a row with a non-null DataContext was
					// found, so clicks on headers or empty space keep bubbling.
					e.Handled = true;
					return dataContext;
				}
			}

		    return null;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeGroupExpand([CanBeNull] AdvGrid grid, bool isExpanded)
        {
            if (grid == null)
                throw new ArgumentNullException(nameof(grid));

            // Only visible containers are changed, so groups whose containers are not currently
            // realized keep their state.
            foreach (AdvGroupItem advGroupItem in grid.ItemContainerManager.VisibleContainers.OfType<AdvGroupItem>())
                advGroupItem.IsExpanded = isExpanded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvTabularControl GetSenderTabularControl([NotNull] object sender)
        {
	        AdvTabularControl control;
	        // A menu item is traced through its ContextMenu and that menu's Popup to the
	        // PlacementTarget. This works only for top-level items, because a submenu item's
	        // Parent is a MenuItem, so the cast fails.
	        if (sender is MenuItem)
				control = (AdvTabularControl)((Popup)((ContextMenu)((MenuItem)sender).Parent).Parent).PlacementTarget;
			else if (sender is AdvTabularControl)
				control = (AdvTabularControl)sender;
			else
				throw new NotSupportedException($"{sender.GetType()} is not supported");

	        return control;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExportTabularControlTable([NotNull] object sender)
        {
            var control = GetSenderTabularControl(sender);

            // The whole ItemsSource is exported, whatever the current selection.
            CollectionExportDialog.Open(control.ItemsSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExportTabularControlResult([NotNull] object sender)
        {
            var control = GetSenderTabularControl(sender);

            // Only the selected item is exported, and it can be null.
            ObjectExportDialog.Open(null, control.SelectedItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSelectedToFirst([NotNull] this AdvGrid dataGrid)
        {
            // An empty grid leaves the selection unchanged.
            if (dataGrid.Items.Count > 0)
                dataGrid.SelectedItem = dataGrid.Items[0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ScrollToSelected([NotNull] this AdvGrid grid)
        {
            grid.BringIntoView(grid.SelectedItem);
        }
    }
}
