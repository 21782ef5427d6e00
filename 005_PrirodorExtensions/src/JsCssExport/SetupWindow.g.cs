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
    public class SetupWindow : WindowBase, System.Windows.Markup.IComponentConnector
    {
        
        private readonly JsCssExportSetup _setup;
        
        public static readonly DependencyProperty SettingsProperty;
        
        internal SetupWindow _window;
        
        internal System.Windows.Controls.TextBlock _cantRunLabel;
        
        internal System.Windows.Controls.StackPanel _jsPanel;
        
        internal System.Windows.Controls.TextBlock _noJsLabel;
        
        internal System.Windows.Controls.StackPanel _cssPanel;
        
        internal Prirodor.Base.Controls.HelpCheckBox _inPageCssCheckBox;
        
        internal Prirodor.Base.Controls.HelpCheckBox _importedCssCheckBox;
        
        internal System.Windows.Controls.TextBlock _noCssLabel;
        
        internal Common.WPF.SplitButton _okButton;
        
        private bool _contentLoaded;
        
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
                return ((ProjectSettings)(this.GetValue(SettingsProperty)));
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
                Locator.Instance.GetInstance<IDialogHelper>().ShowError(CommonResources.DialogText_NoItemsSelected, CommonResources.JsCssExportExtension_Name, (Prirodor.Base.Options.OptionKey)null, (string)null);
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
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Prirodor.Libraries;component/extension/jscssexport/setupwindow.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this._window = ((SetupWindow)(target));
                    return;
                case 2:
                    this._cantRunLabel = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 3:
                    this._jsPanel = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 4:
                    this._noJsLabel = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 5:
                    this._cssPanel = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 6:
                    this._inPageCssCheckBox = ((Prirodor.Base.Controls.HelpCheckBox)(target));
                    return;
                case 7:
                    this._importedCssCheckBox = ((Prirodor.Base.Controls.HelpCheckBox)(target));
                    return;
                case 8:
                    this._noCssLabel = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 9:
                    ((Common.WPF.SplitButton)(target)).Click += new System.Windows.RoutedEventHandler(this.CancelButton_Click);
                    return;
                case 10:
                    this._okButton = ((Common.WPF.SplitButton)(target));
                    this._okButton.Click += new System.Windows.RoutedEventHandler(this.OpenButton_Click);
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
