/*
 * Builds a grid of checkboxes, one row per content type other than None, that edits the project's
 * four content-type lists: analyzed types (ContentTypes), plus the types in which links, keywords
 * and spellcheck data are collected. Each checkbox's IsChecked is bound with an explicit update
 * trigger, so the lists change only in the Checked/Unchecked handlers, which call OnTypeChecked.
 * The analyze column also adds or removes the type in the three collect lists; the other columns
 * change only their own list. CheckAll and the context-menu handlers bulk-fill or clear lists, and
 * all four paths share the DoNotChange flag to ignore events raised by their own changes.
 */
using Prirodor.Base.Controls;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Projects;
using Prirodor.UI.Converters;
using Common;
using Common.WPF;
using Common.WPF.Converters;
using MoreLinq;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Interaction logic for ContentTypesSettingsPane.xaml
    /// </summary>
    public partial class ContentTypesSettingsPane : SettingsPane
    {
        /// <summary>
        /// Set and cleared through each Suspend scope's lambda; while it is true, OnTypeChecked and
        /// CheckAll return without touching any list, so edits made inside those scopes are not
        /// applied a second time through them.
        /// </summary>
        private bool DoNotChange;

        /// <summary>
        /// Read in OnTypeChecked so that checkbox events raised while this manager reports
        /// Processing leave the lists alone.
        /// </summary>
        private readonly Libraries.Interfaces.IUndoRedoManager UndoRedoManager;

        public ContentTypesSettingsPane()
                : base()
        {
            UndoRedoManager = Locator.Instance.GetInstance<Libraries.Interfaces.IUndoRedoManager>();
            // InitializeComponent must run before InitializeForm, because it assigns the named
            // _supportedTypesGrid element that InitializeForm fills.
            InitializeComponent();
            InitializeForm();
            Padding = new Thickness(0);
        }

        private void InitializeForm()
        {
            var checkBoxStyle = GetStyle(ProjectSettingStyle.TypeCheckBox);
            var subHeaderStyle = GetStyle(ProjectSettingStyle.SubHeader);
            var borderStyle = GetStyle(ProjectSettingStyle.HorizontalGridBorder);
            var verticalBorderStyle = GetStyle(ProjectSettingStyle.VerticalGridBorder);

            // Grid borders
            _supportedTypesGrid.Add(new Border() { Style = borderStyle }, 1, 1, 0, 5);
            _supportedTypesGrid.Add(new Border() { Style = borderStyle }, 2, 1, 0, 5);

            _supportedTypesGrid.Add(new Border() { Style = borderStyle }, 0, 1, 2, 3);

            // Type rows begin at index 3, below the header rows that the border calls above
            // already use.
            int rowNumber = 3;

            foreach (var type in EnumHelper.GetAllValues<SupportedContentType>())
            {
                // None gets no row, and CheckAll skips it too, so it never enters a list through
                // this pane.
                if (type == SupportedContentType.None)
                {
                    continue;
                }

                // Each type adds its own fixed 25-pixel row, so the grid grows with the number of
                // enum values.
                _supportedTypesGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(25, GridUnitType.Pixel) });

                var label = new Label()
                {
                    Style = subHeaderStyle,
                    Content = type.GetDescription(),
                    VerticalAlignment = VerticalAlignment.Center,
                    FontWeight = FontWeights.Normal
                };

                _supportedTypesGrid.Add(label, rowNumber, 0);

                // The Tag set inside GetSupportedTypeCheckBox is how OnTypeChecked later learns
                // which type a clicked box stands for.
                var downloadCheckBox = GetSupportedTypeCheckBox(type, checkBoxStyle);

                // The analyze box is editable only while AnalyzeAllContentTypes is off, through
                // InvertedBooleanConverter.
                downloadCheckBox.SetupBinding(
                        CheckBox.IsEnabledProperty,
                        ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.AnalyzeAllContentTypes), SiteAnalyzer, BindingMode.OneWay, InvertedBooleanConverter.Instance);
                // With UpdateSourceTrigger.Explicit, WPF never writes a user's click back into
                // ContentTypes; the Checked/Unchecked handlers below make the change instead,
                // which keeps the other lists in step and lets the guards skip unwanted changes.
                downloadCheckBox.SetupBinding(
                        ToggleButton.IsCheckedProperty,
                        ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.ContentTypes), SiteAnalyzer, BindingMode.TwoWay, ContainsSupportedTypeConverter.Instance, type, UpdateSourceTrigger.Explicit);

                // The lambdas read SiteAnalyzer.Project.Settings.ContentTypes when the event
                // fires, not when the form is built, so they reach the current project's list;
                // true makes OnTypeChecked mirror the change into the three collect lists.
                downloadCheckBox.Checked += (sender, e) => OnTypeChecked(sender, SiteAnalyzer.Project.Settings.ContentTypes, true);
                downloadCheckBox.Unchecked += (sender, e) => OnTypeChecked(sender, SiteAnalyzer.Project.Settings.ContentTypes, true);

                _supportedTypesGrid.Add(
                        downloadCheckBox,
                        rowNumber,
                        1);

                var followCheckbox = GetSupportedTypeCheckBox(type, checkBoxStyle);

                // Enabled only when both bound values pass BooleanAndConverter: the inverted
                // CollectLinksInAllContentTypes flag and ContentTypes checked against this row's
                // type through ContainsSupportedTypeConverter.
                followCheckbox.SetupMultiBinding(
                        CheckBox.IsEnabledProperty,
                        BooleanAndConverter.Instance,
                        null,
                        new BindingBase[]
                        {
                            new Binding(ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.CollectLinksInAllContentTypes))
                            {
                                Source = SiteAnalyzer,
                                Converter = InvertedBooleanConverter.Instance
                            },
                            new Binding(ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.ContentTypes))
                            {
                                Source = SiteAnalyzer,
                                Converter = ContainsSupportedTypeConverter.Instance,
                                ConverterParameter = type
                            }
                        });
                // Same explicit-update pattern as the analyze box, over CollectLinksContentTypes.
                followCheckbox.SetupBinding(
                        ToggleButton.IsCheckedProperty,
                        ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.CollectLinksContentTypes), SiteAnalyzer, BindingMode.TwoWay, ContainsSupportedTypeConverter.Instance, type, UpdateSourceTrigger.Explicit);

                // false: a collect column changes only its own list and never ContentTypes.
                followCheckbox.Checked += (sender, e) => OnTypeChecked(sender, SiteAnalyzer.Project.Settings.CollectLinksContentTypes, false);
                followCheckbox.Unchecked += (sender, e) => OnTypeChecked(sender, SiteAnalyzer.Project.Settings.CollectLinksContentTypes, false);

                _supportedTypesGrid.Add(
                        followCheckbox,
                        rowNumber,
                        2);

                var collectKeywordsCheckbox = GetSupportedTypeCheckBox(type, checkBoxStyle);

                collectKeywordsCheckbox.SetupMultiBinding(
                        CheckBox.IsEnabledProperty,
                        BooleanAndConverter.Instance,
                        null,
                        new BindingBase[]
                        {
                            new Binding(ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.CollectKeywordsInAllContentTypes))
                            {
                                Source = SiteAnalyzer,
                                Converter = InvertedBooleanConverter.Instance
                            },
                            new Binding(ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.ContentTypes))
                            {
                                Source = SiteAnalyzer,
                                Converter = ContainsSupportedTypeConverter.Instance,
                                ConverterParameter = type
                            }
                        });
                collectKeywordsCheckbox.SetupBinding(
                        ToggleButton.IsCheckedProperty,
                        ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.CollectKeywordsContentTypes), SiteAnalyzer, BindingMode.TwoWay, ContainsSupportedTypeConverter.Instance, type, UpdateSourceTrigger.Explicit);

                collectKeywordsCheckbox.Checked += (sender, e) => OnTypeChecked(sender, SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes, false);
                collectKeywordsCheckbox.Unchecked += (sender, e) => OnTypeChecked(sender, SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes, false);

                _supportedTypesGrid.Add(
                        collectKeywordsCheckbox,
                        rowNumber,
                        3);

                var collectSpellcheckCheckbox = GetSupportedTypeCheckBox(type, checkBoxStyle);

                collectSpellcheckCheckbox.SetupMultiBinding(
                        CheckBox.IsEnabledProperty,
                        BooleanAndConverter.Instance,
                        null,
                        new BindingBase[]
                        {
                            new Binding(ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.CollectSpellcheckInAllContentTypes))
                            {
                                Source = SiteAnalyzer,
                                Converter = InvertedBooleanConverter.Instance
                            },
                            new Binding(ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.ContentTypes))
                            {
                                Source = SiteAnalyzer,
                                Converter = ContainsSupportedTypeConverter.Instance,
                                ConverterParameter = type
                            }
                        });
                collectSpellcheckCheckbox.SetupBinding(
                        ToggleButton.IsCheckedProperty,
                        ReflectionHelper<ISiteAnalyzer>.GetPath(i => i.Project.Settings.CollectSpellcheckContentTypes), SiteAnalyzer, BindingMode.TwoWay, ContainsSupportedTypeConverter.Instance, type, UpdateSourceTrigger.Explicit);

                collectSpellcheckCheckbox.Checked += (sender, e) => OnTypeChecked(sender, SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes, false);
                collectSpellcheckCheckbox.Unchecked += (sender, e) => OnTypeChecked(sender, SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes, false);

                _supportedTypesGrid.Add(
                        collectSpellcheckCheckbox,
                        rowNumber,
                        4);

                // Horizontal borders
                _supportedTypesGrid.Add(new Border() { Style = borderStyle }, rowNumber, 1, 0, 5);

                // After the loop rowNumber is one past the last type row, for example 7 with four
                // types besides None, and the vertical borders below use it and rowNumber - 1 as
                // their extent.
                rowNumber++;
            }

            // Grid vertical borders
            _supportedTypesGrid.Add(new Border() { Style = verticalBorderStyle }, 0, rowNumber, 0, 1);
            // The first two vertical borders use rowNumber starting from row 0, the last two use
            // rowNumber - 1 starting from row 1.
            _supportedTypesGrid.Add(new Border() { Style = verticalBorderStyle }, 0, rowNumber, 1, 1);

            _supportedTypesGrid.Add(new Border() { Style = verticalBorderStyle }, 1, rowNumber - 1, 2, 1);
            _supportedTypesGrid.Add(new Border() { Style = verticalBorderStyle }, 1, rowNumber - 1, 3, 1);
        }

        /// <summary>
        /// Applies one checkbox click to types; updateSpliters is true only for the analyze column,
        /// where the change also spreads to the three collect lists.
        /// </summary>
        private void OnTypeChecked(object sender, ObservableCollection<SupportedContentType> types, bool updateSpliters)
        {
            // Skips changes made inside a Suspend scope, during a project switch, or while
            // undo/redo is running, when the bindings are refreshing from the settings rather than
            // reporting a click.
            if (DoNotChange || SiteAnalyzer.ChangingProject || UndoRedoManager.Processing)
            {
                return;
            }

            var checkBox = (CheckBox)sender;
            // Tag holds the SupportedContentType set in GetSupportedTypeCheckBox.
            var type = (SupportedContentType)checkBox.Tag;

            if (checkBox.IsChecked == true)
            {
                // Keeps each list free of duplicates: a user check of a type already in the list
                // means the box and the list disagree, and the method throws instead of adding a
                // second copy.
                if (types.Contains(type))
                {
                    throw new InvalidOperationException();
                }

                types.Add(type);

                // Checking analyze for a type also turns it on for links, keywords and spellcheck;
                // for example, checking an analyze box whose type is already in
                // CollectLinksContentTypes adds it only to the keyword and spellcheck lists.
                if (updateSpliters)
                {
                    // Inside this scope the checkbox events raised by the added entries are
                    // ignored, so they do not come back into this method.
                    using (new Suspend(i => DoNotChange = i))
                    {
                        if (!SiteAnalyzer.Project.Settings.CollectLinksContentTypes.Contains(type))
                        {
                            SiteAnalyzer.Project.Settings.CollectLinksContentTypes.Add(type);
                        }

                        if (!SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes.Contains(type))
                        {
                            SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes.Add(type);
                        }

                        if (!SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes.Contains(type))
                        {
                            SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes.Add(type);
                        }
                    }
                }
            }
            else
            {
                // Mirror of the check branch: unchecking a type the list does not hold throws.
                if (!types.Contains(type))
                {
                    throw new InvalidOperationException();
                }

                types.Remove(type);

                // Unchecking analyze removes the type from all three collect lists;
                // Collection.Remove just returns false where the type is absent, so no Contains
                // test is needed.
                if (updateSpliters)
                {
                    using (new Suspend(i => DoNotChange = i))
                    {
                        SiteAnalyzer.Project.Settings.CollectLinksContentTypes.Remove(type);
                        SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes.Remove(type);
                        SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes.Remove(type);
                    }
                }
            }
        }

        /// <summary>
        /// The style, tooltip and Tag are the only settings shared by all four boxes of a row;
        /// bindings and handlers are added by the caller.
        /// </summary>
        private static CheckBox GetSupportedTypeCheckBox(SupportedContentType type, Style style)
        {
            return new CheckBox()
            {
                Style = style,
                ToolTip = type.GetDisplayName(),
                Tag = type
            };
        }

        /// <summary>
        /// Clearing the analyzed list also clears the three collect lists, matching what unchecking
        /// analyze does for a single type.
        /// </summary>
        private void _uncheckAnalyzeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The Suspend scope keeps any checkbox events raised by the clears out of
            // OnTypeChecked.
            using (new Suspend(i => DoNotChange = i))
            {
                SiteAnalyzer.Project.Settings.ContentTypes.Clear();
                SiteAnalyzer.Project.Settings.CollectLinksContentTypes.Clear();
                SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes.Clear();
                SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes.Clear();
            }
        }

        /// <summary>
        /// Clears only the links list; ContentTypes and the other lists keep their entries.
        /// </summary>
        private void _uncheckCollectLinksMenuItem_Click(object sender, RoutedEventArgs e)
        {
            using (new Suspend(i => DoNotChange = i))
            {
                SiteAnalyzer.Project.Settings.CollectLinksContentTypes.Clear();
            }
        }

        private void _uncheckCollectKeywordsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            using (new Suspend(i => DoNotChange = i))
            {
                SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes.Clear();
            }
        }

        private void _uncheckCollectSpellcheckMenuItem_Click(object sender, RoutedEventArgs e)
        {
            using (new Suspend(i => DoNotChange = i))
            {
                SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes.Clear();
            }
        }

        /// <summary>
        /// Fills ContentTypes with every type and spreads each to the collect lists whose "all"
        /// flag is on.
        /// </summary>
        private void AllCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckAll(SiteAnalyzer.Project.Settings.ContentTypes, true);
        }

        /// <summary>
        /// Adds to the links list only the types that are already in ContentTypes.
        /// </summary>
        private void LinksCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckAll(SiteAnalyzer.Project.Settings.CollectLinksContentTypes, false);
        }

        private void KeywordsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckAll(SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes, false);
        }

        private void SpellcheckCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckAll(SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes, false);
        }

        /// <summary>
        /// Adds each missing non-None type to types. For the analyze column (updateSpliters true)
        /// every type is added; for a collect column only types already in ContentTypes are. For
        /// example, with ContentTypes = {A, B} and CollectLinksContentTypes = {A}, the links call
        /// adds just B.
        /// </summary>
        private void CheckAll(ObservableCollection<SupportedContentType> types, bool updateSpliters)
        {
            // Unlike OnTypeChecked, this guard does not read UndoRedoManager.Processing.
            if (DoNotChange || SiteAnalyzer.ChangingProject)
            {
                return;
            }

            using (new Suspend(i => DoNotChange = i))
            {
                foreach (var type in EnumHelper.GetAllValues<SupportedContentType>())
                {
                    if (type == SupportedContentType.None)
                    {
                        continue;
                    }

                    // Types already present are skipped, so running this again adds nothing.
                    if (types.Contains(type))
                    {
                        continue;
                    }

                    if (updateSpliters || SiteAnalyzer.Project.Settings.ContentTypes.Contains(type))
                    {
                        types.Add(type);

                        if (updateSpliters)
                        {
                            // Each collect list gets the new analyzed type only when its matching
                            // "in all content types" flag is true.
                            if (SiteAnalyzer.Project.Settings.CollectLinksInAllContentTypes)
                            {
                                SiteAnalyzer.Project.Settings.CollectLinksContentTypes.Add(type);
                            }

                            if (SiteAnalyzer.Project.Settings.CollectKeywordsInAllContentTypes)
                            {
                                SiteAnalyzer.Project.Settings.CollectKeywordsContentTypes.Add(type);
                            }

                            if (SiteAnalyzer.Project.Settings.CollectSpellcheckInAllContentTypes)
                            {
                                SiteAnalyzer.Project.Settings.CollectSpellcheckContentTypes.Add(type);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The uncheck item is enabled only while AnalyzeAllContentTypes is off, the same condition
        /// that enables the analyze checkboxes; the three handlers below do the same for their own
        /// column.
        /// </summary>
        private void FollowHelpLabel_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            _uncheckAnalyzeMenuItem.IsEnabled = !SiteAnalyzer.Project.Settings.AnalyzeAllContentTypes;
        }

        private void CollectLinksHelpLabel_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            _uncheckCollectLinksMenuItem.IsEnabled = !SiteAnalyzer.Project.Settings.CollectLinksInAllContentTypes;
        }

        private void CollectKeywordsHelpLabel_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            _uncheckCollectKeywordsMenuItem.IsEnabled = !SiteAnalyzer.Project.Settings.CollectKeywordsInAllContentTypes;
        }

        private void CollectSpellcheckHelpLabel_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            _uncheckCollectSpellcheckMenuItem.IsEnabled = !SiteAnalyzer.Project.Settings.CollectSpellcheckInAllContentTypes;
        }
    }
}
