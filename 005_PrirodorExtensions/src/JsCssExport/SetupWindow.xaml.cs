using Prirodor.Base.Controls;
using Prirodor.Base.Dialogs;
using Prirodor.Base.UI;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Projects;
using Common;
using Common.Res;
using Common.WPF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
namespace Prirodor.Extensions.JsCssExport
{
    public partial class SetupWindow : WindowBase
    {
        
        private readonly JsCssExportSetup _setup;
        
        public static readonly DependencyProperty SettingsProperty;
        
        public JsCssExportSetup Setup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _setup;
            }
        }
        
        public ProjectSettings Settings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (ProjectSettings)this.GetValue(SettingsProperty);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.SetValue(SettingsProperty, value);
            }
        }
        
        static SetupWindow()
        {
            SettingsProperty = System.Windows.DependencyProperty.Register("Settings", typeof(ProjectSettings), typeof(SetupWindow));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SetupWindow(IAnalyzerExtensionSetup setup)
        {
            this._setup = (setup as JsCssExportSetup) ?? (new JsCssExportSetup());
            this.InitializeComponent();
            this.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static JsCssExportSetup OpenDialog(ProjectSettings settings, IAnalyzerExtensionSetup setup, out bool canceled)
        {
            SetupWindow window = new SetupWindow(setup);
            window.Settings = settings;
            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
            canceled = !window.DialogResult.GetValueOrDefault();
            return window._setup;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!((Settings.IncludeStyles
                            || Settings.IncludeResourceLinks)))
            {
                _okButton.IsEnabled = false;
                _cantRunLabel.Visibility = System.Windows.Visibility.Visible;
            }
            bool includeStyles = Settings.IncludeStyles;
            if (!includeStyles)
            {
                _inPageCssCheckBox.IsEnabled = false;
                _inPageCssCheckBox.IsChecked = false;
            }
            bool includeResourceLinks = Settings.IncludeResourceLinks;
            if (!includeResourceLinks)
            {
                _importedCssCheckBox.IsEnabled = false;
                _importedCssCheckBox.IsChecked = false;
            }
            if (!((includeStyles
                        || includeResourceLinks)))
            {
                _cssPanel.Visibility = System.Windows.Visibility.Collapsed;
                _noCssLabel.Visibility = System.Windows.Visibility.Visible;
            }
            if (!Settings.IncludeScripts)
            {
                _noJsLabel.Visibility = System.Windows.Visibility.Visible;
                _jsPanel.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!Setup.InPageCss
                        && !Setup.ImportedCss
                        && ((!Setup.InPageJs)
                        && !Setup.ImportedJs))
            {
                Locator.Instance.GetInstance<IDialogHelper>().ShowError(CommonResources.DialogText_NoItemsSelected, CommonResources.JsCssExportExtension_Name);
                return;
            }
            this.DialogResult = true;
            this.Close();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
